using System;
using System.Web;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using LORVAVEX.MINETRA.DAL;
using LORVAVEX.MINETRA.Execution;
using LORVAVEX.MINETRA.Presentation.Model;
using LORVAVEX.MINETRA.Presentation.UiFacade;
using LORVAVEX.MINETRA.Presentation.ViewModel;
using LORVAVEX.MINETRA.Satelites.AuditaNET.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.CFDv4;
using LORVAVEX.MINETRA.Satelites.AuditaNET.CFDv4.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.CFDv4.CFDi;
using LORVAVEX.MINETRA.Satelites.AuditaNET.CFDv4.DataAccessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.CFDv4.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.DataAccessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.DataAccessLayer.Saetres;
using LORVAVEX.MINETRA.Satelites.AuditaNET.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.EntityObjects.AuditaConfigSettings;
using LORVAVEX.MINETRA.Satelites.AuditaNET.EntityObjects.Poliza;
using LORVAVEX.MINETRA.Satelites.AuditaNET.EntityObjects.Trafico;
using LORVAVEX.MINETRA.Satelites.AuditaNET.EntityObjects.Viajes;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Filters;
using LORVAVEX.MINETRA.Satelites.Guardata.Core;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataAccessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms.UiFacade;
using Procnasa;
using SpreadsheetGear;
using System.Web.Services;

using XL = SpreadsheetGear.IWorkbook;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Utiles;
using SpreadsheetGear.Drawing;
using LORVAVEX.MINETRA.Presentation.Constants;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    /// <summary>
    /// Forma del módulo de "Importaciones"
    /// </summary>
    public partial class xANC110312 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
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
