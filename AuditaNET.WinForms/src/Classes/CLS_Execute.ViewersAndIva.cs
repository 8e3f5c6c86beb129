/*
 * These methods on CLS_Execute are command handlers: each takes string tokens or fixed input,
 * checks them, then opens a form or runs a batch job and reports through message boxes. Two
 * handlers split tokens into groups ended by a "|" token, trim each group and read the groups by
 * position. VerifySp and PerformRectificateCFDIbyXML show the static SplashScreenManager.Default
 * wait form and close it on every exit path. PerformValidateOfConciliation uses its own
 * SplashScreenManager instance instead. Most handlers show their own errors in a message box, but
 * VerifySp and PerformValidateOfConciliation rethrow with the method name in front, so callers
 * must catch.
 */
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.PHPScraper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.IVA;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.VisoresSAT;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CatalogoSAT;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.MINETRA.WinForms.eBOOK;
using LORVAVEX.MINETRA.WinForms.eBook.Forms;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {

        /// <summary>
        /// Asks for confirmation, then runs the procedure check against the eBook connection of
        /// every project returned by CLS_Functions.GetProjectsWithAuditaNET, one project at a time
        /// in row order.
        /// </summary>
        private void VerifySp()
        {
            try
            {
                // The Yes default is overwritten by the dialog result on the next line.
                DialogResult _dr = DialogResult.Yes;
                _dr = MessageBox.Show("¿Confirma que desea ejecutar el proceso de verificación de Procedimiento?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_dr == DialogResult.Yes)
                {
                    // The wait form is created with a new, never-shown Form as its parent, so it
                    // does not depend on which form is open; the finally block closes it again.
                    SplashScreenManager.ShowForm(new Form(), typeof(WaitForm1), true, true, false);
                    SplashScreenManager.Default.SetWaitFormDescription("Verificando Procedimiento...");
                    // When this table is null or empty, the method ends without any message, and
                    // the user gets no feedback that nothing was checked.
                    DataTable _dt = CLS_Functions.GetProjectsWithAuditaNET();
                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        Core.BusinessLayer.CLS_VerifyProyectsBAL _o = new Core.BusinessLayer.CLS_VerifyProyectsBAL();
                        foreach (DataRow _row in _dt.Rows)
                        {
                            // If any connection throws, the loop stops at that row, and the
                            // projects after it are not checked.
                            _o.ValidExistProcedures(_row["EbookConnection"].ToString());
                        }
                        // Shown only after every row has passed without an exception.
                        MessageBox.Show("Proceso de verificación de Procedimiento terminado correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
            }
            catch (Exception _exc)
            {
                // Only the message text is carried in the new exception, with a "VerifySp:"
                // prefix; the inner exception and its stack trace are not attached.
                throw new Exception(string.Format("VerifySp:{0}", _exc.Message));
            }
            finally
            {
                // Runs even when the user answered No, which is why Default is checked for null
                // before the visibility check.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm();
                }

            }
        }

        /// <summary>
        /// Makes sure the PHP runtime and scripts exist, downloading and unpacking them on request,
        /// and only then opens the xANC720010 form through performForm.
        /// </summary>
        private void PerformValidateOfConciliation()
        {
            try
            {
                var _phpScrapper = new CLS_PHPScraper_BAL();
                // When the resources are already present, no dialog is shown and control goes
                // straight to opening the form.
                if (_phpScrapper.VerifyIfPhpAndScriptsExist() == false)
                {
                    // Download core of web scrapping...
                    DialogResult _dr = MessageBox.Show("Para usar esta opción se necesitan algunos recursos adicionales.\n¿Desea descargarlos ahora?",
                                                        "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (_dr == DialogResult.Yes)
                    {
                        // The downloaded zip is stored under the user's roaming application data,
                        // in a "Minetra" folder.
                        string _workTempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Minetra");
                        // This private SplashScreenManager is tied to ParentForm and is disposed
                        // in the finally block below, so it does not touch
                        // SplashScreenManager.Default.
                        var SplashSM = new SplashScreenManager(ParentForm, typeof(WaitForm1), false, false);
                        try
                        {
                            SplashSM.ShowWaitForm();
                            SplashSM.SetWaitFormCaption("Por favor, espere.");

                            SplashSM.SetWaitFormDescription("Descargando recurso...");
                            // The returned path of the downloaded zip is the input of the next
                            // step; the download must finish before decompressing.
                            string _sourceZipPath = _phpScrapper.DownloadZipResource(_workTempFolder);

                            SplashSM.SetWaitFormDescription("Descomprimiendo recurso...");
                            // The archive is unpacked into the process's current directory, not
                            // into the download folder.
                            _phpScrapper.DescompressZip(_sourceZipPath, Environment.CurrentDirectory);
                        }
                        finally
                        {
                            // Closing before Dispose keeps a failed download or unzip from leaving
                            // the wait form on screen; the exception still propagates to the outer
                            // catch.
                            if (SplashSM.IsSplashFormVisible) SplashSM.CloseWaitForm();
                            SplashSM.Dispose();
                        }
                    }
                    else
                    {
                        // If the user declines, the method returns without opening the form, and
                        // the next call asks again.
                        MessageBox.Show("Descargue los recursos primero para ejecutar esta opción",
                                            "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Reached when the resources already existed or after a download and unzip that
                // threw nothing.
                performForm(new xANC720010());
            }
            catch (Exception _exc)
            {
                // Unlike VerifySp, the original exception is passed as the inner exception.
                throw new Exception("PerformImportacionMas2000SATxUUID: " + _exc.Message, _exc);
            }
        }

        /// <summary>
        /// Opens the issued/received invoices viewer with an optional minimum fiscal year taken
        /// from the first token.
        /// </summary>
        public void PerformVisorFacturasEmitidasRecibidas(List<string> _params)
        {
            // Recibir parámetro de inicio = Desde mínimo año
            int _minAnio = 0;
            // int.TryParse writes 0 on failure, so a missing, empty or non-numeric first token all
            // give EjercicioMinYear = 0; for example "2019" gives 2019 and "abc" gives 0.
            if (_params != null && _params.Count > 0) int.TryParse(_params[0], out _minAnio);



            // ShowDialog blocks this handler until the viewer closes.
            xANC130010 _form = new xANC130010() { EjercicioMinYear = _minAnio };
            _form.ShowDialog();
        }

        /// <summary>
        /// Expects tokens "IdElemento TipoElemento value1 | value2 | ... |" and opens a dashboard
        /// or report with the grouped values as answers; every error ends in a warning box instead
        /// of propagating.
        /// </summary>
        public void PerformOpenElementMinetra(List<string> _params)
        {
            try
            {
                // Only an empty list is rejected here; a list with a single token is not caught by
                // this check.
                if (_params.Count == 0) throw new Exception("Cantidad incorrecta de parámetros, se espera IdElemento TipoElemento ValorPregunta1 | ValorPregunta2 | ValorPreguntaN |");

                // Obtener IdElemento
                int _elementId;
                if (!int.TryParse(_params[0].ToString(), out _elementId)) throw new Exception("No se puede visualizar el '" + _params[1] + "' solicitado...");

                // Validar TipoElemento
                if (!Enum.IsDefined(typeof(CLS_OptionTypeInfo.eMinetraElement), _params[1].ToString())) throw new Exception("Tipo de Elemento Minetra es inválido '" + _params[1] + "'");
                // Enum.IsDefined with a string matches member names exactly and is case-sensitive,
                // so "reportes" fails the check above and never reaches this parse.
                object _o = Enum.Parse(typeof(CLS_OptionTypeInfo.eMinetraElement), _params[1]);

                // Get Variables
                List<string> _rest = _params.Where((string value, int index) => index >= 2)
                                    .ToList();
                // Tokens from index 2 on are joined with single spaces until a "|" closes the
                // group; for example ["12","Reportes","Ciudad","de","X","|","5","|"] gives values
                // "Ciudad de X" and "5". Text after the last "|" is dropped.
                ArrayList _values = new ArrayList();
                string _item = null;
                for (int i = 0; i < _rest.Count; i++)
                {
                    if (_rest[i] == "|")
                    {
                        _values.Add(_item.Trim());
                        _item = null;
                    }
                    else
                    {
                        _item += _rest[i] + " ";
                    }
                }

                // Switch TipoElemento
                switch (_o)
                {
                    // Dashboards and reports both receive the system connection string and the
                    // same grouped values; only these two element types are handled.
                    case CLS_OptionTypeInfo.eMinetraElement.Dashboards:
                        CLS_DashboardReal _CLS_DashboardReal = new CLS_DashboardReal() { connectionString = CONFIG.SystemConnectionString };
                        _CLS_DashboardReal.PerformDashboard(_elementId, _values);
                        break;
                    case CLS_OptionTypeInfo.eMinetraElement.Reportes:
                        CLS_Report _CLS_Report = new CLS_Report() { connectionString = CONFIG.SystemConnectionString };
                        // The third argument is passed as 0 here; its effect is defined by
                        // CLS_Report.
                        _CLS_Report.PerformReport(_elementId, _values, 0);
                        break;
                    default:
                        throw new Exception("Tipo de Elemento de Minetra No Disponible");
                }
            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Groups all tokens by "|" and reads them by position: viewer type, fiscal year, invoice
        /// direction, CFDI type and tax regime, then opens the SAT viewer with those values.
        /// </summary>
        public void PerformNavegateOnVisoresSAT(List<string> _params)
        {
            try
            {
                // 1. HiperVinculo obtener valores...
                List<string> _rest = _params;
                // The parameter variable is reused for the grouped list; the original token list
                // is now held in _rest.
                _params = new List<string>();

                string _item = null;
                // This uses the same grouping as PerformOpenElementMinetra. Text after the final
                // "|" is discarded, and each group is trimmed.
                for (int i = 0; i < _rest.Count; i++)
                {
                    if (_rest[i] == "|")
                    {
                        _params.Add(_item.Trim());
                        _item = null;
                    }
                    else
                    {
                        _item += _rest[i] + " ";
                    }
                }

                // Validar Tipo Visor
                if (!Enum.IsDefined(typeof(CLS_VisoresSATDataInfo.TipoVisorEnum), _params[0])) throw new Exception("Tipo Visor (" + _params[0] + ") no existe!");
                // The IsDefined check above ensures this TryParse succeeds. An empty group list
                // makes _params[0] throw before this line, and the catch shows that message.
                CLS_VisoresSATDataInfo.TipoVisorEnum _tipoVisorEnum;
                Enum.TryParse(_params[0], out _tipoVisorEnum);

                // &EJERCICIO
                if (_params.Contains("&EJERCICIO"))
                {
                    _params[_params.IndexOf("&EJERCICIO")] = DateTime.Now.Year.ToString();
                }

                // &FACTURA_DIRECCION
                if (_params.Contains("&FACTURA_DIRECCION"))
                {
                    // The default text must match a FacturaDireccionEnum member name, or the check
                    // below rejects it.
                    _params[_params.IndexOf("&FACTURA_DIRECCION")] = "Emitidas";
                }

                // &CFDI_TIPO
                if (_params.Contains("&CFDI_TIPO"))
                {
                    // The default text must match a CFDITipoEnum member name, or the check below
                    // rejects it.
                    _params[_params.IndexOf("&CFDI_TIPO")] = "Ingreso";
                }

                // &REGIMEN
                if (_params.Contains("&REGIMEN"))
                {
                    // The regime is passed on as plain text and is not checked against any enum.
                    _params[_params.IndexOf("&REGIMEN")] = "Todos";
                }

                // Validar Factura Direccion & CFDI Tipo
                if (_params.Count() >= 4)
                {
                    // Direction and CFDI type are checked only when at least four groups exist;
                    // with fewer groups these checks are skipped.
                    if (!Enum.IsDefined(typeof(CLS_VisoresSATDataInfo.FacturaDireccionEnum), _params[2])) throw new Exception("Factura Direccion (" + _params[2] + ") no existe!");
                    if (!Enum.IsDefined(typeof(CLS_VisoresSATDataInfo.CFDITipoEnum), _params[3])) throw new Exception("Tipo CFDI (" + _params[3] + ") no existe!");
                }

                // 2. Abrir Formulario
                xANC140010 _form = new xANC140010();

                // 2.1. Pasar variables...
                _form.TipoVisor = _tipoVisorEnum;

                // The current year is the default only when there is no second group. If the
                // second group is present but not numeric, TryParse overwrites this with 0.
                int _ejercicio = DateTime.Now.Year;
                if (_params.Count() >= 2) int.TryParse(_params[1], out _ejercicio);
                _form.Ejercicio = _ejercicio;

                // 2.2. Parámetros sólo VF
                if (_tipoVisorEnum == CLS_VisoresSATDataInfo.TipoVisorEnum.VF)
                {
                    // Factura Direccion
                    CLS_VisoresSATDataInfo.FacturaDireccionEnum _facturaDireccion;
                    // These values are read only for the VF viewer, which relies on groups 2, 3
                    // and 4 being present.
                    Enum.TryParse(_params[2], out _facturaDireccion);
                    _form.FacturaDireccion = _facturaDireccion;

                    // CFDI Tipo
                    CLS_VisoresSATDataInfo.CFDITipoEnum _cfdiTipo;
                    Enum.TryParse(_params[3], out _cfdiTipo);
                    _form.CFDITipo = _cfdiTipo;

                    // Regimen Fiscal
                    _form.Regimen = _params[4];
                }

                // Every other viewer type gets only TipoVisor and Ejercicio before it opens.
                _form.ShowDialog();
            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Error!");
            }
        }

        /// <summary>
        /// Unzips and bulk-loads four SAT catalog books in a fixed order (postal codes,
        /// municipalities, localities, states) and reports one OK/ERR line per catalog.
        /// </summary>
        public void PerformImportCatalogPostalCode()
        {
            try
            {
                // Answering No returns before any catalog is touched.
                DialogResult _dr = MessageBox.Show("Este proceso llena los books de Codigos Postales, Estados, Localidades & Municipios. Esto puede tardar un par de minutos...", "Informacion", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (_dr == DialogResult.No) return;

                string _resultOfImport = string.Empty;

                // CODIGO POSTAL
                CLS_CodigoPostalBAL _CLS_CodigoPostal = new CLS_CodigoPostalBAL();
                // The catalog is unzipped before its bulk load. A false result from
                // FillBookWithBulk only adds an ERR line, and the next catalog is still processed.
                _CLS_CodigoPostal.UnzipCatalogo();
                if (_CLS_CodigoPostal.FillBookWithBulk())
                {
                    _resultOfImport += "(OK) Codigos Postales ha sido importado";
                }
                else
                {
                    _resultOfImport += "(ERR) Codigos Postales NO fue importado";
                }
                _resultOfImport += Environment.NewLine;

                // MUNICIPIO
                CLS_MunicipioBAL _CLS_Municipio = new CLS_MunicipioBAL();
                // Same unzip-then-load pattern; each catalog uses its own BAL instance.
                _CLS_Municipio.UnzipCatalogo();
                if (_CLS_Municipio.FillBookWithBulk())
                {
                    _resultOfImport += "(OK) Municipios ha sido importado";
                }
                else
                {
                    _resultOfImport += "(ERR) Municipios NO fue importado";
                }
                _resultOfImport += Environment.NewLine;

                // LOCALIDAD
                CLS_LocalidadBAL _CLS_Localidad = new CLS_LocalidadBAL();
                // A thrown exception, unlike a false result, stops the sequence here and skips the
                // summary.
                _CLS_Localidad.UnzipCatalogo();
                if (_CLS_Localidad.FillBookWithBulk())
                {
                    _resultOfImport += "(OK) Localidades ha sido importado";
                }
                else
                {
                    _resultOfImport += "(ERR) Localidades NO fue importado";
                }
                _resultOfImport += Environment.NewLine;

                // ESTADO
                CLS_EstadoBAL _CLS_Estado = new CLS_EstadoBAL();
                // The last catalog adds no trailing newline, so the summary ends on its line.
                _CLS_Estado.UnzipCatalogo();
                if (_CLS_Estado.FillBookWithBulk())
                {
                    _resultOfImport += "(OK) Estados ha sido importado";
                }
                else
                {
                    _resultOfImport += "(ERR) Estados NO fue importado";
                }

                // One box lists all four outcomes, so a partial failure is visible alongside the
                // successes.
                MessageBox.Show(_resultOfImport, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception _exc)
            {
                // Catalogs already loaded before an exception stay loaded; the box names only the
                // failure.
                MessageBox.Show("PerformImportCatalogPostalCode: " + _exc.Message, "Error!");
            }
        }

        /// <summary>
        /// Exports a configured subset to Excel: runs its header report and its detail report, each
        /// with its own filter dialog, merges the two tables on the configured relationship fields
        /// and saves the result to a file the user picks.
        /// </summary>
        public void PerformExportToExcelSubset(string subsetCodeName)
        {
            try
            {
                // Obtener especificaciones del SubSet
                CLS_SubSet _CLS_SubSet = new CLS_SubSet();
                CLS_SubsetInfo _CLS_SubsetInfo = _CLS_SubSet.GetSubSetConfiguration(subsetCodeName);
                // SourceId names the header report that drives the first query.
                int _idReportEncabezado = _CLS_SubsetInfo.SourceId;
                // When the subset has no detail source, the detail id is 0, and the second
                // GetReport below is called with 0.
                int _idReportDetalle = _CLS_SubsetInfo.SourceDetail ? _CLS_SubsetInfo.SourceIdDetail : 0;
                string _relacionCampoEncabezado = _CLS_SubsetInfo.RelationShipFieldEnc;
                string _relacionCampoDetalle = _CLS_SubsetInfo.RelationShipFieldDet;

                // Obtener Filtros Reporte
                CLS_ReportBAL _CLS_Report1 = new CLS_ReportBAL();
                // The report definition and its variables come from the same id, so the dialog
                // shows exactly the questions the stored procedure expects.
                CLS_ReportInfo _CLS_ReportInfo1 = _CLS_Report1.GetReport(_idReportEncabezado);
                List<CLS_ReportQuestionInfo> _CLS_ReportQuestionInfo1 = _CLS_Report1.GetReportVariables(_idReportEncabezado);
                xEBR230013 _form1 = new xEBR230013() { ReportQuestions = _CLS_ReportQuestionInfo1 };
                // The dialog is modal; its answers are read right after it closes, whichever way
                // it was closed.
                _form1.ShowDialog();

                // Obtener Datos Reporte
                DataTable _table1 = _CLS_Report1.GetReportTableFromStoredProcedure(_CLS_ReportInfo1, _form1.GetAnswers());

                // Obtener Filtros Subset
                CLS_ReportBAL _CLS_Report2 = new CLS_ReportBAL();
                // A second BAL instance handles the detail report so that header and detail state
                // stay separate.
                CLS_ReportInfo _CLS_ReportInfo2 = _CLS_Report2.GetReport(_idReportDetalle);
                List<CLS_ReportQuestionInfo> _CLS_ReportQuestionInfo2 = _CLS_Report2.GetReportVariables(_idReportDetalle);
                xEBR230013 _form2 = new xEBR230013() { ReportQuestions = _CLS_ReportQuestionInfo2 };
                _form2.ShowDialog();

                // Obtener Datos Subset
                DataTable _table2 = _CLS_Report2.GetReportTableFromStoredProcedure(_CLS_ReportInfo2, _form2.GetAnswers());

                // Merge las dos tablas...
                string _excelFileName = LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_Excel.AskForExcelFileNameToSave();
                // The file name is asked only after both queries have run, so canceling the query
                // dialogs still runs the queries with whatever answers they return.
                CLS_SubsetDefault_BAL _BAL = new CLS_SubsetDefault_BAL();
                // Rows are joined by matching RelationShipFieldEnc in the header table with
                // RelationShipFieldDet in the detail table.
                DataTable _newTable = _BAL.GetMergedTable(_table1, _relacionCampoEncabezado, _table2, _relacionCampoDetalle);
                // The merged table is written to the chosen path; any failure along the way ends
                // in the error box.
                PROCNASA.BusinessLayer.CLS_Excel.Save2ExcelFile(_newTable,
                                                                _excelFileName);
            }
            catch (Exception _exc)
            {
                // Exceptions from the configuration lookup, the queries, the merge or the save all
                // end here.
                MessageBox.Show(_exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the yearly VAT summary; accepts zero or one token.
        /// </summary>
        public void PerformIVASummary(List<string> _params)
        {
            try
            {
                // Two or more tokens are rejected, so the single optional year is the only
                // accepted input.
                if (_params.Count >= 2) throw new Exception("Cantidad incorrecta de parámetros, se espera Año");

                // On optional parameter, let´s use current value...
                int _aux_year = 0;
                // With no token, or a non-numeric one, Year stays 0; for example "2022" gives Year
                // = 2022.
                if (_params.Count >= 1) int.TryParse(_params[0], out _aux_year);

                // How a Year of 0 is handled is up to xANR150010.
                xANR150010 _form = new xANR150010() { Year = _aux_year };
                _form.ShowDialog();
            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the VAT detail by tax; accepts zero to two tokens, year then month.
        /// </summary>
        public void PerformIVADetailPerTaxes(List<string> _params)
        {
            try
            {
                // Three or more tokens are rejected; a token cannot be skipped, so a month
                // requires a year before it.
                if (_params.Count >= 3) throw new Exception("Cantidad incorrecta de parámetros, se espera Año y Mes");

                // On optional parameter, let´s use current value...
                int _aux_year = 0;
                int _aux_month = 0;
                if (_params.Count >= 1)
                    int.TryParse(_params[0], out _aux_year);

                if (_params.Count >= 2)
                    int.TryParse(_params[1], out _aux_month);

                // Missing or non-numeric values are passed as 0; for example ["2023"] gives Year
                // 2023 and Month 0.
                xANR160010 _form = new xANR160010() { Year = _aux_year, Month = _aux_month };
                _form.ShowDialog();
            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the VAT detail by CFDI with the same token rules as PerformIVADetailPerTaxes.
        /// </summary>
        public void PerformIVADetailPerCFDI(List<string> _params)
        {
            try
            {
                // At most two tokens, year and month in that order.
                if (_params.Count >= 3) throw new Exception("Cantidad incorrecta de parámetros, se espera Año y Mes");

                // On optional parameter, let´s use current value...
                int _aux_year = 0;
                int _aux_month = 0;
                if (_params.Count >= 1)
                    int.TryParse(_params[0], out _aux_year);

                if (_params.Count >= 2)
                    int.TryParse(_params[1], out _aux_month);

                // Year and Month stay 0 when absent or not numeric, for example a month token
                // "ene" gives Month 0.
                xANR170010 _form = new xANR170010() { Year = _aux_year, Month = _aux_month };
                _form.ShowDialog();
            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The tokens are accepted but not read; the viewer opens with none of its properties set.
        /// </summary>
        private void PerformNavegateVisorIngresoEgreso(List<string> _params)
        {
            try
            {

                // This is the same form class that PerformNavegateOnVisoresSAT opens after setting
                // its properties.
                xANC140010 _form = new xANC140010();


                _form.ShowDialog();


            }
            catch (Exception _exc)
            {
                MessageBox.Show(_exc.Message, "Error!");
            }
        }

        /// <summary>
        /// Runs a report that returns UUIDs for a date range, writes one compacted XML file per
        /// UUID under Temp/&lt;ReportName&gt;, opens that folder and passes it to
        /// PerformImportXMLManual for re-import.
        /// </summary>
        private void PerformRectificateCFDIbyXML(List<string> _params)
        {
            try
            {
                DialogResult _dr = DialogResult.Yes;
                _dr = MessageBox.Show("¿Confirma que desea ejecutar el proceso para re-verificar los XML?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No returns before any parameter is checked.
                if (_dr == DialogResult.No) return;




                // 1. Validar parámetros
                // **************************
                // ReportName         (Param  1)
                //      El nombre del reporte, estructura de UUID
                // @PDF_FROM_DATE     (Param  2)
                //      Si no se envía se muestra parámetro de PDF_FROM_DATE, 
                //      Si se envía se queda como fecha con formato x
                // @PDF_TO_DATE       (Param  3)
                //      Si no se envía se muestra parámetro de PDF_TO_DATE, 
                //      Si se envía se queda como fecha con formato x
                if (_params.Count() == 0) throw new Exception("Cantidad de parámetros incorrecto.");
                // Only the report name is required; the dates are optional and parsed with the
                // current culture.
                string _reportName     = _params[0].Trim();
                DateTime _pdfFromDate  = DateTime.MinValue;
                DateTime _pdfToDate    = DateTime.MinValue;
                bool _pdfFromDateBool  = _params.Count() >= 2 ? DateTime.TryParse(_params[1].Trim(), out _pdfFromDate) : false;
                bool _pdfToDateBool    = _params.Count() >= 3 ? DateTime.TryParse(_params[2].Trim(), out _pdfToDate)   : false;
                if (string.IsNullOrEmpty(_reportName)) throw new Exception("El parámetro ReportName no puede ser nulo.");
                
                // Si existe local buscar
                CLS_ReportBAL _reportBal  = new CLS_ReportBAL();
                // A result of 0 means the report name is not registered.
                int           _reportId   = _reportBal.GetId(_reportName);
                if (_reportId == 0) throw new Exception("El reporte no existe, ejecuta el CHK.");
                
                // This path is relative, so the folder is created under the process's current
                // directory.
                string cfdiPath = string.Format("Temp{0}{1}", Path.DirectorySeparatorChar, _reportName);
                if (!Directory.Exists(cfdiPath)) Directory.CreateDirectory(cfdiPath);

                // Ask for dates...
                Hashtable _answers1 = null;
                // The report must declare both @FECHA_INICIAL and @FECHA_FINAL as FECHA variables;
                // both dates are used in the final summary.
                List<CLS_ReportQuestionInfo> _rp_vars = _reportBal.GetReportVariables(_reportId);
                if (_rp_vars.Count((q) => q.FilterName == "@FECHA_INICIAL" && q.FieldType == "FECHA") == 0)
                {
                    throw new Exception("Haz especificado un reporte sin el parametro '@FECHA_INICIAL' de tipo fecha");
                }
                if (_rp_vars.Count((q) => q.FilterName == "@FECHA_FINAL" && q.FieldType == "FECHA") == 0)
                {
                    throw new Exception("Haz especificado un reporte sin el parametro '@FECHA_FINAL' de tipo fecha");
                }

                // DependeOf parms
                if (_pdfFromDateBool == false || _pdfToDateBool == false)
                { 
                    // If either date token is missing or does not parse, the dialog asks for every
                    // report variable, and both dates are taken from its answers, replacing any
                    // date that did parse.
                    var PeriodForm = new xEBR230013() { ReportQuestions = _rp_vars };
                    PeriodForm.ShowDialog();
                    _answers1 = PeriodForm.GetAnswers();
                    DateTime.TryParse(_answers1["@FECHA_INICIAL"].ToString(), out _pdfFromDate);
                    DateTime.TryParse(_answers1["@FECHA_FINAL"]  .ToString(), out _pdfToDate);

                }

                // Only when both tokens parse is the dialog skipped; the stored procedure then
                // receives just these two parameters.
                if (_pdfFromDateBool && _pdfToDateBool)
                {
                    _answers1 = new Hashtable()
                    {
                        { "@FECHA_INICIAL", _pdfFromDate },
                        { "@FECHA_FINAL", _pdfToDate }
                    };
                }

                // 2. Download Files
                // ******************
                SplashScreenManager.ShowForm(new Form(), typeof(WaitForm1), true, true, false);
                // From here on, error paths must close this static wait form; the catch block does
                // that when it is still visible.
                SplashScreenManager.Default.SetWaitFormCaption("CONSULTANDO");
                SplashScreenManager.Default.SetWaitFormDescription("Buscando CFDI mediante " + _reportName + "...");

                // The stored procedure name is "USP_RPT_" plus the report name, so a report "X"
                // runs USP_RPT_X with the date answers.
                DataTable ReportUUID = SqlHelper.GetTableFromStoredProcedure("USP_RPT_" + _reportName, _answers1, CONFIG.SystemConnectionString);
                if (ReportUUID.Rows.Count == 0)
                {
                    // The splash is disposed before throwing.
                    SplashScreenManager.Default.Dispose();
                    // The wait form has already been disposed, so the catch block finds it not
                    // visible.
                    throw new Exception("No hay registros a procesar.");
                }
                // Each row must carry a UUID column; the file name and the XML lookup both use it.
                if (!ReportUUID.Columns.Contains("UUID")) throw new Exception("Haz especificado un reporte sin la columna 'UUID', revisa el reporte");

                // 2.1. Validar Espacio en Disco
                string fullPath = string.Format("{0}{1}{2}", Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar, cfdiPath);
                // The drive is the first one whose root name prefixes the full path; the
                // free-space check below reads that drive.
                DriveInfo diskInfo = DriveInfo.GetDrives().Where((di) => fullPath.StartsWith(di.Name)).ToArray().FirstOrDefault();
                int byteCount = 0;
                int fileCount = 0;
                string xmlContent = null;
                string msgNoAvailableSpace = null;

                SplashScreenManager.Default.SetWaitFormCaption("EXPORTANDO");
                SplashScreenManager.Default.SetWaitFormDescription("Exportando a " + cfdiPath);

                // The export runs on a thread-pool task, and Wait below blocks the caller until it
                // ends. A failure inside the task surfaces as an AggregateException, whose message
                // is the one shown.
                Task _exportTask = Task.Run(() =>
                {
                    foreach (DataRow row in ReportUUID.Rows)
                    {
                        // Whitespace between tags is removed before measuring, so the byte count
                        // matches what is written.
                        xmlContent = new CLS_gMaestraSAT_BAL().GetGenericXML(row["UUID"].ToString());
                        xmlContent = Regex.Replace(xmlContent, @">\s+<", "><", RegexOptions.None);
                        // The running total includes the current file before the check, so when
                        // the loop stops, the reported size counts the file that was not written.
                        byteCount += System.Text.Encoding.UTF8.GetByteCount(xmlContent);

                        // Comparing the cumulative total with the drive's free space stops the
                        // export at the first file that would exceed it; that file and all later
                        // ones are skipped.
                        if (byteCount >= diskInfo.AvailableFreeSpace)
                        {
                            msgNoAvailableSpace = "No hay espacio en disco (" + diskInfo.Name + ")";
                            break;
                        }

                        // Each file is named after its UUID, so a repeated UUID overwrites the
                        // earlier file.
                        using (StreamWriter sw = new StreamWriter(Path.Combine(cfdiPath, row["UUID"].ToString() + ".xml")))
                        {
                            sw.Write(xmlContent);
                            sw.Close();
                        }
                        fileCount++;
                        // Progress shows written files over total rows, for example "3/10:
                        // <uuid>".
                        SplashScreenManager.Default.SetWaitFormDescription(string.Format("{0}/{1}: {2}", fileCount, ReportUUID.Rows.Count, row["UUID"].ToString()));
                    }
                });
                // The summary below reads fileCount, byteCount and msgNoAvailableSpace, so it must
                // wait until the task finishes.
                _exportTask.Wait();

                // 2.2. Cerrar waithForm
                SplashScreenManager.Default.Dispose();

                // 3. Mostrar Mensajes
                MessageBox.Show("- Tamaño: " + ((float)byteCount / 1024 / 1024).ToString("n2") + " MB" +
                                string.Format("{0}- XML: {1}/{2} archivos", Environment.NewLine, fileCount, ReportUUID.Rows.Count) + Environment.NewLine +
                                "- Rango: De " + _pdfFromDate.ToString("dd/MM/yyyy") + " hasta " + _pdfToDate.ToString("dd/MM/yyyy") + Environment.NewLine +
                                "- Reporte: '" + _reportName + "'" + Environment.NewLine +
                                "- Mensajes: '" + msgNoAvailableSpace + "'",
                                "Exportación de XML",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                // The folder is opened in the shell; then the same full path is handed to
                // PerformImportXMLManual with a fixed token list for the re-import.
                Process.Start(new ProcessStartInfo { FileName = fullPath, UseShellExecute = true, Verb = "open" });
                // This re-import runs even when the export stopped because the disk was full; in
                // that case only the files already written are in the folder.
                PerformImportXMLManual(new List<string>() { fullPath, "1", "0", "0", "0", "0", "0", "0", "0", "1" });

            }
            catch (Exception _exc)
            {
                // The static wait form may still be showing if the failure came after the report
                // query.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm();
                }
                MessageBox.Show("PerformRectificateCFDIbyXML: " + _exc.Message, "Error!");
            }
        }

        /// <summary>
        /// Runs the stored procedure that builds the historical RFC and regime catalog from
        /// downloaded CFDI, after a confirmation.
        /// </summary>
        public void PerformGenerateRegimenesRFCForVisores()
        {
            try
            {
                DialogResult _dr = MessageBox.Show("Genera el catálogo histórico con los CFDI's descargados de Regimenes y RFC's, el proceso puede demorar unos minutos...", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (_dr == DialogResult.No) return;

                // The query runs on a thread-pool task, but Wait blocks the caller until it
                // finishes, so the UI stays unresponsive for the duration.
                Task _t1 = Task.Run(() =>
                {
                    // All three procedure arguments are passed as NULL.
                    SqlHelper.ExecuteNonQuery("EXEC usp_RPT_RPT_VISORES_SAT_GENERATE_RFC_REGIMENES NULL, NULL, NULL", CONFIG.SystemConnectionString);
                });
                // A failed query is rethrown by Wait as an AggregateException, and the catch shows
                // that exception's own message.
                _t1.Wait();

                MessageBox.Show("Proceso finalizado...", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception _exc)
            {
                // The method name is added in front so the error box names the process that
                // failed.
                MessageBox.Show("PerformGenerateRegimenesRFCForVisores: " + _exc.Message, "Error!");
            }
        }

    }
}
