/*
 * Checks lists of RFCs against a remote web service for two kinds of SAT blacklist, keeps a local
 * store in step with the answers, and changes the investigation status of RFCs the user has
 * marked. Both verification methods follow one path. They call the service with retries, delete
 * stored RFCs that were queried but not returned, and build a dtBOLETINADOS row for each returned
 * entry flagged as listed. Each flagged RFC is also appended to Lista_RFCs and inserted or updated
 * in the store. The status method rebuilds the grid's data set from fresh queries, and the field
 * loader reports grid columns through CallBack events.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.mx.com.facturak.www;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.Articulo69;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69
{
    public partial class xANP200111 : DevExpress.XtraEditors.XtraForm
    {
        #region [ Private ]

        /// <summary>
        /// Code elsewhere in this class casts CurrentArticle to int and tests for 0 to choose
        /// Articulo69. It also passes 0 or 1 on to GetRelatedInvoicesCallBack, so these numeric
        /// values must stay as they are.
        /// </summary>
        public enum ArticleType
        {
            Articulo69 = 0,
            Articulo69B = 1,
        }

        /// <summary>
        /// Only Yes has an effect in ActualizarEstatus, where it adds the "Facturas" relation
        /// between RFCs and invoices.
        /// </summary>
        public enum VerRelacionType
        {
            Yes = 0,
            No = 1,
        }

        #endregion

        #region [ Methods ]


        #region [ WS Facturak ]
        /// <summary>
        /// ListaRFC must hold RFCs joined by bare commas, because Split does no trimming and
        /// Array.Find compares exact strings. dt is read only to look up each RFC's Origen. The
        /// return value counts every entry the service sent back, flagged or not.
        /// </summary>
        private int VerificaRFC69B(string ListaRFC, DataTable dt)
        {
            int TotalRFCs = 0;
            int ID;
            CLS_Articulo69B_BAL B01BAL;
            DataRow Renglon;
            int TotalPersonas, TotalEncontradas;

            // The loop below overwrites both counters to report progress, so their earlier values
            // are saved here and put back before returning.
            TotalPersonas = this.Total_A_Verificar;
            TotalEncontradas = this.Total_Encontrado;

            FacturakService client = new FacturakService();
            B01BAL = new CLS_Articulo69B_BAL();

            // The method runs on the UI thread, so DoEvents lets the wait form repaint its new
            // caption before the blocking service call.
            this.splashScreenManager1.SetWaitFormCaption("Consultando Listas Negras SAT...");
            Application.DoEvents();

            Articulo69Bresponse[] responses = new Articulo69Bresponse[0];

            // The service gets up to 5 attempts, 5 seconds apart, so a call that keeps failing
            // holds the UI thread for about 25 seconds. If every attempt fails, the last error is
            // thrown and the stored list is left as it was.
            int NIntentos = 5;
            string ErrMessage = string.Empty;
            bool WSError = true;
            while (WSError && NIntentos > 0)
            {
                try
                {
                    responses = client.ValidateArticulo69BByListEx(ListaRFC);
                    WSError = false;
                }
                catch (Exception ex)
                {
                    ErrMessage = ex.Message;
                    NIntentos--;
                    Thread.Sleep(5000);
                }
            }

            // Only the last attempt's message survives; the exception type and stack of the
            // failures are dropped.
            if (WSError) throw new Exception(ErrMessage);

            //Comparar los que se consultaron con los regresados por el WS
            string[] RFCs = ListaRFC.Split(',');
            // Deletion pass: if the query was "A,B,C" and the service returned entries for A and C
            // only, B is removed from the store. Returned entries that are not flagged are removed
            // later, in the else branch of the second loop.
            foreach (string RFC in RFCs)
            {
                // An empty response array sends every queried RFC to DeleteByRFC.
                if (responses != null && responses.Length > 0)
                {
                    Articulo69Bresponse response = Array.Find(responses, element => element.RFC == RFC);

                    //No se encontro lo eliminamos de la base de Datos, pq no esta en la lista
                    if (response == null)
                    {
                        B01BAL.DeleteByRFC(RFC);
                    }
                }
                else
                {
                    B01BAL.DeleteByRFC(RFC);
                }
            }

            splashScreenManager1.SetWaitFormCaption("Actualizando Encontrados...");
            Application.DoEvents();

            TotalRFCs = 0;
            // The progress total becomes the number of returned entries, while Total_Encontrado
            // counts only the flagged ones as they are processed.
            this.Total_A_Verificar = responses.Length;

            foreach (Articulo69Bresponse response in responses)
            {
                // Only entries flagged IsArticulo69 produce a grid row and a stored record; every
                // other entry is deleted from the store by its RFC.
                if (response != null && response.IsArticulo69)
                {
                    TotalRFCs++;
                    this.Total_Encontrado = TotalRFCs;

                    // ValidarRFC supplies the ID that decides, further down, whether the row is
                    // inserted (ID ≤ 0) or updated.
                    ID = B01BAL.ValidarRFC(response.RFC, response.Tipo);
                    DataTable dtEstatus = B01BAL.ValidarEstatusRFC(response.RFC);

                    Renglon = this.dtBOLETINADOS.NewRow();

                    Renglon["ID"] = ID;
                    Renglon["RFC"] = response.RFC;
                    Renglon["RazonSocial"] = response.RazonSocial;
                    Renglon["Tipo"] = response.Tipo;
                    Renglon["InfoSATpresunto"] = response.InfoSATpresunto;
                    Renglon["InfoDOFpresunto"] = response.InfoDOFpresunto;
                    Renglon["InfoDesvirtuaron"] = response.InfoDesvirtuaron;
                    Renglon["InfoDefinitivo"] = response.InfoDefinitivo;

                    // Dates in year 2000 or earlier, such as a default DateTime with year 1, leave
                    // the column unset. Others pass through ValidarFecha and ValidarFecha2 and are
                    // stored as text with an unpadded hour: 5 Mar 2021 09:05:00 becomes
                    // "2021-03-05 9:05:00".
                    if (response.FechaSATpresunto.Year > 2000) Renglon["FechaSATpresunto"] = this.ValidarFecha2(ValidarFecha(response.FechaSATpresunto.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaDOFpresunto.Year > 2000) Renglon["FechaDOFpresunto"] = this.ValidarFecha2(ValidarFecha(response.FechaDOFpresunto.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaSATdesvirtuaron.Year > 2000) Renglon["FechaSATdesvirtuaron"] = this.ValidarFecha2(ValidarFecha(response.FechaSATdesvirtuaron.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaDOFdesvirtuaron.Year > 2000) Renglon["FechaDOFdesvirtuaron"] = this.ValidarFecha2(ValidarFecha(response.FechaDOFdesvirtuaron.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaSATdefinitivo.Year > 2000) Renglon["FechaSATdefinitivo"] = this.ValidarFecha2(ValidarFecha(response.FechaSATdefinitivo.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaDOFdefinitivo.Year > 2000) Renglon["FechaDOFdefinitivo"] = this.ValidarFecha2(ValidarFecha(response.FechaDOFdefinitivo.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    // These two dates arrive as strings, so the year test runs ValidarFecha2 on
                    // the raw string. The stored value is produced again through ValidarFecha and
                    // then ValidarFecha2.
                    if (!string.IsNullOrEmpty(response.Fha_Cambio_SAT))
                    {
                        if (ValidarFecha2(response.Fha_Cambio_SAT).Year > 2000) Renglon["FechaListaSAT"] = this.ValidarFecha2(ValidarFecha(response.Fha_Cambio_SAT.ToString())).ToString("yyyy-MM-dd H:mm:ss");
                    }

                    if (!string.IsNullOrEmpty(response.Fha_Cambio_Doc))
                    {
                        if (ValidarFecha2(response.Fha_Cambio_Doc).Year > 2000) Renglon["FechaActualizacionLista"] = this.ValidarFecha2(ValidarFecha(response.Fha_Cambio_Doc.ToString())).ToString("yyyy-MM-dd H:mm:ss");
                    }

                    Renglon["IsArticulo69"] = response.IsArticulo69;
                    // Takes the status from the first stored row for the RFC, or an empty string
                    // when the store has none.
                    Renglon["EstatusInvestigacion"] = dtEstatus != null && dtEstatus.Rows.Count > 0 ? dtEstatus.Rows[0]["EstatusInvestigacion"].ToString() : "";

                    // When dt has no row for this RFC, indexing the empty result throws, and the
                    // catch stores an empty Origen instead.
                    try
                    {
                        DataRow[] searchResults;
                        searchResults = dt.Select("RFC='" + response.RFC + "'");
                        Renglon["Origen"] = searchResults[0]["Origen"];
                    }
                    catch
                    {
                        Renglon["Origen"] = "";
                    }

                    // The row goes into the grid table before it is persisted. The RFC is then
                    // appended to Lista_RFCs as a quoted item ('A', then 'A','B'), and nothing in
                    // this method resets that list between calls.
                    this.dtBOLETINADOS.Rows.Add(Renglon);

                    //Guardando lista de RFCs lista negra SAT para filtrar la lectura de las facturas
                    if (string.IsNullOrEmpty(Lista_RFCs))
                        Lista_RFCs = "'" + response.RFC + "'";
                    else
                        Lista_RFCs = Lista_RFCs + ",'" + response.RFC + "'";
                    // Any non-positive ID from ValidarRFC counts as a new record here.
                    if (ID <= 0)
                        B01BAL.Insertar(Renglon);
                    else
                        B01BAL.Update(Renglon);
                }
                else //No encontrados , Al no encontrarlo en la lista negra SAT lo borro de la lista
                {
                    B01BAL.DeleteByRFC(response.RFC);
                }
                // Cancellation is checked only after an entry has been fully handled. The entries
                // after it are neither stored nor deleted, yet the method still returns the full
                // response count.
                if (CancelarVerificacion)
                {
                    MensajeVerificacion = "Cancelado";
                    break;
                }
            }

            CLS_HistorialVerificacionArticulo69Info bitacora = new CLS_HistorialVerificacionArticulo69Info();

            // Restores the counters saved at entry, so callers see the same totals they had before
            // this call.
            Total_A_Verificar = TotalPersonas;
            Total_Encontrado = TotalEncontradas;
            return responses.Length;
        }

        /// <summary>
        /// Same sequence as VerificaRFC69B, but for the Articulo 69 list, with its own fields
        /// (Message, Persona, FechaInicial, FechaPublicacion). Each stage and each error is written
        /// to the log file.
        /// </summary>
        private int VerificaRFC69(string ListaRFC, DataTable dt)
        {
            int TotalRFCs = 0;
            int ID;
            CLS_Articulo69BAL B01BAL;
            DataRow Renglon;
            int TotalPersonas, TotalEncontradas;

            TotalPersonas = this.Total_A_Verificar;
            TotalEncontradas = this.Total_Encontrado;

            FacturakService client = new FacturakService();

            B01BAL = new CLS_Articulo69BAL();

            // The format string has no placeholders, so the logged text is the literal message.
            LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Consultando Listas Negras SAT...", new object[] { }));
            this.splashScreenManager1.SetWaitFormCaption("Consultando Listas Negras SAT...");
            Application.DoEvents();

            Articulo69response[] responses = new Articulo69response[0];
            

            int NIntentos = 5;
            string ErrMessage = string.Empty;
            bool WSError = true;
            while (WSError && NIntentos > 0)
            {
                try
                {
                    LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Llamando WS...", new object[] { }));
                    responses = client.ValidateArticulo69ByListEx(ListaRFC);

                    LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Resultado WS: {0}", responses.Length.ToString()));
                    WSError = false;
                }
                catch (Exception ex)
                {
                    // The log receives the full exception text with its stack, while only the
                    // message is kept for the exception thrown after the last attempt.
                    LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Error: {0}", ex.ToString()));
                    ErrMessage = ex.Message;
                    NIntentos--;
                    Thread.Sleep(5000);
                }
            }

            if (WSError) throw new Exception(ErrMessage);

            //Comparar los que se consultaron con los regresados por el WS
            string[] RFCs = ListaRFC.Split(',');
            foreach (string RFC in RFCs)
            {
                // An empty or null response array sends every queried RFC to DeleteByRFC.
                if (responses != null && responses.Length > 0)
                {
                    Articulo69response response = Array.Find(responses, element => element.RFC == RFC);

                    //No se encontro lo eliminamos de la base de Datos, pq no esta en la lista
                    if (response == null)
                    {
                        B01BAL.DeleteByRFC(RFC);
                    }
                }
                else
                {
                    B01BAL.DeleteByRFC(RFC);
                }
            }

            LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Actualizando Encontrados...: ", new object[] { }));
            splashScreenManager1.SetWaitFormCaption("Actualizando Encontrados...");
            Application.DoEvents();

            TotalRFCs = 0;
            this.Total_A_Verificar = responses.Length;

            foreach (Articulo69response response in responses)
            {
                if (response != null && response.IsArticulo69)
                {
                    LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("RFC: {0}", response.RFC));
                    TotalRFCs++;
                    this.Total_Encontrado = TotalRFCs;

                    ID = B01BAL.ValidarRFC(response.RFC, response.Tipo);
                    DataTable dtEstatus = B01BAL.ValidarEstatusRFC(response.RFC);

                    Renglon = this.dtBOLETINADOS.NewRow();

                    Renglon["ID"] = ID;
                    Renglon["RFC"] = response.RFC;
                    Renglon["RazonSocial"] = response.RazonSocial;
                    Renglon["Tipo"] = response.Tipo;
                    Renglon["Message"] = response.Message;
                    Renglon["Persona"] = response.Persona;
                    // Same rule as the other dates: years up to 2000 leave the column unset, and
                    // later ones are stored as "yyyy-MM-dd H:mm:ss" text.
                    if (response.FechaInicial.Year > 2000) Renglon["FechaInicial"] = this.ValidarFecha2(ValidarFecha(response.FechaInicial.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (response.FechaPublicacion.Year > 2000) Renglon["FechaPublicacion"] = this.ValidarFecha2(ValidarFecha(response.FechaPublicacion.ToString())).ToString("yyyy-MM-dd H:mm:ss");

                    if (!string.IsNullOrEmpty(response.Fha_Cambio_SAT))
                    {
                        if (ValidarFecha2(response.Fha_Cambio_SAT).Year > 2000) Renglon["FechaListaSAT"] = this.ValidarFecha2(ValidarFecha(response.Fha_Cambio_SAT.ToString())).ToString("yyyy-MM-dd H:mm:ss");
                    }

                    if (!string.IsNullOrEmpty(response.Fha_Cambio_Doc))
                    {
                        if (ValidarFecha2(response.Fha_Cambio_Doc).Year > 2000) Renglon["FechaActualizacionLista"] = this.ValidarFecha2(ValidarFecha(response.Fha_Cambio_Doc.ToString())).ToString("yyyy-MM-dd H:mm:ss");
                    }
                    Renglon["IsArticulo69"] = response.IsArticulo69;
                    Renglon["EstatusInvestigacion"] = dtEstatus != null && dtEstatus.Rows.Count > 0 ? dtEstatus.Rows[0]["EstatusInvestigacion"].ToString() : "";

                    try
                    {
                        DataRow[] searchResults;
                        searchResults = dt.Select("RFC='" + response.RFC + "'");
                        Renglon["Origen"] = searchResults[0]["Origen"];
                    }
                    catch (Exception ex)
                    {
                        // Unlike the 69B method, a failed Origen lookup is written to the log
                        // before falling back to an empty string.
                        LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("Error: {0}", ex.ToString()));
                        Renglon["Origen"] = "";
                    }
                    this.dtBOLETINADOS.Rows.Add(Renglon);

                    //Guardando lista de RFCs lista negra SAT para filtrar la lectura de las facturas
                    if (string.IsNullOrEmpty(Lista_RFCs))
                        Lista_RFCs = "'" + response.RFC + "'";
                    else
                        Lista_RFCs = Lista_RFCs + ",'" + response.RFC + "'";
                    // Only an ID of exactly 0 inserts and a positive ID updates, so a negative ID
                    // neither inserts nor updates. This differs from VerificaRFC69B, which inserts
                    // on any ID ≤ 0.
                    if (ID == 0)
                        B01BAL.Insertar(Renglon);
                    else if (ID > 0)
                        B01BAL.Update(Renglon);

                    LORVAVEX.PROCNASA.BusinessLayer.CLS_EventLog.AppendToLogFile(string.Format("termino", new object[] { }));

                }
                else //No encontrados , Al no encontrarlo en la lista negra SAT lo borro de la lista
                {
                    B01BAL.DeleteByRFC(response.RFC);
                }

                // As in the 69B method, processing stops after the current entry and the remaining
                // entries are left untouched.
                if (CancelarVerificacion)
                {
                    MensajeVerificacion = "Cancelado";
                    break;
                }
            }

            CLS_HistorialVerificacionArticulo69Info bitacora = new CLS_HistorialVerificacionArticulo69Info();

            Total_A_Verificar = TotalPersonas;
            Total_Encontrado = TotalEncontradas;
            return responses.Length;
        }

        #endregion // #region [ WS Facturak ]

        /// <summary>
        /// Applies Estatus to the RFC rows marked in dtRFCsInternos, where a blank or whitespace
        /// Estatus is worded to the user as removing the status. Any exception is shown in a
        /// message box prefixed with the method name and is not rethrown.
        /// </summary>
        private void ActualizarEstatus(string Estatus)
        {
            try
            {
                string _ids = string.Empty;
                string _id = string.Empty;
                string strRFCs = string.Empty;
                string _RFC_ = string.Empty;

                DataRow[] rows;
                // Formats to "Marcar = True", which DataTable.Select reads as a boolean
                // comparison.
                string Filtro = string.Format("Marcar = {0}", true);
                string strErrores = string.Empty;

                rows = this.dtRFCsInternos.Select(Filtro);

                DataRow[] rowsFacturas;
                rowsFacturas = this.dtFACTURAS.Select(Filtro);

                // First tab: asks for a comment, changes the status, writes one history record per
                // RFC and reloads through InitData. Other tab: asks a plain Yes/No question,
                // writes no history and rebuilds the grid's data set in place.
                if (this.xtraTabControl1.SelectedTabPage == this.xtraTabPage1)
                {
                    if (rows.Length == 0)
                    {
                        MessageBox.Show("No se ha seleccionado ningun RFC para el Estatus [" + Estatus + "].");
                        return;
                    }

                    // With one marked row the question ends "El RFC seleccionado?"; with three it
                    // ends "Los [3] RFCs seleccionados?".
                    if (string.IsNullOrWhiteSpace(Estatus))
                        strErrores = "¿Desea Remover estatus a" + (rows.Length == 1 ? " El " : " Los ") + (rows.Length == 1 ? "RFC seleccionado? " : "[" + rows.Length.ToString() + "] RFCs seleccionados?");
                    else
                        strErrores = "¿Desea Cambiar al Estatus [" + Estatus + "]" + (rows.Length == 1 ? " El " : " Los ") + (rows.Length == 1 ? "RFC seleccionado? " : "[" + rows.Length.ToString() + "] RFCs seleccionados?");

                    string Comentario = "";
                    // InputBox returns the typed comment through the ref parameter, and only OK
                    // goes on to change anything.
                    if (InputBox("Seleccione una opción", strErrores, ref Comentario) == DialogResult.OK)
                    {
                        CLS_HistorialEstatusInvestigacionArticulo69BAL bl = new CLS_HistorialEstatusInvestigacionArticulo69BAL();
                        CLS_HistorialEstatusInvestigacionArticulo69Info bitacora = new CLS_HistorialEstatusInvestigacionArticulo69Info();

                        // Collects the marked IDs into a comma list (IDs 4 and 9 give "4,9") and
                        // clears each row's mark.
                        foreach (DataRow row in rows)
                        {
                            _id = row["ID"].ToString();

                            if (string.IsNullOrEmpty(_ids))
                                _ids = _id;
                            else
                                _ids = _ids + "," + _id;

                            row["Marcar"] = false;
                        }

                        CLS_Articulo69BAL B01BAL = new CLS_Articulo69BAL();
                        CLS_Articulo69B_BAL B01BBAL = new CLS_Articulo69B_BAL();

                        if (CurrentArticle == ArticleType.Articulo69)
                            B01BAL.CambiarEstatusInvestigacion(_ids, Estatus);
                        else
                            B01BBAL.CambiarEstatusInvestigacion(_ids, Estatus);
                        // Reads the rows back by ID, so the history records the status as stored
                        // after the change.
                        DataTable dtLista = (int)CurrentArticle == 0 ? B01BAL.GetListaRFCById(_ids) : B01BBAL.GetListaRFCById(_ids);

                        //guardar historia de Estatus
                        foreach (DataRow row in dtLista.Rows)
                        {
                            // The same Info object is refilled for every row before Save. The date
                            // is DateTime.Today, so no time of day is recorded.
                            bitacora.RFC = row["RFC"].ToString();
                            bitacora.Estatus = row["EstatusInvestigacion"].ToString();
                            bitacora.Tipo = row["Tipo"].ToString();
                            bitacora.Comentarios = Comentario;
                            bitacora.FechaModificacionEstatus = DateTime.Today;
                            bitacora.Origen = row["Origen"].ToString();

                            //Guardar Historial
                            bl.Save(bitacora);
                        }

                        // Cleared before InitData runs, so whatever InitData does with the data
                        // set starts from the not-yet-built state.
                        ValidarDatatable = false;
                        InitData();
                    }

                }
                else
                {
                    if (rows.Length == 0)
                    {
                        MessageBox.Show("No se ha seleccionado ningun RFC para el Estatus [" + Estatus + "].");
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(Estatus))
                        strErrores = "¿Desea Remover estatus a" + (rows.Length == 1 ? " El " : " Los ") + (rows.Length == 1 ? "RFC seleccionado? " : "[" + rows.Length.ToString() + "] RFCs seleccionados?");
                    else
                        strErrores = "¿Desea Cambiar al Estatus [" + Estatus + "]" + (rows.Length == 1 ? " El " : " Los ") + (rows.Length == 1 ? "RFC seleccionado? " : "[" + rows.Length.ToString() + "] RFCs seleccionados?");

                    if (MessageBox.Show(strErrores, "Seleccione una opción", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Each CRLF-separated line of the text box becomes a quoted list item with
                        // single quotes doubled. Lines "ABC" and "O'X" give "'ABC','O''X'", and an
                        // empty line, including one after a trailing newline, adds ''.
                        string[] lines = this.textBoxListaEFC.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);

                        for (int i = 0; i < lines.Length; i++)
                        {
                            string linea = lines[i].Replace("'", "''");
                            if (string.IsNullOrEmpty(strRFCs))
                                strRFCs = "'" + linea + "'";
                            else
                                strRFCs = strRFCs + ",'" + linea + "'";
                        }

                        foreach (DataRow row in rows)
                        {
                            _id = row["ID"].ToString();
                            _RFC_ = row["RFC"].ToString();

                            if (string.IsNullOrEmpty(_ids)) _ids = _id; else _ids = _ids + "," + _id;
                        }

                        // In this branch the marks are cleared on the invoice rows; the RFC rows
                        // are replaced by the reload below.
                        foreach (DataRow rowFac in rowsFacturas)
                        {
                            rowFac["Marcar"] = false;
                        }

                        CLS_Articulo69BAL B01BAL = new CLS_Articulo69BAL();
                        CLS_Articulo69B_BAL B01BBAL = new CLS_Articulo69B_BAL();

                        if (CurrentArticle == xANP200111.ArticleType.Articulo69)
                            B01BAL.CambiarEstatusInvestigacion(_ids, Estatus);
                        else
                            B01BBAL.CambiarEstatusInvestigacion(_ids, Estatus);

                        // Invoices are reloaded only when dtBOLETINADOS has rows. The call always
                        // goes through the Articulo 69 business object, with the article type
                        // passed as 0 or 1 and the origin taken from the combo's selected index.
                        if (this.dtBOLETINADOS != null && this.dtBOLETINADOS.Rows.Count > 0)
                        {
                            this.dtFACTURAS = B01BAL.GetRelatedInvoicesCallBack((int)CurrentArticle == 0 ? 0 : 1, this.comboBoxEditorigenindividual.SelectedIndex, false);
                        }

                        // The RFC table is re-queried from the list typed in the text box, not
                        // from the marked IDs, so every listed RFC shows its current status.
                        this.dtRFCsInternos = (int)CurrentArticle == 0 ? B01BAL.GetListaRFC(strRFCs) : B01BBAL.GetListaRFC(strRFCs);

                        // Once the tables have been added, the relation must be removed before the
                        // tables, because ADO.NET will not remove a table that still takes part in
                        // a relation.
                        if (this.ValidarDatatable)
                        {
                            if (this.dsVALIDATIONS.Relations.Contains("Facturas"))
                                this.dsVALIDATIONS.Relations.Remove("Facturas");
                            if (this.dsVALIDATIONS.Tables.Contains("RFCInternos"))
                                this.dsVALIDATIONS.Tables.Remove("RFCInternos");
                            if (this.dsVALIDATIONS.Tables.Contains("Facturas"))
                                this.dsVALIDATIONS.Tables.Remove("Facturas");
                            // These names must match the Contains checks above so the next call
                            // can find and replace the tables.
                            this.dtRFCsInternos.TableName = "RFCInternos";
                            this.dsVALIDATIONS.Tables.Add(this.dtRFCsInternos);
                            this.dtFACTURAS.TableName = "Facturas";
                            this.dsVALIDATIONS.Tables.Add(this.dtFACTURAS);
                            this.ValidarDatatable = true;
                        }
                        else
                        {
                            this.dtRFCsInternos.TableName = "RFCInternos";
                            this.dsVALIDATIONS.Tables.Add(this.dtRFCsInternos);
                            this.dtFACTURAS.TableName = "Facturas";
                            this.dsVALIDATIONS.Tables.Add(this.dtFACTURAS);
                            this.ValidarDatatable = true;
                        }

                        // Links each RFC to its invoices by the RFC column. Passing false creates
                        // no constraints, so RFC need not be unique and invoices may carry RFCs
                        // absent from the parent table.
                        if(this.VerRelacion == xANP200111.VerRelacionType.Yes)
                        {
                            DataRelation relation = new DataRelation("Facturas", dtRFCsInternos.Columns["RFC"], this.dtFACTURAS.Columns["RFC"], false);
                            this.dsVALIDATIONS.Relations.Add(relation);
                        }
                        // Binds the grid to the first table of the data set, and the relation,
                        // when present, lets the grid show invoices beneath each RFC.
                        this.gridControl2.DataSource = this.dsVALIDATIONS.Tables[0];
                        this.gridControl2.RefreshDataSource();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ActualizarEstatus: " + ex.Message);
            }
        }

        /// <summary>
        /// Reports the grid fields for the current article, one CallBack event per field, tagged
        /// "CARGACAMPOSARTICULO69AND69B" and carrying its zero-based position. Articulo 69 sends 12
        /// fields, from "Marcar" at 0 to "Adjuntos" at 11. Any other article type sends the 69B
        /// list of 18 fields, ending with "Adjuntos" at 17.
        /// </summary>
        private void CargarCamposArticulo69AND69B()
        {
            int index = 0;
            string[] tableFields69 = { "Marcar", "ID", "RFC",
                                "RazonSocial", "EstatusInvestigacion", "Tipo",
                                "Message", "Persona", "FechaInicial",
                                "FechaPublicacion", "Origen", "Adjuntos" };
            string[] tableFields69B = { "Marcar", "ID", "RFC",
                                "RazonSocial","EstatusInvestigacion", "Tipo",
                                "InfoSATpresunto","InfoDOFpresunto", "InfoDesvirtuaron",
                                "InfoDefinitivo", "FechaSATpresunto","FechaDOFpresunto",
                                "FechaSATdesvirtuaron", "FechaDOFdesvirtuaron","FechaSATdefinitivo",
                                "FechaDOFdefinitivo", "Origen", "Adjuntos" };

            if (CurrentArticle == xANP200111.ArticleType.Articulo69)
            {
                foreach (string item in tableFields69)
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo()
                    {
                        StepCustom = "CARGACAMPOSARTICULO69AND69B",
                        StrValue = item,
                        IntValue = index
                    });
                    index++;
                }
            }
            else
            {
                foreach (string item in tableFields69B)
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo()
                    {
                        StepCustom = "CARGACAMPOSARTICULO69AND69B",
                        StrValue = item,
                        IntValue = index
                    });
                    index++;
                }
            }
        }
        #endregion //#region [Methods ]
    }
}
