using System;
using System.Web;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.Guardata.Core;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using System.Web.Services;


namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    /// <summary>
    /// Forma del módulo de "Importaciones"
    /// </summary>
    public partial class xANC110012 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        #region Private Members

        /// <summary>
        /// Conjunto de opciones generales de esta forma.
        /// </summary>
        public struct GeneralSettings
        {
            /// <summary>
            /// The output name format
            /// </summary>
            public string OutputNameFormat;
            /// <summary>
            /// Name of the report name g comprobante
            /// </summary>
            public string ReportNamegComprobante;
            /// <summary>
            /// Name of the report name g recibos
            /// </summary>
            public string ReportNamegRecibos;
            /// <summary>
            /// Name of the satellite
            /// </summary>
            public string SatelliteName;
            /// <summary>
            /// The identifier espirit
            /// </summary>
            public string IdEspirit;
            /// <summary>
            /// The tipo migracion
            /// </summary>
            public int TipoMigracion;
            /// <summary>
            /// The import espirit
            /// </summary>
            public bool ImportEspirit;
            /// <summary>
            /// The show taxes
            /// </summary>
            public bool ShowTaxes;
            /// <summary>
            /// The show taxes detail
            /// </summary>
            public bool ShowTaxesDetail;
            /// <summary>
            /// The show taxes sum
            /// </summary>
            public bool ShowTaxesSum;

            /// <summary>
            /// The grupos bal
            /// </summary>
            public CLS_GruposComprobantesBAL GruposBAL;
            /// <summary>
            /// The grupos nombres bal
            /// </summary>
            public CLS_GruposNombresBAL GruposNombresBAL;
            /// <summary>
            /// The m g maestra bal
            /// </summary>
            public CLS_gMaestraBAL m_gMaestraBAL;
            /// <summary>
            /// The agrupaciones bal
            /// </summary>
            public CLS_AgrupacionesBAL AgrupacionesBAL;
            /// <summary>
            /// The comprobante bal
            /// </summary>
            public CLS_ComprobanteBAL ComprobanteBAL;
            /// <summary>
            /// The recibo bal
            /// </summary>
            public CLS_ReciboBAL ReciboBAL;
            /// <summary>
            /// The fields maestra
            /// </summary>
            public CLS_gMaestraInfo.FieldNames FieldsMaestra;
        }
        /// <summary>
        /// Origen consultado.
        /// </summary>
        public struct OrigenStruct
        {
            /// <summary>
            /// The nombre
            /// </summary>
            public string Nombre;
            /// <summary>
            /// The consultado
            /// </summary>
            public bool Consultado;
        }
        #endregion
        /// <summary>
        /// Enum SatelliteType
        /// </summary>
        public enum SatelliteType
        {
            /// <summary>
            /// The guardata
            /// </summary>
            Guardata,
            /// <summary>
            /// The audita net
            /// </summary>
            AuditaNET
        }
    }
}
