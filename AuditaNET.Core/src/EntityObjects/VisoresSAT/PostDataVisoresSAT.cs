using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>The form of one viewer query (Bridge/ConsultaIngresoEgreso).</summary>
    public class PostDataVisoresSAT
    {
        public string RFC { get; set; }
        public string Ejercicio { get; set; }
        public string RegimenIDC { get; set; }
        public string Regimen { get; set; }
        public string TipoFactura { get; set; }
        public string TipoJSON { get; set; }
        public string MetodoPago { get; set; }
        public string MarcaPODEBI { get; set; }

        /// <summary>The form URL-encoded with the payment method and PODEBI mark.</summary>
        public string StringPostExtended =>
            $"rfc={E(RFC)}&ejercicio={E(Ejercicio)}&regimenIDC={E(RegimenIDC)}&regimen={E(Regimen)}&tipoFactura={E(TipoFactura)}" +
            $"&tipoJSON={E(TipoJSON)}&metodoPago={E(MetodoPago)}&marcaPODEBI={E(MarcaPODEBI)}";

        private static string E(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }
    }
}
