using System;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>
    /// One query of the viewer: a regime rule for one of the taxpayer's regimes (RegimenIDC). Its
    /// income/expense side gives the invoices' direction and type: income are issued invoices of
    /// type Ingreso, expenses received invoices of type Egreso.
    /// </summary>
    public class CLS_RuleGlobal
    {
        public string Id { get; set; }
        public string Valor { get; set; }
        public int Ejercicio { get; set; }
        public string IngresoEgreso { get; set; }
        public string RegimenIDC { get; set; }
        public string MetodoPago { get; set; }
        public string MarcaPODEBI { get; set; }

        private bool EsIngreso => (IngresoEgreso ?? string.Empty).Trim().StartsWith("I", StringComparison.OrdinalIgnoreCase);

        /// <summary>'E' issued, 'R' received.</summary>
        public char FacturaDireccionShort => EsIngreso ? 'E' : 'R';
        /// <summary>'I' Ingreso, 'E' Egreso.</summary>
        public char CFDITipoShort => EsIngreso ? 'I' : 'E';
        public string FacturaDireccionLong => (EsIngreso ? CLS_VisoresSATDataInfo.FacturaDireccionEnum.Emitidas : CLS_VisoresSATDataInfo.FacturaDireccionEnum.Recibidas).ToString();
        public string CFDITipoLong => (EsIngreso ? CLS_VisoresSATDataInfo.CFDITipoEnum.Ingreso : CLS_VisoresSATDataInfo.CFDITipoEnum.Egreso).ToString();
        /// <summary>What is being queried, for progress messages: "2024 Emitidas Ingreso 612 Sueldos PUE S".</summary>
        public string QueringDescriptionShort => $"{Ejercicio} {FacturaDireccionLong} {CFDITipoLong} {RegimenIDC} {Valor} {MetodoPago} {MarcaPODEBI}".Trim();
    }
}
