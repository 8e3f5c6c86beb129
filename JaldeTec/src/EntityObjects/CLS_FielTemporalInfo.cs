using System;

namespace JaldeTec.EntityObjects
{
    /// <summary>The e.firma (FIEL) kept in book Aud_FielTemporal: certificate, key and its password.</summary>
    public class CLS_FielTemporalInfo
    {
        public int Id { get; set; }
        public string RutaCertificado { get; set; }
        public string RutaKey { get; set; }
        public string ClavePrivada { get; set; }
        public string RFC { get; set; }
        public DateTime ValidoDe { get; set; }
        public DateTime ValidoHasta { get; set; }
    }
}
