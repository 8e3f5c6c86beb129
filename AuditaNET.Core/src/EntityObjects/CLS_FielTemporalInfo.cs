using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects
{
    /// <summary>
    /// The e.firma (FIEL) of book Aud_FielTemporal: where its certificate (.cer) and private key
    /// (.key) are kept, the key's password and the RFC it belongs to.
    /// </summary>
    public class CLS_FielTemporalInfo
    {
        public string RutaCertificado { get; set; }
        public string RutaKey { get; set; }
        public string ClavePrivada { get; set; }
        public string RFC { get; set; }
        /// <summary>The end of the certificate's validity, when the book keeps it.</summary>
        public DateTime? ValidoHasta { get; set; }
    }
}
