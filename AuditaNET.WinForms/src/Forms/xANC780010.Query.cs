/*
 * Builds the advanced CFDI search for this form: it reads the filter controls, turns each
 * selection into a quoted, comma-separated list, and runs a paged stored-procedure query off the
 * UI thread. CargarPaginas collects every filter value on the UI thread and hands them to
 * SearchData through callback2. SearchData narrows the origins and document types to the selected
 * groupings, stores the result in dtComprobantesImp and reports it with a "FINISHED" step.
 * CargarAyuda and ConvertDataTableToCollection build autocomplete lists from a second procedure.
 * ExportarXML writes one XML file per selected row into a folder the user picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010 : eBookGeneralRibbonForm
    {
        #region "  Metodos de Grid  "
        /// <summary>
        /// Runs on the thread pool through Task.Run. The result goes into the shared field
        /// dtComprobantesImp and is passed to callback2 as a "FINISHED" step. When an exception is
        /// caught, a warning is shown and no "FINISHED" event is fired.
        /// </summary>
        private Task SearchData(xANC110012.SatelliteType currentSatellite_, List<int> AgrupacionIdList, List<CLS_AgrupacionesInfo> AgrupacionesList, string FechaTipo, string Mes, string Anio, string FCHInicial, string FCHFinal, string origenes, string TipoComprobante, string Estatus, string UUID, string RFCEmisor, string RFCReceptor, string Serie, string Folio, int NumPagina, int TotalFilas)
        {
            return Task.Run(() =>
            {
                // Waits 100 ms before any grouping or filter value is read.
                Thread.Sleep(100);
            try
            {

                // Each flag becomes true when at least one selected grouping id belongs to that
                // origin.
                bool Clientes = false;
                bool Proveedores = false;
                bool ReciboNomina = false;
                foreach (var Agrupacion in AgrupacionIdList)
                {
                    // An id that matches no grouping sets no flag. For example, a list [3] where
                    // grouping 3 has Origen "Proveedores" leaves only Proveedores true.
                    if (AgrupacionesList.Exists(x => x.Origen == "Clientes" && x.Id == Agrupacion)) Clientes = true;
                    if (AgrupacionesList.Exists(x => x.Origen == "Proveedores" && x.Id == Agrupacion)) Proveedores = true;
                    if (AgrupacionesList.Exists(x => x.Origen == "Recibos de Nómina" && x.Id == Agrupacion)) ReciboNomina = true;
                }
                // Origins with no selected grouping are removed from the origin list, and
                // AddOrigen is called for the rest. If all three are removed, origenes becomes
                // empty and the query below is skipped.
                if (!Clientes) origenes = RemoveOrigen(origenes, "Clientes"); else AddOrigen("Clientes");
                if (!Proveedores) origenes = RemoveOrigen(origenes, "Proveedores"); else AddOrigen("Proveedores");
                if (!ReciboNomina) origenes = RemoveOrigen(origenes, "Recibos de Nómina"); else AddOrigen("Recibos de Nómina");

                 // Keeps a grouping's document type only when it occurs as a substring of the
                 // TipoComprobante text. For example, "'ingreso', 'pago'" keeps a grouping typed
                 // "pago". Two groupings with the same type add it twice.
                 List<string> TipoComprobantes = new List<string>();

                foreach (var id in AgrupacionIdList)
                {
                    var agrupacion = AgrupacionesList.FirstOrDefault(x => x.Id == id);
                    if (agrupacion != null && TipoComprobante.Contains(agrupacion.TipoComprobante))
                    {
                        TipoComprobantes.Add(agrupacion.TipoComprobante);
                    }
                }

                // Quotes each type and joins them without spaces, so ["ingreso","pago"] gives
                // "'ingreso','pago'". An empty list becomes "''", so @Tipo is never blank.
                var tiposComprobantesFormatted = TipoComprobantes.Select(p => "'" + p + "'").ToList();
                var str = string.Join(",", tiposComprobantesFormatted);
                str = string.IsNullOrWhiteSpace(str) ? "''" : str;

                // The total comparison sign and the amount come straight from the filter controls.
                // The amount is converted to decimal and then written as text in the current
                // culture.
                string Signo = searchFilters1.TotalComboBoxEdit.Text;
                string Cantidad = Convert.ToDecimal(searchFilters1.CantidadTextEdit.Value).ToString();
                // A negative page number is rebuilt from its text with
                // Funciones.RemoveSpecialCharacters and parsed again. A page number of 0 then
                // becomes page 1.
                if (NumPagina < 0) NumPagina = int.Parse(Funciones.RemoveSpecialCharacters(NumPagina.ToString()));
                if (NumPagina == 0) NumPagina = 1;
                    // With no origin left, no query runs and the rows of the previous result are
                    // cleared. The FINISHED event below still fires with that emptied table, or
                    // with null if no search has run yet.
                    if (string.IsNullOrWhiteSpace(origenes))
                    {
                        if (dtComprobantesImp != null && dtComprobantesImp.Rows.Count > 0) dtComprobantesImp.Rows.Clear();
                    }
                    else
                    {
                        // The keys must match the stored procedure's parameter names. The list
                        // filters are passed as text that already holds quoted, comma-separated
                        // values.
                        Hashtable ht = new Hashtable();
                        ht.Add("@TIPOFECHA", FechaTipo);
                        ht.Add("@Anio", Anio);
                        ht.Add("@Mes", Mes);
                        ht.Add("@FHAINI", FCHInicial);
                        ht.Add("@FHAFIN", FCHFinal);
                        ht.Add("@Origen", origenes);
                        ht.Add("@Tipo", str);
                        ht.Add("@RFCEmisor", RFCEmisor);
                        ht.Add("@RFCReceptor", RFCReceptor);
                        ht.Add("@Estatus", Estatus);
                        ht.Add("@UUID", UUID);
                        ht.Add("@Serie", Serie);
                        ht.Add("@Folio", Folio);
                        ht.Add("@Signo", Signo);
                        ht.Add("@Cantidad", Cantidad);
						// @NUMPAGINA selects the page and @Paginar carries the rows-per-page count
						// read from the environment setting.
						ht.Add("@NUMPAGINA", NumPagina);
                        ht.Add("@Paginar", TotalFilas);
                        // The procedure is chosen from the text of the form's CurrentSatellite. If
                        // it matches neither name, dtComprobantesImp keeps whatever table it held
                        // before.
                        if (CurrentSatellite.ToString() == "AuditaNET") dtComprobantesImp = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT", ht, CONFIG.SystemConnectionString);
                        if (CurrentSatellite.ToString() == "Guardata") dtComprobantesImp = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados", ht, CONFIG.SystemConnectionString);
                    }
                // Hands the table to callback2's listener, which receives it under the custom step
                // name "FINISHED".
                callback2.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", Obj = dtComprobantesImp });
            }
            catch (Exception x)
            {
                // Prefixes the message with the method name so the warning shows where it came
                // from.
                MessageBoxShow("SearchData: " + x.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            });
        }

        public static Task<ICollection> CargarAyuda(string DatosSP, string CampoSeleccionado, string CampoComplemento, xANC110012.SatelliteType currentSatellite)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("@DATOSFILTROS", DatosSP);
                DataTable dtayuda = new DataTable();
                if (currentSatellite.ToString() == "AuditaNET") { dtayuda = SqlHelper.GetTableFromStoredProcedure("usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADASAT", ht, CONFIG.SystemConnectionString); }
                if (currentSatellite.ToString() == "Guardata") { dtayuda = SqlHelper.GetTableFromStoredProcedure("usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADA", ht, CONFIG.SystemConnectionString); }
                Task<ICollection> collection = ConvertDataTableToCollection(dtayuda, CampoSeleccionado, CampoComplemento);
                return collection;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Picks the shape of the list from the column name. UUID, series and folio columns yield
        /// an ArrayList of strings. RFC columns yield a List&lt;Estructura&gt; that pairs each RFC
        /// with the name from CampoComplemento. Any other name yields an already-empty ArrayList. A
        /// column missing from the table faults the returned task.
        /// </summary>
        public static Task<ICollection> ConvertDataTableToCollection(DataTable dtayuda, string CampoSeleccionado, string CampoComplemento)
        {
            ArrayList Collection = new ArrayList();
            if (CampoSeleccionado == "UUIDSAT" || CampoSeleccionado == "SERIESAT" || CampoSeleccionado == "FOLIOSAT" || CampoSeleccionado == "UUID" || CampoSeleccionado == "SERIE" || CampoSeleccionado == "FOLIO")
            {
                return Task.Run<ICollection>(() =>
                {
                    foreach (System.Data.DataRow row in dtayuda.Rows)
                    {
                        // A DBNull cell becomes an empty string. Repeated values are kept as they
                        // come.
                        var empCode = row[CampoSeleccionado].ToString();
                        Collection.Add(empCode);
                    }

                    return Collection;

                });
            }
            else if (CampoSeleccionado == "RFCEMISORSAT" || CampoSeleccionado == "RFCRECEPTORSAT" || CampoSeleccionado == "RFCEMISOR" || CampoSeleccionado == "RFCRECEPTOR")
            {
                return Task.Run<ICollection>(() =>
                {
                    // For each row, RFC comes from CampoSeleccionado and RAZONSOCIAL from
                    // CampoComplemento, in row order.
                    List<Estructura> lista = dtayuda.AsEnumerable()
                        .Select(row => new Estructura
                        {
                            RAZONSOCIAL = row[CampoComplemento].ToString(),
                            RFC = row[CampoSeleccionado].ToString(),

                        }).Cast<Estructura>().ToList();

                    return lista;
                });
            }
            else
            {
                // For an unrecognised field, returns a task whose result is an empty list.
                return Task.Run<ICollection>(() => Collection);
            }
        }
      
        #region "  CargarPaginas  "
        /// <summary>
        /// Starts a page load only when no search thread is alive and events are enabled. It clears
        /// the grid and turns off both bEnableEvents and selection-changed handling. Within this
        /// method, bEnableEvents is set back to true only in the catch.
        /// </summary>
        private void CargarPaginas()
        {
            try
            {
                if (callback2.ThreadToRun == null || !callback2.ThreadToRun.IsAlive)
                {
                    if (bEnableEvents)
                    {
                        bEnableEvents = false;
                        ComprobantesGridControl.DataSource = null;
                        permitirEjecucionSelectionChanged = false;
                        // A second guard makes sure the other background callback is also idle
                        // before any filter is read.
                        if (callback.ThreadToRun == null || !callback.ThreadToRun.IsAlive)
                        {
                            // Throws for a year before 2010, for no month checked, or for an
                            // unparsable date. This happens before the splash is shown, so the
                            // catch restores bEnableEvents. The grid, however, stays cleared and
                            // selection handling stays off.
                            var ResultTipoFecha = ObtenerTipoDefechaBusqueda();
                            var FechaTipo = ResultTipoFecha.FechaTipo;
                            var Anio = ResultTipoFecha.Anio;
                            var Mes = ResultTipoFecha.Mes;
                            var FCHInicial = ResultTipoFecha.FechaInicial;
                            var FCHFinal = ResultTipoFecha.FechaFinal;

                            var Origen = ObtenerOrigen();
                            var TipoComprobante = ObtenerTipoComprobante();
                            var Estatus = ObtenerEstatus();
                            var RFCEmisor = ObtenerRFCEmisor();
                            var RFCReceptor = ObtenerRFCReceptor();

                            var UUID = ObtenerUUID();
                            var Serie = ObtenerSerie();
                            var Folio = ObtenerFolio();

                            // The splash is opened here but not closed in this method.
                            Splash.Show("Espere un momento", "Cargando comprobantes...");
                            int NumPagina = ctrL_Paginacion1.GetPageNumber();
                            int TotalFilas = ElementosPorPagina.GetVarEnvRowsPerPage();
                            // USO DE METODO ASINCRONO
                            var currentSatellite_ = CurrentSatellite;
                            var AgrupacionIdList = ctrL_GeneralAgrupaciones1.AgrupacionIdList;
                            var AgrupacionesList_ = AgrupacionesList;
                            // The thread's body only calls SearchData, which queues its work
                            // through Task.Run and returns. The thread therefore ends quickly
                            // while the query goes on in the pool.
                            callback2.RunMethod(new Thread(() => SearchData(currentSatellite_, AgrupacionIdList, AgrupacionesList_, FechaTipo, Mes, Anio, FCHInicial, FCHFinal, Origen, TipoComprobante, Estatus, UUID, RFCEmisor, RFCReceptor, Serie, Folio, NumPagina, TotalFilas)));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                bEnableEvents = true;
                MessageBox.Show(x.Message + Environment.NewLine + x.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion 

        #region "  Metodos para Busqueda Avanzada  "
        /// <summary>
        /// The order of the combo items must match the array: item 0 is Clientes, item 1 is
        /// Proveedores and item 2 is Recibos de Nómina. Checking the first and third gives
        /// "'Clientes','Recibos de Nómina'", with no space after the comma. If nothing is checked,
        /// the result is an empty string.
        /// </summary>
        private string ObtenerOrigen()
        {
            string origen = "";
            string[] Origenes = { "Clientes", "Proveedores", "Recibos de Nómina" };
            for (int i = 0; i < Origenes.Length; i++)
            {
                if (searchFilters1.OrigenCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    if (!string.IsNullOrEmpty(origen))
                    {
                        origen += ",";
                    }
                    origen += "'" + Origenes[i] + "'";
                }
            }

            return origen;
        }
        /// <summary>
        /// The combo needs at least four items, in the order ingreso, egreso, traslado, pago. Here
        /// the separator includes a space, so ingreso and pago give "'ingreso', 'pago'".
        /// </summary>
        private string ObtenerTipoComprobante()
        {
            string TipoComprobante = "";
            string[] tipos = { "ingreso", "egreso", "traslado", "pago" };
            for (int i = 0; i < tipos.Length; i++)
            {
                if (searchFilters1.TipoCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    if (!string.IsNullOrEmpty(TipoComprobante))
                    {
                        TipoComprobante += ", ";
                    }
                    TipoComprobante += "'" + tipos[i] + "'";
                }
            }

            return TipoComprobante;
        }
        /// <summary>
        /// Item 0 maps to '0' and item 1 to '1'. Checking both gives "'0', '1'", and checking
        /// neither gives an empty string.
        /// </summary>
        private string ObtenerEstatus()
        {
            string Estatus = "";
            string[] estatuses = { "0", "1" };
            for (int i = 0; i < estatuses.Length; i++)
            {
                if (searchFilters1.EstatusCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    if (!string.IsNullOrEmpty(Estatus))
                    {
                        Estatus += ", ";
                    }
                    Estatus += "'" + estatuses[i] + "'";
                }
            }

            return Estatus;
        }
        /// <summary>
        /// The three radio buttons are tested independently, so if more than one reads checked, the
        /// last block wins. If none is checked, FechaTipo keeps the default value of
        /// DatosFechasBusqueda. Months are sent by 1-based index, so March and December give "'3',
        /// '12'". The year is taken from the spin edit's text.
        /// </summary>
        private DatosFechasBusqueda ObtenerTipoDefechaBusqueda()
        {
            DatosFechasBusqueda datosFecha = new DatosFechasBusqueda();
            if (searchFilters1.AñoyMesRadioButton.Checked)
            {
                if (searchFilters1.AñoSpinEdit.Value < 2010)
                {
                    throw new Exception("El año no debe de ser menor a 2010");
                }
               
                if (searchFilters1.MesCheckedComboBoxEdit.Properties.GetItems().GetCheckedValues().Count == 0)
                {
                    throw new Exception("Debe seleccionar por lo menos un Mes");
                }
                datosFecha.Anio = searchFilters1.AñoSpinEdit.Text.ToString();
                string[] Meses = { "ENERO", "FEBRERO", "MARZO", "ABRIL", "MAYO", "JUNIO", "JULIO", "AGOSTO", "SEPTIEMBRE", "OCTUBRE", "NOVIEMBRE", "DICIEMBRE" };
                for (int i = 0; i < Meses.Length; i++)
                {
                    if (searchFilters1.MesCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                    {
                        if (!string.IsNullOrEmpty(datosFecha.Mes))
                        {
                            datosFecha.Mes += ", ";
                        }
                        datosFecha.Mes +=  $"'{(i + 1)}'";
                    }
                }
                datosFecha.FechaTipo = "ANIOYMES";
            }
            if (searchFilters1.FechasRadioButton.Checked)
            {
                // DateTime.TryParse uses the current culture. Both dates are then written as
                // yyyy-MM-dd, independent of culture.
                if (!DateTime.TryParse(searchFilters1.FechaInicialDateEdit.Text, out var FI))
                {
                    throw new Exception("La fecha inicial no tien un formato valido");
                }
                if (!DateTime.TryParse(searchFilters1.FechaFinalDateEdit.Text, out var FF))
                {
                    throw new Exception("La fecha final no tien un formato valido");
                }
                datosFecha.FechaInicial = FI.ToString("yyyy-MM-dd");
                datosFecha.FechaFinal = FF.ToString("yyyy-MM-dd");
                datosFecha.FechaTipo = "Fechas";
            }

            if (searchFilters1.SinespecificarRadioButton.Checked)
            {
                datosFecha.FechaTipo = "SINESPECIFICAR";
            }
           
            return datosFecha;
        }
        /// <summary>
        /// Applies the same checks as the search variant, but an else-if chain runs exactly one
        /// branch, and no selection falls back to "SinEspecificar". Anio is parsed to int. The
        /// FechaTipo texts differ in case from the search variant ("AnioyMes" against "ANIOYMES"),
        /// so the two results are not interchangeable.
        /// </summary>
        private DatosFechasResumen ObtenerTipoDefechaResumen()
        {
            DatosFechasResumen datosFecha = new DatosFechasResumen();
            if (searchFilters1.AñoyMesRadioButton.Checked)
            {
                if (searchFilters1.AñoSpinEdit.Value < 2010)
                {
                    throw new Exception("El año no debe de ser menor a 2010");
                }
                if (searchFilters1.MesCheckedComboBoxEdit.Properties.GetItems().GetCheckedValues().Count == 0)
                {
                    throw new Exception("Debe seleccionar por lo menos un Mes");
                }
                datosFecha.Anio = int.Parse(searchFilters1.AñoSpinEdit.Text.ToString());
                // The month strings are the 1-based index in text, so the output matches the
                // search variant, for example "'3', '12'".
                string[] meses = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
                for (int i = 0; i < meses.Length; i++)
                {
                    if (searchFilters1.MesCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                    {
                        if (!string.IsNullOrEmpty(datosFecha.Mes))
                        {
                            datosFecha.Mes += ", ";
                        }
                        datosFecha.Mes = datosFecha.Mes + "'" + meses[i] + "'";
                    }
                }
                datosFecha.FechaTipo = "AnioyMes";
                
            }
            else if (searchFilters1.FechasRadioButton.Checked)
            {
                if (!DateTime.TryParse(searchFilters1.FechaInicialDateEdit.Text, out var FI))
                {
                    throw new Exception("La fecha inicial no tien un formato valido");
                }
                if (!DateTime.TryParse(searchFilters1.FechaFinalDateEdit.Text, out var FF))
                {
                    throw new Exception("La fecha final no tien un formato valido");
                }
                datosFecha.FechaInicial = FI.ToString("yyyy-MM-dd");
                datosFecha.FechaFinal = FF.ToString("yyyy-MM-dd");
                datosFecha.FechaTipo = "Fechas";
                
            }
            else
            {
                datosFecha.FechaTipo = "SinEspecificar";
                
            }

            return datosFecha;
        }
        /// <summary>
        /// Splits the text on commas, trims each piece, passes it through Funciones.sqlEscape and
        /// quotes it, then joins with ", ". An input of "A , B" becomes "'A', 'B'", as long as
        /// sqlEscape leaves those pieces unchanged. An empty piece from "A,,B" becomes "''". Empty
        /// text is returned as is.
        /// </summary>
        private string ObtenerRFCEmisor()
        {

            if (!string.IsNullOrEmpty(searchFilters1.RFCEmisorLookUpEdit.Text))
            {
                string valors = searchFilters1.RFCEmisorLookUpEdit.Text.ToString();
                string[] cadenas = valors.Split(',');
                for (int i = 0; i < cadenas.Length; i++)
                {
                    cadenas[i] = "'" + Funciones.sqlEscape(cadenas[i].Trim()) + "'";
                }
                return string.Join(", ", cadenas);
            }
            else
            {
                return (this.searchFilters1.RFCEmisorLookUpEdit.Text.ToString());
            }
        }
        /// <summary>
        /// Builds the receiver RFC filter with the same split, escape, quote and join steps as the
        /// issuer RFC.
        /// </summary>
        private string ObtenerRFCReceptor()
        {
            if (!string.IsNullOrEmpty(searchFilters1.RFCReceptorLookUpEdit.Text))
            {
                string valors = searchFilters1.RFCReceptorLookUpEdit.Text.ToString();
                string[] cadenas = valors.Split(',');
                for (int i = 0; i < cadenas.Length; i++)
                {
                    cadenas[i] = "'" + Funciones.sqlEscape(cadenas[i].Trim()) + "'";
                }
                return string.Join(", ", cadenas);
            }
            else
            {
                return (this.searchFilters1.RFCReceptorLookUpEdit.Text.ToString());
            }
        }
        /// <summary>
        /// Builds the UUID filter the same way. Several UUIDs can be typed, separated by commas.
        /// </summary>
        private string ObtenerUUID()
        {
            if (!string.IsNullOrEmpty(searchFilters1.UUIDLookUpEdit.Text))
            {
                string valors = searchFilters1.UUIDLookUpEdit.Text.ToString();
                string[] cadenas = valors.Split(',');
                for (int i = 0; i < cadenas.Length; i++)
                {
                    cadenas[i] = "'" + Funciones.sqlEscape(cadenas[i].Trim()) + "'";
                }
                return string.Join(", ", cadenas);
            }
            else
            {
                return (this.searchFilters1.UUIDLookUpEdit.Text.ToString());
            }
        }
        /// <summary>
        /// Builds the series filter with the same comma-splitting and quoting.
        /// </summary>
        private string ObtenerSerie()
        {
            if (!string.IsNullOrEmpty(searchFilters1.SerieLookUpEdit.Text))
            {
                string valors = searchFilters1.SerieLookUpEdit.Text.ToString();
                string[] cadenas = valors.Split(',');
                for (int i = 0; i < cadenas.Length; i++)
                {
                    cadenas[i] = "'" + Funciones.sqlEscape(cadenas[i].Trim()) + "'";
                }
                return string.Join(", ", cadenas);
            }
            else
            {
                return (this.searchFilters1.SerieLookUpEdit.Text.ToString());
            }
        }
        /// <summary>
        /// Builds the folio filter with the same comma-splitting and quoting. Empty text returns an
        /// empty string.
        /// </summary>
        private string ObtenerFolio()
        {
            if (!string.IsNullOrEmpty(searchFilters1.FolioLookUpEdit.Text))
            {
                string valors = searchFilters1.FolioLookUpEdit.Text.ToString();
                string[] cadenas = valors.Split(',');
                for (int i = 0; i < cadenas.Length; i++)
                {
                    cadenas[i] = "'" + Funciones.sqlEscape(cadenas[i].Trim()) + "'";
                }
                return string.Join(", ", cadenas);
            }
            else
            {
                return (this.searchFilters1.FolioLookUpEdit.Text.ToString());
            }
        }
        #endregion
        #region "  Metodos para descargar comprobantes  "
        /// <summary>
        /// Needs a "UUID" column in each row. Rows whose lookup returns one of the "not found"
        /// texts are counted and skipped. A null result or an ID of 0 is skipped without counting.
        /// Each remaining row writes its XML to a file named by GetMaestraOutputFileName with
        /// CurrentSettings.OutputNameFormat, and a file with the same name is overwritten.
        /// </summary>
        private void ExportarXML(DataTable ComprobantesaDescargar)
        {
            try
            {
                string MensajeErrorXML = "";
                if (ComprobantesaDescargar != null && ComprobantesaDescargar.Rows.Count > 0)
                {
                    if (!splashScreenManager1.IsSplashFormVisible) splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormDescription("Iniciando la exportacion...");
                    string PathDirectorio = "";
                    var folderBrowserDialog1 = new FolderBrowserDialog();
                    // When the license serial equals this exact value, the dialog opens at the
                    // user profile folder. Otherwise it keeps its default root.
                    if (CONFIG.LicenseSerial == "DEMO-CUST-0000-0000")
                    {
                        folderBrowserDialog1.RootFolder = Environment.SpecialFolder.UserProfile;
                    }
                    // The dialog result is not checked. If the user cancels and SelectedPath stays
                    // empty, nothing is written, no summary appears, and the finally block closes
                    // the wait form.
                    folderBrowserDialog1.ShowDialog();
                    PathDirectorio = folderBrowserDialog1.SelectedPath;
                    int NoExistentesUUID = 0;
                    int NoExistentesXML = 0;
                    string textxml = "";
                    int contGridRow = 0;
                    //Crear un archivo por cada factura
                    if (!string.IsNullOrEmpty(PathDirectorio))
                    {
                        CLS_gMaestraSAT_BAL gMaestraBAL = new CLS_gMaestraSAT_BAL();
                        foreach (DataRow item in ComprobantesaDescargar.Rows)
                        {
                            string UUID = item["UUID"].ToString();
                            var returnValue = gMaestraBAL.GetCFDIByUUID(UUID);
                            contGridRow = contGridRow + 1;
                            if (returnValue != null)
                            {
                                // The lookup reports misses through these sentinel texts rather
                                // than null, so they are compared literally.
                                if (returnValue.uuid == "No se encontro el UUID")
                                {
                                    NoExistentesUUID = NoExistentesUUID + 1;
                                    continue;
                                }
                                else if (returnValue.RazonSocialEmisor == "No se encontro el RFC")
                                {
                                    NoExistentesUUID = NoExistentesUUID + 1;
                                    continue;
                                }
                                else if (returnValue.RazonSocialReceptor == "No se encontro el RFC")
                                {
                                    NoExistentesUUID = NoExistentesUUID + 1;
                                    continue;
                                }
                                else if (returnValue.ID == 0)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }

                            try
                            {
                                // Progress counts every row visited, skipped ones included, so the
                                // caption can pass rows that produced no file.
                                splashScreenManager1.SetWaitFormCaption($"Exportando [{contGridRow} de {ComprobantesaDescargar.Rows.Count}]");
                                splashScreenManager1.SetWaitFormDescription($"Exportando [{returnValue.uuid}] ...");
                                textxml = CurrentSettings.m_gMaestraBAL.GetGenericXML(returnValue.uuid);
                                if (!string.IsNullOrEmpty(textxml))
                                {
                                    // Removes whitespace between adjacent tags, so ">\n  <"
                                    // becomes "><". Text between elements that is only whitespace
                                    // is removed as well.
                                    textxml = System.Text.RegularExpressions.Regex.Replace(textxml, @">\s+<", "><", System.Text.RegularExpressions.RegexOptions.None);
                                    using (StreamWriter sw = new StreamWriter(Path.Combine(PathDirectorio, $"{CurrentSettings.m_gMaestraBAL.GetMaestraOutputFileName(returnValue, CurrentSettings.OutputNameFormat)}.xml")))
                                    {
                                        sw.Write(textxml);
                                        sw.Close();
                                    }
                                }
                                else if (string.IsNullOrEmpty(textxml))
                                {
                                    // An empty XML counts toward the files that were not
                                    // downloaded.
                                    NoExistentesXML = NoExistentesXML + 1;
                                }
                            }
                            catch (Exception x)
                            {
                                // Only the message from the most recent failing row is kept. The
                                // loop continues with the next row.
                                MensajeErrorXML = $"La factura con UUID [{returnValue.uuid}] no contiene XML. Algunas veces el SAT no devuelve el XML de las facturas. Favor de revisar en el portal de contribuyente del SAT. {x.Message} {x.StackTrace}";
                                continue;
                            }
                        }
                        // Throwing here skips the summary message, and the outer catch shows the
                        // error text instead.
                        if (!string.IsNullOrEmpty(MensajeErrorXML)) throw new Exception(MensajeErrorXML);
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        // The total counts lookup misses and empty XMLs, but not rows skipped for
                        // ID 0 or null, nor rows whose write failed. For example, 2 misses and 1
                        // empty XML give "No se descargaron 3 archivos."
                        var Total = NoExistentesUUID + NoExistentesXML;
                        if (Total == 1) MessageBox.Show("Descarga completada, No se descargo 1 archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (Total > 1) MessageBox.Show("Descarga completada, No se descargaron " + Total.ToString() + " archivos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (Total == 0) MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            catch(Exception x)
            {
                MessageBox.Show(x.Message);
            }
            finally
            {
                // Closes the wait form on every path, including cancel and errors.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }
        #endregion
        #endregion

    }
} 
