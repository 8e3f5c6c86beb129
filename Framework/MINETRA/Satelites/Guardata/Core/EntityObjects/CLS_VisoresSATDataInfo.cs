using System;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>
    /// A record of book VisoresSATData: for each query of the SAT viewers (kind of viewer, invoice
    /// direction and type, regime, year, payment method, PODEBI mark) the cut-off and generation
    /// dates of the data last read.
    /// </summary>
    public class CLS_VisoresSATDataInfo
    {
        /// <summary>Completo: the income/expense viewer; General: the general income viewer; VF: the invoice viewer screen.</summary>
        public enum TipoVisorEnum { Completo, General, VF }
        public enum FacturaDireccionEnum { Total, Emitidas, Recibidas }
        public enum CFDITipoEnum { Todos, Ingreso, Egreso }

        public string FacturaDireccion { get; set; }
        public string CFDITipo { get; set; }
        public string Regimen { get; set; }
        public int Ejercicio { get; set; }
        public string VisorTipo { get; set; }
        public string MetodoDePago { get; set; }
        public string ConLeyendaFiscalPODEBI { get; set; }
        public DateTime? FechaDeCorte { get; set; }
        public DateTime? FechaDeGeneracion { get; set; }
    }
}
