/*
 * Declares nested types for a ribbon form: an enum of two satellite kinds, a settings struct
 * grouping output and report names, migration and tax display flags, business-layer objects and
 * maestra field names, and a struct pairing a name with a consulted flag.
 */
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;



namespace DrataNo.Forms
{
    public partial class xGRC120010 : eBookGeneralRibbonForm
    {
        #region Structs

        /// <summary>
        /// With no explicit values, Guardata is 0 and AuditaNET is 1.
        /// </summary>
        public enum SatelliteType
        {
            Guardata,
            AuditaNET
        }

        public struct GeneralSettings
        {
            public string OutputNameFormat;
            public string ReportNamegComprobante;
            public string ReportNamegRecibos;
            public string SatelliteName;
            public string IdEspirit;
            public int TipoMigracion;
            public bool ImportEspirit;
            public bool ShowTaxes;
            public bool ShowTaxesDetail;
            public bool ShowTaxesSum;

            public CLS_GruposComprobantesBAL GruposBAL;
            public CLS_GruposNombresBAL GruposNombresBAL;
            public CLS_gMaestraBAL m_gMaestraBAL;
            public CLS_AgrupacionesBAL AgrupacionesBAL;
            public CLS_gComprobanteBAL ComprobanteBAL;
            public CLS_ReciboBAL ReciboBAL;

            public CLS_gMaestraInfo.FieldNames FieldsMaestra;
        }


        /// <summary>
        /// A default instance has Nombre null and Consultado false.
        /// </summary>
        public struct OrigenStruct
        {
            public string Nombre;
            public bool Consultado;
        }

        #endregion Structs
    }
}
