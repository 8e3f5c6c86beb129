/*
 * Builds a yearly exchange-rate fluctuation report for one ledger account and shows it in a
 * DevExpress grid grouped by year and month. The account lookup is filled on first click through
 * the form-level business object created at Load. Generate resolves the selected row's Origen text
 * to an IFluctuacion implementation, copies opening-balance rows dated December 31 of the previous
 * year, then walks months 1 to 12, calling reporte for months with movements and reportesinmov for
 * the rest. Each run appends to Datosfinales while carrying a running foreign-currency balance and
 * an annual fluctuation total (totalfluc); the rate text tc and the last-processed year anio
 * persist between runs. Export writes the grid to xlsx through a temporary file re-saved with
 * ClosedXML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraSplashScreen;
using JaldeTec.BusinessLayer.Fluctuacioncambiaria;
using JaldeTec.BusinessLayer.Fluctuacioncambiaria.Interface;
using JaldeTec.EntityObjects.Enums;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;

namespace DrataNo.Forms.FluctuacionCambiaria
{
    public class xGRC350011 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Report rows for the current run, rebuilt by CreateDataTable at the start of every
        /// Generate, BarridoMeses and bien call; also the source for createToExcel.
        /// </summary>
        DataTable Datosfinales;
        decimal perdidautilidad;
        /// <summary>
        /// Sum of ImporteEnMD over the opening-balance rows, used as the starting value of the
        /// running balance; Generate zeroes it before each run, BarridoMeses and bien add to
        /// whatever value it already holds.
        /// </summary>
        decimal sumaimportemd;
        /// <summary>
        /// Month and year given to the opening rows (December of the previous year); the optional
        /// month filter keeps rows matching this pair alongside the chosen month.
        /// </summary>
        int mesinicial;
        int anioinicial;
        /// <summary>
        /// Becomes true once the account lookup has been filled, so later clicks on the lookup skip
        /// the reload.
        /// </summary>
        bool serieschargue;
        /// <summary>
        /// Annual fluctuation total: set from the opening row's TotalTC, then increased by each
        /// closing row's TotalTC; written into TotalFluctuacionCambiaria and baked into the footer
        /// text.
        /// </summary>
        decimal totalfluc;
      
        /// <summary>
        /// Created on demand by MessageToSplash and disposed and reset to null by CloseSplash, so
        /// each show after a close builds a new manager.
        /// </summary>
        SplashScreenManager splash = null;
        /// <summary>
        /// Form-level business object created in Load and used only to fill the account lookup;
        /// Generate works with a local IFluctuacion of the same name chosen by account origin.
        /// </summary>
        CLS_Fluctuacion_BAL cls;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Year of the last generated report; CustomColumnDisplayText labels the Año value anio - 1
        /// as the opening balance, so this keeps the starting value until the first run.
        /// </summary>
        int anio = 2019;
        /// <summary>
        /// Rate text taken from the TCSig column of the last row read; passed to every reporte and
        /// reportesinmov call, so each date's query receives the rate left by the previous one, and
        /// the value carries over between runs.
        /// </summary>
        string tc = "";
        #region -------------------- Constructor & Events --------------------

        public xGRC350011()
        {
            // Creates the controls and wires the ribbon, grid and lookup events; the Load handler
            // relies on the editors it creates.
            InitializeComponent();
        }

        private void xGRC350011_Load(object sender, EventArgs e)
        {
            // Century view plus the yyyy mask lets the date editor act as a year picker; Generate
            // reads only DateTime.Year from it.
            AñodateEdit.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.CenturyView;
            AñodateEdit.Properties.Mask.EditMask = "yyyy";
            AñodateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            AñodateEdit.Properties.ShowToday = false;
            FormNameBarStaticItem.Caption = this.Name;
            // Defaults to January 1 of the current year, so Generate uses the current year unless
            // the user picks another.
            AñodateEdit.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            // Must exist before the lookup is clicked, since CuentacomboBoxEdit_Click calls
            // GetCuentas on it.
            cls = new CLS_Fluctuacion_BAL();
        }
        /// <summary>
        /// Builds the full report: validates the account, picks the data source by origin, loads
        /// the opening balance, processes each month in order with a running balance, optionally
        /// filters to one month, then binds and formats the grid. Any exception thrown after the
        /// splash is shown ends in the outer catch, which closes the splash and shows the message.
        /// </summary>
        private void GenerarbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // An empty lookup text means no account was chosen, so nothing is queried.
                if (string.IsNullOrEmpty(CuentacomboBoxEdit.Text))
                {
                    MessageBox.Show("Selecciona una cuenta", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The selected row is cast to DataRowView, so the lookup must be bound to
                // DataTable rows; its Origen column tells which of the three business classes
                // holds the account.
                string origen = ((System.Data.DataRowView)CuentacomboBoxEdit.GetSelectedDataRow()).Row["Origen"].ToString();
                // A blank origin means the account was not found in any source; the caption is
                // hidden and the run ends before the splash is shown.
                if (string.IsNullOrWhiteSpace(origen))
                {
                    gridView1.OptionsView.ShowViewCaption = false;
                    gridView1.ViewCaption = ""; // Limpiar texto si no encuentra nada
                    MessageBox.Show("Proceso Finalizado, No se encontraron Datos de cuenta de mayor", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Unknown origin text becomes Origen.Undefined, which makes GetFluctuacion throw;
                // the outer catch then reports it.
                Origen Origenfluctuacion = GetOrigin(origen);
                IFluctuacion cls = GetFluctuacion(Origenfluctuacion, CONFIG.SystemConnectionString);
                gridView1.OptionsView.ShowViewCaption = true;
                gridView1.ViewCaption = $"La cuenta contable fue localizada en el origen correspondiente a {origen}";
                // EditValue is the lookup's ValueMember ("Cuenta"), not the displayed text.
                string Cuenta = CuentacomboBoxEdit.EditValue.ToString();
                DataTable Saldoinic;
                DateTime fechatc;
                List<int> mesesConMovimientos;
                DateTime Fechadoc = AñodateEdit.DateTime;
                var Año = Fechadoc.Year;
                // Stored so the grid's display-text handler can label the previous year's rows
                // after binding.
                anio = Año;
                     // From here on every exit path must call CloseSplash; the empty-data branch
                     // and the outer catch both do.
                     MessageToSplash("Cargando...", "Generando reporte");
                      Saldoinic = null;
                      // Fresh Datosfinales, so rows from an earlier run never mix with this one.
                      CreateDataTable();
                      // Clearing the source and columns lets PopulateColumns rebuild them from the
                      // new table further down.
                      gridControl1.DataSource = null;
                      gridView1.Columns.Clear();
                      // Permitir autogeneración y ajustar columnas automáticamente
                      gridView1.OptionsBehavior.AutoPopulateColumns = true;
                      gridView1.OptionsView.ColumnAutoWidth = true;
                      // Both accumulators restart at zero for the new run.
                      sumaimportemd = 0;
                      totalfluc = 0;
                     // Placeholder until an opening row supplies FechaTCSig; if none does, the
                     // current time is passed to the queries.
                     fechatc = DateTime.Now;
                     // Distinct month numbers (1 to 12) read from the "mes" column of the months
                     // that have movements for the account and year.
                     mesesConMovimientos = cls.SelectfechaCuentaMeses(Cuenta, Año).AsEnumerable()
                   .Select(row => Convert.ToInt32(row["mes"])) // Ajusta el nombre de la columna si es diferente
                   .Distinct()
                   .ToList();
                        int[] totalMeses = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

                        // 3. Identificar los meses que faltan
                        List<int> mesesFaltantes = totalMeses.ToList().Except(mesesConMovimientos).ToList();

                //validacion del ultimo mes del periodo pasado 
                var Grupo2 = cls.SelectfechaCuentas(Cuenta, Año);
                DataTable Grupo3 = null;
                // With no rows at all there is neither an opening balance nor movements, so the
                // run stops after closing the splash.
                if (Grupo2.Rows.Count > 0)
                {
                    try
                    {
                        // Take(1) keeps at most one balance row; CopyToDataTable throws
                        // InvalidOperationException on an empty sequence, which sends control to
                        // the fallback query below.
                        Grupo3 = Grupo2.AsEnumerable()
                        .Where(row => row.Field<string>("nodoc") == "" || row.Field<string>("nodoc") == null)
                        .Take(1)
                        .CopyToDataTable();
                    }
                    catch (Exception)
                    {
                        // Fallback source for the balance row; if it also has none,
                        // CopyToDataTable throws again and the outer catch reports the error.
                        Grupo3 = cls.SelectfechaCuentasInicial(Cuenta, Año).AsEnumerable()
                       .Where(row => row.Field<string>("nodoc") == "" || row.Field<string>("nodoc") == null)
                       .Take(1)
                       .CopyToDataTable();
                    }
                }
                else
                {
                    CloseSplash();
                    MessageBox.Show("Proceso Finalizado, No se encontraron Datos de cuenta de mayor", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                   // Grupo3 has at most one row, so the opening balance is loaded at most once;
                   // the row itself is not read, it only gates the load.
                   foreach (DataRow row1 in Grupo3.Rows)
                {
                    // Opening balance rows for the account and year; each is copied column by
                    // column into Datosfinales, so every column it returns must exist there or the
                    // indexer throws.
                    Saldoinic = cls.GetDataTableSaldoInit(Cuenta, Año);

                    foreach (DataRow row in Saldoinic.Rows)
                    {
                        DataRow newRow = Datosfinales.NewRow();
                        foreach (DataColumn col in Saldoinic.Columns)
                        {
                            newRow[col.ColumnName] = row[col.ColumnName];
                            // Keeps the last TCSig seen as the rate for the first dated query.
                            if (col.ColumnName == "TCSig")
                            {
                                 tc = row[col.ColumnName].ToString();
                            }
                            // Running sum of opening amounts; it becomes the starting balance
                            // (UltimoTotal) for all months.
                            if (col.ColumnName == "ImporteEnMD")
                            {
                                 sumaimportemd += Convert.ToDecimal(row[col.ColumnName]);
                            }
                            // The copied FechaDoc is replaced with December 31 of the prior year;
                            // e.g. 2024-01-15 becomes 2023-12-31, placing opening rows before
                            // every month of the report.
                            if (col.ColumnName == "FechaDoc")
                            {
                                DateTime Fecha = Convert.ToDateTime(row[col.ColumnName]);
                                newRow[col.ColumnName] = new DateTime(Fecha.Year - 1, 12, 31);
                            }
                           // Header text and reference are merged into TxtCabDoc and Referencia is
                           // then blanked; both read the source row, so their order does not
                           // matter.
                           if (col.ColumnName == "TxtCabDoc")
                            {
                                    newRow[col.ColumnName] = row[col.ColumnName].ToString() + row["Referencia"].ToString();
                            }
                            if (col.ColumnName == "Referencia")
                            {
                                newRow[col.ColumnName] = "";
                            }
                            // The opening row's FechaTCSig becomes the rate date passed to the
                            // monthly queries.
                            if (col.ColumnName == "FechaTCSig")
                            {
                                    fechatc = Convert.ToDateTime(row["FechaTCSig"]);
                            }
                            // The sign of TotalTC decides the column: 250 goes to Utilidad as 250,
                            // -150 goes to Perdida as 150. totalfluc is assigned, not added, so
                            // with several opening rows the last one wins.
                            if (col.ColumnName == "TotalTC")
                            {
                                if (Convert.ToDecimal(row["TotalTC"]) >= 0)
                                {
                                    newRow["Utilidad"] = Convert.ToDecimal(row["TotalTC"]);
                                    totalfluc = Convert.ToDecimal(row["TotalTC"]);
                                }
                                else
                                {
                                    newRow["Perdida"] = -Convert.ToDecimal(row["TotalTC"]);
                                    totalfluc = Convert.ToDecimal(row["TotalTC"]);
                                }
                            }
                            // Same column as the FechaDoc check above; it derives Año and Mes from
                            // the shifted date, e.g. 2024-01-15 gives Año 2023 and Mes 12, which
                            // the grid groups under the previous year.
                            if (col.ColumnName == "FechaDoc")
                            {
                                DateTime  Fecha= Convert.ToDateTime(row[col.ColumnName]);
                                 DateTime end = new DateTime(Fecha.Year - 1, 12, 31);
                                newRow["Año"] = end.Year;
                                newRow["Mes"] = end.Month;
                                 // The shifted month is kept, matching the Mes value of the
                                 // opening rows; the month filter further down uses it together
                                 // with the previous year to keep the opening rows.
                                 mesinicial = end.Month;
                                 anioinicial =end.Year;
                            }
                        }
                        Datosfinales.Rows.Add(newRow);
                      
                    }
                }
                   // Released once the opening balance is loaded; it is not read again.
                   Grupo3 = null;
                      // Running foreign-currency balance, started at the opening sum and never
                      // reset between months, so each month's TotalTC uses the cumulative balance
                      // up to that row.
                      decimal UltimoTotal = sumaimportemd;

                // One row per missing month, dated on its first day, used to drive reportesinmov.
                DataTable diasFaltantes = CrearDataTableMesesFaltantes(Año, mesesFaltantes);

                    // Months run in ascending order so the running balance and totalfluc
                    // accumulate chronologically.
                    foreach (int mes in totalMeses)
                    {
                        if (mesesConMovimientos.Contains(mes))
                        {
                            // Dated rows of this month and year, one per distinct fechadoc. If no
                            // row matches, CopyToDataTable throws and the whole run ends in the
                            // outer catch.
                            var Grupofecha = Grupo2
                            .AsEnumerable()
                            .Where(row => row.Field<string>("nodoc") != "") 
                            .Where(row =>
                            {
                                if (row.Field<string>("nodoc") != "")
                                {
                                    return row.Field<DateTime>("fechadoc").Month == mes &&
                                    row.Field<DateTime>("fechadoc").Year == Año;
                                }
                                else
                                {
                                    return false;
                                }
                            
                            })
                            .GroupBy(row => row.Field<DateTime>("fechadoc"))
                            .Select(group => group.First())
                            .CopyToDataTable();
                            string fechaProcesada = "";
                            // The rows are already limited to one month, so this grouping yields a
                            // single group; the yyyy-MM key keeps string order equal to date
                            // order.
                            foreach (var group in Grupofecha.AsEnumerable()
                             .GroupBy(row => Convert.ToDateTime(row["fechadoc"]).ToString("yyyy-MM")) // Agrupar por mes
                             .OrderBy(group => group.Key))
                            {
                                List<DataRow> rowsInGroup = group.ToList();
                                DateTime firstDate = Convert.ToDateTime(rowsInGroup.First()["fechadoc"]);
                                // lastDate comes from the last row in Grupo2's order within the
                                // month, so it is the latest date only when Grupo2 arrives sorted
                                // by date; that row gets the closing-balance query.
                                DateTime lastDate = Convert.ToDateTime(rowsInGroup.Last()["fechadoc"]);
                                // totalproc counts rows added by every date of the month so far,
                                // procesado the rows already written; e.g. date 1 returns 3 rows
                                // (totalproc 3, procesado reaches 3 on its last row), date 2
                                // returns 2 rows (totalproc 5, procesado reaches 5), so the
                                // closing branch runs on the last row of each date.
                                int totalproc = 0;
                                int procesado = 0;
                                Console.WriteLine($"Procesando el mes: {firstDate:MMMM yyyy} (Primera fecha: {firstDate}, Última fecha: {lastDate})");
                                foreach (DataRow row in rowsInGroup)
                                {
                                    try
                                    {
                                        DateTime fechadoc = Convert.ToDateTime(row["fechadoc"]);
                                        // Kept so the exception re-thrown below names the date
                                        // that failed.
                                        fechaProcesada = $"{Convert.ToDateTime(row["fechadoc"])}";
                                        DataTable resumen;
                                        // The month's last date uses the closing-balance query
                                        // (last = true in reporte); earlier dates use the regular
                                        // one.
                                        if (fechadoc == lastDate)
                                        {
                                            resumen = reporte(Convert.ToDateTime(row["fechadoc"]), Cuenta, cls, true, tc, fechatc);
                                        }
                                        else
                                        {
                                            resumen = reporte(Convert.ToDateTime(row["fechadoc"]), Cuenta, cls, false, tc, fechatc);
                                        }
                                        foreach (DataRow row2 in resumen.Rows)
                                        {
                                        totalproc++;
                                        }
                                        foreach (DataRow row2 in resumen.Rows)
                                        {
                                            DataRow newRow = Datosfinales.NewRow();
                                            // The row's ImporteEnMD is added before the columns
                                            // are copied, so SumaMD and TotalTC on this row
                                            // include it; e.g. opening 1000 plus 200 gives 1200,
                                            // and with DevaluacionTC 0.5 TotalTC is 600.
                                            foreach (DataColumn col in resumen.Columns)
                                            {
                                                if (col.ColumnName == "ImporteEnMD")
                                                {
                                                    UltimoTotal += Convert.ToDecimal(row2[col.ColumnName]);
                                                }
                                            }
                                            procesado++;
                                            foreach (DataColumn col in resumen.Columns)
                                            {
                                                // An empty rate (DBNull prints as "") becomes "0",
                                                // which the decimal column converts; other values
                                                // are copied as they come.
                                                if (col.ColumnName == "TCDic" || col.ColumnName == "TpCambio")
                                                {
                                                    newRow[col.ColumnName] = string.IsNullOrEmpty(row2[col.ColumnName].ToString()) ? "0" : row2[col.ColumnName];
                                                }
                                                else
                                                {
                                                    newRow[col.ColumnName] = row2[col.ColumnName];
                                                }
                                                if (col.ColumnName == "TCSig")
                                                {
                                                    // The last TCSig read becomes the rate for the next
                                                    // date's query, carrying across months.
                                                    tc = row2[col.ColumnName].ToString();
                                                }
                                                if (col.ColumnName == "TotalTC")
                                                {
                                                    // TotalTC is recomputed on the cumulative balance
                                                    // rather than taken from the query.
                                                    newRow[col.ColumnName] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                }
                                                if (col.ColumnName == "FechaTCSig")
                                                {
                                                    fechatc = Convert.ToDateTime(row2["FechaTCSig"]);
                                                }
                                                // On the last row of a date, the same product is
                                                // split by sign into Utilidad or Perdida and added
                                                // to totalfluc; e.g. totalfluc 600 and a product of
                                                // -200 gives Perdida 200 and totalfluc 400.
                                                if (procesado == totalproc)
                                                {
                                                    if (col.ColumnName == "SumaMD")
                                                    {
                                                        newRow["SumaMD"] = UltimoTotal;
                                                    }
                                                    if (col.ColumnName == "TotalTC")
                                                    {
                                                        if (UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]) >= 0)
                                                        {
                                                            newRow["Utilidad"] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                            totalfluc += UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                        }
                                                        else
                                                        {
                                                            newRow["Perdida"] = -UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                            totalfluc += UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                        }
                                                        // Running annual total written on the closing row,
                                                        // so the last such row of the year holds the final
                                                        // figure.
                                                        newRow["TotalFluctuacionCambiaria"] = totalfluc;
                                                    }
                                                }
                                                // Año and Mes come from the row's own FechaDoc; they
                                                // feed the grid grouping and the month filter.
                                                newRow["Año"] = Convert.ToDateTime(row2["FechaDoc"]).Year;
                                                newRow["Mes"] = Convert.ToDateTime(row2["FechaDoc"]).Month;
                                            }
                                            Datosfinales.Rows.Add(newRow);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The new exception carries only the date and message; the
                                        // outer catch shows it and closes the splash.
                                        throw new Exception(fechaProcesada+": "+ex.Message);
                                    }
                                }
                            }
                        }
                        // Not an else branch: mesesFaltantes is the complement of mesesConMovimientos,
                        // so a month runs at most one of the two branches.
                        if (mesesFaltantes.Contains(mes))
                        {
                           
                            // The table's column is named "Fecha"; the "fecha" lookups resolve to
                            // it because DataTable column names match case-insensitively when only
                            // one column fits.
                            var Grupofecha = diasFaltantes
                            .AsEnumerable()
                            .Where(row =>
                            row.Field<DateTime>("fecha").Month == mes &&
                            row.Field<DateTime>("fecha").Year == Año)
                            .GroupBy(row => row.Field<DateTime>("fecha"))
                            .Select(group => group.First())
                            .CopyToDataTable();
                            string fechaProcesada = "";
                            foreach (var group in Grupofecha.AsEnumerable()
                             .GroupBy(row => Convert.ToDateTime(row["fecha"]).ToString("yyyy-MM")) // Agrupar por mes
                             .OrderBy(group => group.Key))
                            {
                                List<DataRow> rowsInGroup = group.ToList();
                                DateTime firstDate = Convert.ToDateTime(rowsInGroup.First()["fecha"]);
                                DateTime lastDate = Convert.ToDateTime(rowsInGroup.Last()["fecha"]);
                                int totalproc = 0;
                                int procesado = 0;
                                Console.WriteLine($"Procesando el mes: {firstDate:MMMM yyyy} (Primera fecha: {firstDate}, Última fecha: {lastDate})");
                                foreach (DataRow row in rowsInGroup)
                                {
                                    try
                                    {
                                        // The first day of the missing month, as built by
                                        // CrearDataTableMesesFaltantes.
                                        DateTime fechadoc = Convert.ToDateTime(row["fecha"]);
                                        DateTime fechaffin;
                                        // A date stored for the missing month sets the query's end
                                        // date; with none, it is the month's last day: 2024-02-01
                                        // plus one month is 2024-03-01, minus one day is
                                        // 2024-02-29.
                                        string fechavalida = cls.SelectMesFatante(Año, mes);
                                        if (string.IsNullOrEmpty(fechavalida))
                                        {
                                             fechaffin = fechadoc.AddMonths(1).AddDays(-1);
                                        }
                                        else
                                        {
                                            fechaffin = Convert.ToDateTime(fechavalida);
                                        }
                                        fechaProcesada = $"{ Convert.ToDateTime(row["fecha"])}";
                                        DataTable resumen;
                                        // reportesinmov does not use the last flag, so both
                                        // branches make the same query.
                                        if (fechadoc == lastDate)
                                        {
                                            resumen = reportesinmov(fechadoc, Cuenta, cls, true, tc, fechatc, fechaffin);
                                        }
                                        else
                                        {
                                            resumen = reportesinmov(fechadoc, Cuenta, cls, false, tc, fechatc, fechaffin);
                                        }
                                        // Same counting as in the month-with-movements path; each
                                        // missing month has one row, so the closing branch runs on
                                        // the last row of its single result.
                                        foreach (DataRow row2 in resumen.Rows)
                                        {
                                            totalproc++;
                                        }
                                        foreach (DataRow row2 in resumen.Rows)
                                        {
                                            DataRow newRow = Datosfinales.NewRow();
                                            foreach (DataColumn col in resumen.Columns)
                                            {
                                                if (col.ColumnName == "ImporteEnMD")
                                                {
                                                    UltimoTotal += Convert.ToDecimal(row2[col.ColumnName]);
                                                }
                                            }
                                            procesado++;
                                            foreach (DataColumn col in resumen.Columns)
                                            {
                                                if (col.ColumnName == "TCDic" || col.ColumnName == "TpCambio")
                                                {
                                                    newRow[col.ColumnName] = string.IsNullOrEmpty(row2[col.ColumnName].ToString()) ? "0" : row2[col.ColumnName];
                                                }
                                                else
                                                {
                                                    newRow[col.ColumnName] = row2[col.ColumnName];
                                                }
                                                if (col.ColumnName == "TCSig")
                                                {
                                                    tc = row2[col.ColumnName].ToString();
                                                }
                                                // In this path SumaMD is written on every row, not
                                                // only on the closing one.
                                                if (col.ColumnName == "SumaMD")
                                                {
                                                    newRow["SumaMD"] = UltimoTotal;
                                                }
                                                if (col.ColumnName == "TotalTC")
                                                {
                                                    newRow[col.ColumnName] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                }
                                                if (col.ColumnName == "FechaTCSig")
                                                {
                                                    fechatc = Convert.ToDateTime(row2["FechaTCSig"]);
                                                }
                                                // Closing row: Utilidad or Perdida by sign,
                                                // totalfluc updated, and the running total written.
                                                if (procesado == totalproc)
                                                {
                                                    if (col.ColumnName == "TotalTC")
                                                    {
                                                        if (UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]) >= 0)
                                                        {
                                                            newRow["Utilidad"] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                            totalfluc += UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                        }
                                                        else
                                                        {
                                                            newRow["Perdida"] = -UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                            totalfluc += UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                        }
                                                    }
                                                    newRow["TotalFluctuacionCambiaria"] = totalfluc;
                                                }
                                                newRow["Año"] = Convert.ToDateTime(row2["FechaDoc"]).Year;
                                                newRow["Mes"] = Convert.ToDateTime(row2["FechaDoc"]).Month;
                                            }
                                            Datosfinales.Rows.Add(newRow);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(fechaProcesada + ": " + ex.Message);
                                    }
                                }
                            }
                        }
                    }

                    // With a month picked, only that month's rows for the year plus the opening
                    // rows are shown; e.g. Mes 3 and Año 2024 keep Mes 3/Año 2024 and Mes 12/Año
                    // 2023. Datosfinales itself keeps every row.
                    if (!string.IsNullOrEmpty(MesmonthEdit.Text))
                    {
                        var mesesPermitidos = new[] { MesmonthEdit.Month };
                        var añosPermitidos = new[] { Año };
                        var filtroAño = Datosfinales.AsEnumerable()
                        .Where(row => mesesPermitidos.Contains(row.Field<int>("Mes")) && añosPermitidos.Contains(row.Field<int>("Año")));
                        var mesesPermitidos2 = new[] { mesinicial };
                        var añosPermitidos2 = new[] { anioinicial };
                        var filtrapordos = Datosfinales.AsEnumerable()
                        .Where(row => mesesPermitidos2.Contains(row.Field<int>("Mes")) && añosPermitidos2.Contains(row.Field<int>("Año")));

                        // Concat does not remove duplicates; when the chosen month and year equal
                        // mesinicial/anioinicial, matching rows appear twice.
                        var resultadoFinal = filtroAño.Concat(filtrapordos);
                        DataTable filtroAñoDataTable;
                        // CopyToDataTable throws on an empty sequence, so an empty clone keeps the
                        // column schema for the grid.
                        if (resultadoFinal.Any())
                        {
                            filtroAñoDataTable = resultadoFinal.CopyToDataTable();
                        }
                        else
                        {
                            filtroAñoDataTable = Datosfinales.Clone();
                        }

                        gridControl1.DataSource = filtroAñoDataTable;
                        // Clearing the month makes the next run show the whole year unless a month
                        // is picked again.
                        MesmonthEdit.Text = "";
                    }
                    else
                    {
                       gridControl1.DataSource = Datosfinales;
                    }

                    // Columns are rebuilt from the new source because they were cleared at the
                    // start.
                    gridView1.PopulateColumns();
                gridView1.BestFitColumns();
                // Amount columns show currency with no decimals (format "c0").
                string[] valColoring = { "ImporteEnML", "ImporteEnMD", "ImporteMN", "TotalTC", "SumaMD", "Utilidad", "Perdida", "TotalFluctuacionCambiaria" };
                // Footer sums over every row in the grid source, including the opening rows.
                string[] valSum = {"Utilidad", "Perdida","ImporteEnMD" };
                foreach (GridColumn col in gridView1.Columns)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.ReadOnly = true;
                  

                    if (valColoring.Contains(col.FieldName))
                    {
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c0";
                    }
                    if (valSum.Contains(col.FieldName))
                    {
                        col.Summary.Add(DevExpress.Data.SummaryItemType.Sum, col.FieldName, "Total: {0:c}");
                    }
                    // Custom summary text is formatted here with the current totalfluc; the
                    // CustomSummaryCalculate handler does nothing, so this text is what the footer
                    // displays.
                    if (col.FieldName != null &&col.FieldName.Contains("TotalFluctuacionCambiaria"))
                    {
                        col.Summary.Add(DevExpress.Data.SummaryItemType.Custom, col.FieldName,$"Total Anual: {totalfluc:c}");
                    }
                }

                gridView1.OptionsView.ShowFooter = true;
                // Año and Mes always exist because CreateDataTable defines them; grouping by both
                // puts the opening rows under the previous year.
                gridView1.Columns["Año"].GroupIndex = 0;
                gridView1.Columns["Mes"].GroupIndex = 1;
                gridView1.ExpandAllGroups();
                gridView1.BestFitColumns();
                // Auto width is turned off after fitting so columns keep their fitted widths and
                // the horizontal scrollbar appears when needed.
                gridView1.OptionsView.ColumnAutoWidth = false;
                gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
                CloseSplash();
                MessageBox.Show("Proceso Finalizado", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Every failure after the splash is shown ends here, so the splash is closed
                // before the message.
                CloseSplash();
                MessageBox.Show("GenerarbarButtonItem_ItemClick: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Handler wired for the grid's custom summaries; with no code, the
        /// TotalFluctuacionCambiaria footer relies on the fixed text set in Generate.
        /// </summary>
        private void gridView1_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
        }

        /// <summary>
        /// Exports what the grid shows (grouping, filter and formats) through
        /// ExportGridViewToExcel2, only after a report has been bound.
        /// </summary>
        private void ExpportExcelbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // DataSource is null before the first Generate and while a run resets it.
            if (gridControl1.DataSource != null)
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "Archivos Excel (*.xlsx)|*.xlsx";
                    saveFileDialog.Title = "Guardar exportación como";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        ExportGridViewToExcel2(gridView1, saveFileDialog.FileName);
                    }
                }
            }
            else
            {
                MessageBox.Show("No Hay información a exportar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds group-footer summaries that show hidden helper columns under visible ones (e.g. the
        /// maximum SumaMD under ImporteEnMD, the sums of Utilidad and Perdida), then hides those
        /// helpers. It must run after the columns are populated, since a missing column name yields
        /// null and setting Visible on it throws; each call adds another set of summary items.
        /// </summary>
        public void formatdt()
        {

            //Añadir totales a los grupos
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "SumaMD",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0:c0}",
                ShowInGroupColumnFooter = gridView1.Columns["ImporteEnMD"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "TipoCambioTC",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0}",
                ShowInGroupColumnFooter = gridView1.Columns["TpCambio"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "FechaTC",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0:dd/MM/yyyy}",
                ShowInGroupColumnFooter = gridView1.Columns["DocComp"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "TCSig",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0}",
                ShowInGroupColumnFooter = gridView1.Columns["TCDic"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "FechaTCSig",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0:dd/MM/yyyy}",
                ShowInGroupColumnFooter = gridView1.Columns["ImporteMN"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "DevaluacionTC",
                SummaryType = DevExpress.Data.SummaryItemType.Max,
                DisplayFormat = "{0}",
                ShowInGroupColumnFooter = gridView1.Columns["EfectoPorDev"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "Utilidad",
                SummaryType = DevExpress.Data.SummaryItemType.Sum,
                DisplayFormat = "{0:c0}",
                ShowInGroupColumnFooter = gridView1.Columns["Utilidad"]
            });
            gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem()
            {
                FieldName = "Perdida",
                SummaryType = DevExpress.Data.SummaryItemType.Sum,
                DisplayFormat = "{0:c0}",
                ShowInGroupColumnFooter = gridView1.Columns["Perdida"]
            });

            gridView1.Columns["SumaMD"].Visible = false;
            gridView1.Columns["TipoCambioTC"].Visible = false;
            gridView1.Columns["FechaTC"].Visible = false;
            gridView1.Columns["TCSig"].Visible = false;
            gridView1.Columns["FechaTCSig"].Visible = false;
            gridView1.Columns["DevaluacionTC"].Visible = false;



        }

        /// <summary>
        /// Builds one row per missing month dated the first day; e.g. anio 2024 and {2, 5} gives
        /// 2024-02-01 and 2024-05-01. An empty list gives an empty table with the Fecha column.
        /// </summary>
        private DataTable CrearDataTableMesesFaltantes(int anio, List<int> mesesFaltantes)
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Fecha", typeof(DateTime)); // Agregar columna para fechas

            foreach (int mes in mesesFaltantes)
            {
                // Crear una fecha ficticia (por ejemplo, el primer día del mes)
                DateTime fechaFicticia = new DateTime(anio, mes, 1);

                // Agregar la fila
                tabla.Rows.Add(fechaFicticia);
            }

            return tabla;
        }

        //Obtiene la información de FLuccuacion Cambiaria
        DataTable reporte(DateTime fecha2, string libmay, IFluctuacion cls, bool last, string tc, DateTime fechatc)
        {
            try
            {
                // The rate date from the last processed row is sent as the query's date argument,
                // alongside the document date fecha2 and the rate text.
                DateTime fecha = fechatc;
                
                // The closing-balance query is used for the last date of a month; other dates use
                // the regular balance query.
                if (last)
                {
                    return cls.GetDataTableSaldoFinal(libmay, fecha2, fecha, tc);
                }
                return cls.GetDataTableSaldo(libmay, fecha2, fecha, tc);
                
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Queries a month without movements from its first day (fecha2) to fechaffin; the last
        /// flag is accepted but not used.
        /// </summary>
        DataTable reportesinmov(DateTime fecha2, string libmay, IFluctuacion cls, bool last, string tc, DateTime fechatc, DateTime fechaffin)
        {
            try
            {
                DateTime fecha = fechatc;
                return cls.GetDataTableSaldoSinMovimientos(libmay, fecha2, fecha, tc, fechaffin);

            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion --------------------Exportacion de Tabla------------------------------------- 

        /// <summary>
        /// Writes the grid straight to the chosen path in WYSIWYG mode; failures are shown in a
        /// message box instead of propagating.
        /// </summary>
        public static void ExportGridViewToExcel(DevExpress.XtraGrid.Views.Grid.GridView gridView, string filePath)
        {
            try
            {
                if (gridView == null)
                {
                       MessageBox.Show("Informacion Vacia.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                       return;
                }
                gridView.ExportToXlsx(filePath, new DevExpress.XtraPrinting.XlsxExportOptionsEx
                {
                    ExportType = DevExpress.Export.ExportType.WYSIWYG, // Exporta con formato visual
                    ShowGridLines = true // Incluye líneas de cuadrícula
                });

                MessageBox.Show($"Exportación completada.\nArchivo guardado en: {filePath}", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ocurrió un error al exportar:\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Defines the report schema; every column copied by name from the queries must exist here
        /// or the row indexer throws. Decimal columns convert the "0" strings written for blank
        /// rates, the int columns Año and Mes drive grouping and the month filter, and the column
        /// order fixes where each field lands when the table is written to a worksheet.
        /// </summary>
        public DataTable CreateDataTable()
        {
            Datosfinales = new DataTable();
            Datosfinales.Columns.Add("LibrMay", typeof(string));
            Datosfinales.Columns.Add("Asign", typeof(string));
            Datosfinales.Columns.Add("TxtCabDoc", typeof(string));
            Datosfinales.Columns.Add("Referencia", typeof(string));
            Datosfinales.Columns.Add("NoDoc", typeof(string));
            Datosfinales.Columns.Add("Clase", typeof(string));
            Datosfinales.Columns.Add("FechaDoc", typeof(DateTime));
            Datosfinales.Columns.Add("CT", typeof(string));
            Datosfinales.Columns.Add("ImporteEnML", typeof(decimal));
            Datosfinales.Columns.Add("ImporteEnMD", typeof(decimal));
            Datosfinales.Columns.Add("TpCambio", typeof(decimal));
            Datosfinales.Columns.Add("Mon", typeof(string));
            Datosfinales.Columns.Add("DocComp", typeof(string));
            Datosfinales.Columns.Add("CtaCP", typeof(string));
            Datosfinales.Columns.Add("UsuarioFluc", typeof(string));
            Datosfinales.Columns.Add("TCDic", typeof(decimal));
            Datosfinales.Columns.Add("ImporteMN", typeof(decimal));
            Datosfinales.Columns.Add("EfectoPorDev", typeof(decimal));
            Datosfinales.Columns.Add("FechaTC", typeof(DateTime));
            Datosfinales.Columns.Add("TipoCambioTC", typeof(decimal));
            Datosfinales.Columns.Add("TCSig", typeof(decimal));
            Datosfinales.Columns.Add("FechaTCSig", typeof(DateTime));
            Datosfinales.Columns.Add("DevaluacionTC", typeof(decimal));
            Datosfinales.Columns.Add("SumaMD", typeof(decimal));
            Datosfinales.Columns.Add("TotalTC", typeof(decimal));
            Datosfinales.Columns.Add("Utilidad", typeof(decimal));
            Datosfinales.Columns.Add("Perdida", typeof(decimal));
            Datosfinales.Columns.Add("Año", typeof(int));
            Datosfinales.Columns.Add("Mes", typeof(int));
            Datosfinales.Columns.Add("TotalFluctuacionCambiaria", typeof(decimal));
            return Datosfinales;
        }

        #region -------------------- Save Methods -------------------- 
        /// <summary>
        /// Year-2019 variant that fills Datosfinales without binding the grid. The account parsed
        /// from the lookup text is replaced by the literal on the next line, reporte receives an
        /// empty account string, and TotalTC is stored negated.
        /// </summary>
        public void BarridoMeses()
        {
            // Takes the text before the first '-' of the lookup display, the "Cuenta - Nombre"
            // form.
            string Cuenta = CuentacomboBoxEdit.Text.Split('-')
       .First()  // Obtiene el primer elemento después de dividir por '-'
       .Trim();  // Elimina espacios adicionales
            Cuenta = "352898";
            DataTable Saldoinic = null;
            CreateDataTable();
            CLS_Fluctuacion_BAL cls = new CLS_Fluctuacion_BAL();
            gridControl1.DataSource = null;
            gridView1.Columns.Clear();
            // Permitir autogeneración y ajustar columnas automáticamente
            gridView1.OptionsBehavior.AutoPopulateColumns = true;
            gridView1.OptionsView.ColumnAutoWidth = true;
            var Grupo2 = cls.SelectfechaCuentas(Cuenta, 2019);
            List<int> mesesConMovimientos = cls.SelectfechaCuentaMeses(Cuenta, 2019).AsEnumerable()
            .Select(row => Convert.ToInt32(row["mes"])) // Ajusta el nombre de la columna si es diferente
            .Distinct()
            .ToList();
                int[] totalMeses = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

                // 3. Identificar los meses que faltan
                List<int> mesesFaltantes = totalMeses.ToList().Except(mesesConMovimientos).ToList();
                DateTime fechatc = DateTime.Now;
                    // Every balance row triggers a full reload of the opening balance, so several
                    // balance rows append the opening rows several times.
                    foreach (DataRow row1 in Grupo2.AsEnumerable()
                        .Where(row => row.Field<string>("nodoc") == "" || row.Field<string>("nodoc") == null)
                        .CopyToDataTable().Rows)
                {
                        Saldoinic = cls.GetDataTableSaldoInit(Cuenta, 2019);
                        foreach (DataRow row in Saldoinic.Rows)
                        {
                            DataRow newRow = Datosfinales.NewRow();
                            foreach (DataColumn col in Saldoinic.Columns)
                            {
                                newRow[col.ColumnName] = row[col.ColumnName];
                                if (col.ColumnName == "TCSig")
                                {
                                    tc = row[col.ColumnName].ToString();
                                }
                                if (col.ColumnName == "ImporteEnMD")
                                {
                                    sumaimportemd += Convert.ToDecimal(row[col.ColumnName]);
                                }
                                if (col.ColumnName == "FechaDoc")
                                {
                                    DateTime Fecha = Convert.ToDateTime(row[col.ColumnName]);
                                    newRow[col.ColumnName] = new DateTime(Fecha.Year - 1, 12, 31);
                                }
                                if (col.ColumnName == "TxtCabDoc")
                                {
                                    newRow[col.ColumnName] = row[col.ColumnName].ToString() + row["Referencia"].ToString();
                                }
                                if (col.ColumnName == "Referencia")
                                {
                                    newRow[col.ColumnName] = "";
                                }
                                // This variant takes the rate date from FechaTC, not FechaTCSig.
                                if (col.ColumnName == "FechaTC")
                                {
                                    fechatc = Convert.ToDateTime(row["FechaTC"]);
                                }
                            }
                            Datosfinales.Rows.Add(newRow);
                        }

                    }
                    DataTable diasFaltantes = CrearDataTableMesesFaltantes(2019, mesesFaltantes);
                    foreach (int mes in totalMeses)
                    {
                        if (mesesConMovimientos.Contains(mes))
                        {
                            // Dated rows here are not filtered by month, so each month with
                            // movements processes every dated row of the year.
                            DataTable Grupofecha = Grupo2
                            .AsEnumerable()
                            .Where(row => row.Field<string>("nodoc") != "")
                            .GroupBy(row => row.Field<DateTime>("fechadoc"))
                            .Select(group => group.First())
                            .CopyToDataTable();
                            // The balance restarts from the opening sum for each month instead of
                            // carrying over.
                            decimal UltimoTotal = sumaimportemd;
                            string fechaProcesada = "";
                            foreach (DataRow row in Grupofecha.Rows)
                            {

                                try
                                {
                                    fechaProcesada = $"{Convert.ToDateTime(row["fechadoc"])}";
                                    DataTable resumen;
                                    // The closing query is chosen by month 12 rather than by the
                                    // last date of the month.
                                    if (mes == 12)
                                    {
                                        resumen = reporte(Convert.ToDateTime(row["fechadoc"]), "", cls, true, tc, fechatc);
                                    }
                                    else
                                    {
                                        resumen = reporte(Convert.ToDateTime(row["fechadoc"]), "", cls, false, tc, fechatc);
                                    }


                                    foreach (DataRow row2 in resumen.Rows)
                                    {
                                        DataRow newRow = Datosfinales.NewRow();
                                        // Columns are taken from Saldoinic, so this path needs the
                                        // opening balance to have loaded; only columns present
                                        // there are copied from the query rows.
                                        foreach (DataColumn col in Saldoinic.Columns)
                                        {
                                            if (col.ColumnName == "ImporteEnMD")
                                            {
                                                UltimoTotal += Convert.ToDecimal(row2[col.ColumnName]);
                                            }
                                        }

                                        foreach (DataColumn col in Saldoinic.Columns)
                                        {
                                            if (col.ColumnName == "TCDic" || col.ColumnName == "TpCambio")
                                            {
                                                if (string.IsNullOrEmpty(row2[col.ColumnName].ToString()))
                                                {
                                                    newRow[col.ColumnName] = "0";
                                                }
                                                else
                                                {

                                                    newRow[col.ColumnName] = row2[col.ColumnName];
                                                }
                                            }
                                            else
                                            {
                                                newRow[col.ColumnName] = row2[col.ColumnName];
                                            }
                                            if (col.ColumnName == "TCSig")
                                            {
                                                tc = row2[col.ColumnName].ToString();
                                            }
                                            if (col.ColumnName == "SumaMD")
                                            {
                                                newRow["SumaMD"] = UltimoTotal;
                                            }
                                            if (col.ColumnName == "TotalTC")
                                            {
                                                // TotalTC is stored with the opposite sign to
                                                // Generate's calculation.
                                                newRow[col.ColumnName] = -UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                            }
                                            if (col.ColumnName == "FechaTC")
                                            {
                                                fechatc = Convert.ToDateTime(row2["FechaTC"]);
                                            }
                                        }
                                        Datosfinales.Rows.Add(newRow);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    throw new Exception(fechaProcesada + ": " + ex.Message);
                                }
                            }
                        }
                        else if (mesesFaltantes.Contains(mes))
                        {
                            // Each missing month processes every row of diasFaltantes, and the
                            // query end date equals the rate date.
                            DataTable Grupofecha = diasFaltantes;
                            decimal UltimoTotal = sumaimportemd;
                            string fechaProcesada = "";
                            foreach (DataRow row in Grupofecha.Rows)
                            {
                                try
                                {
                                    fechaProcesada = $"{Convert.ToDateTime(row["fecha"])}";
                                    DataTable resumen;
                                    if (mes == 12)
                                    {
                                        resumen = reportesinmov(Convert.ToDateTime(row["fecha"]), "", cls, true, tc, fechatc, fechatc);
                                    }
                                    else
                                    {
                                        resumen = reportesinmov(Convert.ToDateTime(row["fecha"]), "", cls, false, tc, fechatc, fechatc);
                                    }


                                    foreach (DataRow row2 in resumen.Rows)
                                    {
                                        DataRow newRow = Datosfinales.NewRow();
                                        foreach (DataColumn col in Saldoinic.Columns)
                                        {
                                            if (col.ColumnName == "ImporteEnMD")
                                            {
                                                UltimoTotal += Convert.ToDecimal(row2[col.ColumnName]);
                                            }
                                        }

                                        foreach (DataColumn col in Saldoinic.Columns)
                                        {
                                            if (col.ColumnName == "TCDic" || col.ColumnName == "TpCambio")
                                            {
                                                if (string.IsNullOrEmpty(row2[col.ColumnName].ToString()))
                                                {
                                                    newRow[col.ColumnName] = "0";
                                                }
                                                else
                                                {

                                                    newRow[col.ColumnName] = row2[col.ColumnName];
                                                }
                                            }
                                            else
                                            {
                                                newRow[col.ColumnName] = row2[col.ColumnName];
                                            }
                                            if (col.ColumnName == "TCSig")
                                            {
                                                tc = row2[col.ColumnName].ToString();
                                            }
                                            if (col.ColumnName == "SumaMD")
                                            {
                                                newRow["SumaMD"] = UltimoTotal;
                                            }
                                            if (col.ColumnName == "TotalTC")
                                            {
                                                newRow[col.ColumnName] = -UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                            }

                                        }
                                        Datosfinales.Rows.Add(newRow);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(fechaProcesada + ": " + ex.Message);

                                }

                            }
                        }
                }
        }

        /// <summary>
        /// Year-2019 variant that loads the opening balance and all dated rows, grouped by calendar
        /// month, with no handling for months without movements, then binds the grid grouped by
        /// FechaDoc. It uses the same account literal as BarridoMeses and passes an empty account
        /// string to reporte.
        /// </summary>
        private void bien()
        {
            string Cuenta = CuentacomboBoxEdit.Text.Split('-')
       .First()  // Obtiene el primer elemento después de dividir por '-'
       .Trim();  // Elimina espacios adicionales
            Cuenta = "352898";
            DataTable Saldoinic;
             CreateDataTable();
            CLS_Fluctuacion_BAL cls = new CLS_Fluctuacion_BAL();
            gridControl1.DataSource = null;
            gridView1.Columns.Clear();
            // Permitir autogeneración y ajustar columnas automáticamente
            gridView1.OptionsBehavior.AutoPopulateColumns = true;
            gridView1.OptionsView.ColumnAutoWidth = true;
            DateTime fechatc = DateTime.Now;
           
                var Grupo2 = cls.SelectfechaCuentas(Cuenta, 2019);
                foreach (DataRow row1 in Grupo2.AsEnumerable()
                    .Where(row => row.Field<string>("nodoc") == "" || row.Field<string>("nodoc") == null)
                    .CopyToDataTable().Rows)
                {
                    Saldoinic = cls.GetDataTableSaldoInit(Cuenta, 2019);
                    foreach (DataRow row in Saldoinic.Rows)
                    {
                        DataRow newRow = Datosfinales.NewRow();
                        foreach (DataColumn col in Saldoinic.Columns)
                        {
                            newRow[col.ColumnName] = row[col.ColumnName];
                            if (col.ColumnName == "TCSig")
                            {
                                tc = row[col.ColumnName].ToString();
                            }
                            if (col.ColumnName == "ImporteEnMD")
                            {
                                sumaimportemd += Convert.ToDecimal(row[col.ColumnName]);
                            }
                            if (col.ColumnName == "FechaDoc")
                            {
                                DateTime Fecha = Convert.ToDateTime(row[col.ColumnName]);
                                newRow[col.ColumnName] = new DateTime(Fecha.Year - 1, 12, 31);
                            }
                            if (col.ColumnName == "TxtCabDoc")
                            {
                                newRow[col.ColumnName] = row[col.ColumnName].ToString() + row["Referencia"].ToString();
                            }
                            if (col.ColumnName == "Referencia")
                            {
                                newRow[col.ColumnName] = "";
                            }
                            if (col.ColumnName == "FechaTCSig")
                            {
                                fechatc = Convert.ToDateTime(row["FechaTCSig"]);
                            }
                            if (col.ColumnName == "TotalTC")
                            {
                                if (Convert.ToDecimal(row["TotalTC"]) >= 0)
                                {
                                    newRow["Utilidad"] = Convert.ToDecimal(row["TotalTC"]);
                                }
                                else
                                {
                                    newRow["Perdida"] = -Convert.ToDecimal(row["TotalTC"]);
                                }
                            }
                        }
                        Datosfinales.Rows.Add(newRow);
                    }
                }
                    // All dated rows of the year, one per distinct fechadoc; the grouping below
                    // splits them by month.
                    var Grupofecha = Grupo2
                    .AsEnumerable()
                    .Where(row => row.Field<string>("nodoc") != "")
                    .GroupBy(row => row.Field<DateTime>("fechadoc"))
                    .Select(group => group.First())
                    .CopyToDataTable();
                    // Unlike BarridoMeses, the balance carries across months here.
                    decimal UltimoTotal = sumaimportemd;
                    string fechaProcesada = "";
                    foreach (var group in Grupofecha.AsEnumerable()
                .GroupBy(row => Convert.ToDateTime(row["fechadoc"]).ToString("yyyy-MM")) // Agrupar por mes
                .OrderBy(group => group.Key))
                    {
                        List<DataRow> rowsInGroup = group.ToList();
                        DateTime firstDate = Convert.ToDateTime(rowsInGroup.First()["fechadoc"]);
                        DateTime lastDate = Convert.ToDateTime(rowsInGroup.Last()["fechadoc"]);

                        int totalproc = 0;
                        int procesado = 0;

                        Console.WriteLine($"Procesando el mes: {firstDate:MMMM yyyy} (Primera fecha: {firstDate}, Última fecha: {lastDate})");
                        foreach (DataRow row in rowsInGroup)
                        {
                            try
                            {
                                DateTime fechadoc = Convert.ToDateTime(row["fechadoc"]);
                                fechaProcesada = $"{Convert.ToDateTime(row["fechadoc"])}";
                                DataTable resumen;
                                if (fechadoc == lastDate)
                                {
                                    resumen = reporte(Convert.ToDateTime(row["fechadoc"]), "", cls, true, tc, fechatc);
                                }
                                else
                                {
                                    resumen = reporte(Convert.ToDateTime(row["fechadoc"]), "", cls, false, tc, fechatc);
                                }
                                foreach (DataRow row2 in resumen.Rows)
                                {
                                    totalproc++;
                                }
                                foreach (DataRow row2 in resumen.Rows)
                                {
                                    DataRow newRow = Datosfinales.NewRow();
                                    foreach (DataColumn col in resumen.Columns)
                                    {
                                        if (col.ColumnName == "ImporteEnMD")
                                        {
                                            UltimoTotal += Convert.ToDecimal(row2[col.ColumnName]);
                                        }
                                    }
                                    procesado++;
                                    foreach (DataColumn col in resumen.Columns)
                                    {
                                        if (col.ColumnName == "TCDic" || col.ColumnName == "TpCambio")
                                        {
                                            newRow[col.ColumnName] = string.IsNullOrEmpty(row2[col.ColumnName].ToString()) ? "0" : row2[col.ColumnName];
                                        }
                                        else
                                        {
                                            newRow[col.ColumnName] = row2[col.ColumnName];
                                        }
                                        if (col.ColumnName == "TCSig")
                                        {
                                            tc = row2[col.ColumnName].ToString();
                                        }
                                        if (col.ColumnName == "SumaMD")
                                        {
                                            newRow["SumaMD"] = UltimoTotal;
                                        }
                                        if (col.ColumnName == "TotalTC")
                                        {
                                            newRow[col.ColumnName] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                        }
                                        if (col.ColumnName == "FechaTCSig")
                                        {
                                            fechatc = Convert.ToDateTime(row2["FechaTCSig"]);
                                        }

                                        // Same counting as in Generate: the closing split into
                                        // Utilidad or Perdida happens on the last row of each
                                        // date's result, without updating totalfluc.
                                        if (procesado == totalproc)
                                        {
                                            if (col.ColumnName == "TotalTC")
                                            {
                                                if (UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]) >= 0)
                                                {
                                                    newRow["Utilidad"] = UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                }
                                                else
                                                {
                                                    newRow["Perdida"] = -UltimoTotal * Convert.ToDecimal(row2["DevaluacionTC"]);
                                                }

                                            }

                                        }

                                    }
                                    Datosfinales.Rows.Add(newRow);
                                }

                            }
                            catch (Exception ex)
                            {
                                throw new Exception(fechaProcesada + ": " + ex.Message);
                            }
                        }
                    }
                gridControl1.DataSource = Datosfinales;
                gridView1.PopulateColumns();
                    gridView1.BestFitColumns();
                    string[] valColoring = { "ImporteEnML", "ImporteEnMD", "ImporteMN", "TotalTC", "SumaMD", "Utilidad", "Perdida" };
                    foreach (GridColumn col in gridView1.Columns)
                    {
                        col.OptionsColumn.AllowEdit = false;
                        col.OptionsColumn.ReadOnly = true;
                        if (valColoring.Contains(col.FieldName))
                        {
                            col.DisplayFormat.FormatType = FormatType.Numeric;
                            col.DisplayFormat.FormatString = "c0";
                        }
                    }

                    gridView1.OptionsView.ShowFooter = true;
                    // Grouping by FechaDoc shows one group per document date, the opening rows
                    // first under their December 31 date.
                    gridView1.Columns["FechaDoc"].GroupIndex = 0;
                    gridView1.ExpandAllGroups();
        }

        /// <summary>
        /// Exportar datos de un data grid con formato
        /// </summary>
        public void ExportGridViewToExcel2(DevExpress.XtraGrid.Views.Grid.GridView gridView, string filePath)
        {
            try
            {
                if (gridView == null)
                {
                    MessageBox.Show("El GridView está vacío o no es válido.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A fixed file name in the temp folder; a concurrent export from another instance
                // would use the same path.
                string tempFilePath = Path.Combine(Path.GetTempPath(), "tempExport.xlsx");
                // The DevExpress export keeps the grid's visual layout and merges equal cells; the
                // file is then reopened and re-saved with ClosedXML at the chosen path.
                gridView.ExportToXlsx(tempFilePath, new DevExpress.XtraPrinting.XlsxExportOptionsEx
                {
                    ExportType = DevExpress.Export.ExportType.WYSIWYG, // Exporta con formato visual
                    AllowCellMerge = DevExpress.Utils.DefaultBoolean.True,


                    ShowGridLines = true // Incluye líneas de cuadrícula
                });
                MessageToSplash("Ordenando información", "Exportación");
                using (var workbook = new ClosedXML.Excel.XLWorkbook(tempFilePath))
                {
                    // Re-saving through ClosedXML writes the final file; the temporary one is
                    // deleted only when this succeeds.
                    workbook.SaveAs(filePath);
                }

                // Borrar el archivo temporal
                File.Delete(tempFilePath);
                CloseSplash();
                MessageBox.Show($"Exportación completada.\nArchivo guardado en: {filePath}", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ocurrió un error al exportar:\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes Datosfinales to a new workbook in FilePath, named OptionName plus a timestamp;
        /// nothing is written when the table is null or empty, and exceptions propagate to the
        /// caller.
        /// </summary>
        public void createToExcel(string FilePath, string OptionName)
        {
            try
            {

                if (Datosfinales != null && Datosfinales.Rows.Count > 0)
                {
                    using (var workbook = new ClosedXML.Excel.XLWorkbook())
                    {
                        var worksheet = workbook.Worksheets.Add(Datosfinales, OptionName);

                        // hh is the 12-hour clock, so 15:04:05 produces 030405 and files from the
                        // same morning and afternoon times share a name pattern.
                        string nombreArchivo = Path.Combine(FilePath, $"{OptionName}_{DateTime.Now:yyyyMMdd}_{DateTime.Now:hhmmss}.xlsx");
                        ClosedXML.Excel.XLDataType tipoorigenfecha = ClosedXML.Excel.XLDataType.DateTime;
                        ClosedXML.Excel.XLDataType tipoorigennum = ClosedXML.Excel.XLDataType.Number;
                        // The header occupies row 1, so 10 data rows span rows 2 to 11, e.g.
                        // G2:G11.
                        int rowCount = Datosfinales.Rows.Count + 1;
                        string formatoFecha = "yyyy-MM-dd";
                        //Reasignacion de Columnas de Fecha
                        worksheet.Range($"G2:G{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"G2:G{rowCount}").Style.DateFormat.Format = formatoFecha;
                        //ASIGNACION DE FECHA DEV
                        worksheet.Range($"X2:X{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"X2:X{rowCount}").Style.DateFormat.Format = formatoFecha;
                        //ASIGNACION DE FECHA TC
                        worksheet.Range($"Y2:Y{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"Y2:Y{rowCount}").Style.DateFormat.Format = formatoFecha;
                        //Reasignacion de Columnas de Fecha para Año y Mes
                        worksheet.Range($"AH2:AH{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"AH2:AH{rowCount}").Style.DateFormat.Format = formatoFecha;
                        worksheet.Range($"AK2:AK{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"AK2:AK{rowCount}").Style.DateFormat.Format = formatoFecha;
                        worksheet.Range($"AL2:AL{rowCount}").DataType = tipoorigenfecha;
                        worksheet.Range($"AL2:AL{rowCount}").Style.DateFormat.Format = formatoFecha;
                        string currencyFormat2 = "###,###,##0.0#";
                        worksheet.Cell("L2").DataType = tipoorigennum;
                        worksheet.Cell("L2").Style.NumberFormat.Format = currencyFormat2;
                        worksheet.Cell("AP2").DataType = tipoorigennum;
                        worksheet.Cell("AP2").Style.NumberFormat.Format = currencyFormat2;
                        worksheet.Cell("AQ2").DataType = tipoorigennum;
                        worksheet.Cell("AQ2").Style.NumberFormat.Format = currencyFormat2;
                        string currencyFormat = "$ ###,###,##0.0#";
                        worksheet.Range($"M2:M{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"M2:M{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        worksheet.Range($"Z2:Z{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"Z2:Z{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        worksheet.Range($"AA2:AA{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"AA2:AA{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        worksheet.Range($"AB2:AB{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"AB2:AB{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        worksheet.Range($"AN2:AN{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"AN2:AN{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        worksheet.Range($"AO2:AO{rowCount}").DataType = tipoorigennum;
                        worksheet.Range($"AO2:AO{rowCount}").Style.NumberFormat.Format = currencyFormat;
                        //Fuente de encabezados en negro
                        worksheet.Range("A1:BE1").Style.Font.FontColor = ClosedXML.Excel.XLColor.FromHtml("#FF010101");

                        worksheet.Range("A1:BE1").Worksheet.Columns("A:BE").AdjustToContents();
                        workbook.SaveAs(nombreArchivo);
                        workbook.Dispose();


                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region -------------------- SplashScreenUtils Methods -------------------- SplashScreen
        /// <summary>
        /// Reuses one wait form: creates the manager if needed, shows it if hidden, then updates
        /// its caption and description, so repeated calls during a run only change the text.
        /// </summary>
        private void MessageToSplash(string _caption, string _description)
        {
            if (splash == null)
            {
                splash = new SplashScreenManager(this, typeof(WaitForm1), false, false);
            }
            if (!splash.IsSplashFormVisible)
            {
                splash.ShowWaitForm();
            }
            splash.SetWaitFormCaption(_caption);
            splash.SetWaitFormDescription(_description);
        }

        /// <summary>
        /// Closes the wait form if visible and disposes the manager; resetting to null lets the
        /// next MessageToSplash create a new one, and calling it twice is harmless.
        /// </summary>
        private void CloseSplash()
        {
            if (splash != null)
            {
                if (splash.IsSplashFormVisible)
                {
                    splash.CloseWaitForm();
                }
                splash.Dispose();
                splash = null;
            }
        }
        #endregion

        #region -------------------- Connection & Load -------------------- 
        /// <summary>
        /// Returns "CuentaContable - NombreCuenta" strings for accounts with a non-blank name.
        /// Errors while reading rows are only written to the console, returning whatever was
        /// collected so far; a failing query propagates to the caller.
        /// </summary>
        public List<string> GetCuentas()
        {
            var resultados = new List<string>();
            // Consulta con SqlHelper para obtener los datos en una tabla
            DataTable resultado = SqlHelper.ExecuteDatatable(@"
            SELECT DISTINCT CuentaContable, NombreCuenta
            FROM CuentasContablesQuavaria WITH (NOLOCK) where NombreCuenta IS NOT NULL AND NombreCuenta <> ''", CONFIG.SystemConnectionString, 999);
            // Iterar a través de la tabla y formatear el texto
            try
            {
                foreach (DataRow row in resultado.Rows)
                {
                    string item = row["CuentaContable"].ToString() + " - " + row["NombreCuenta"].ToString();
                    resultados.Add(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }

            return resultados;
        }

        /// <summary>
        /// Fills the lookup on the first click only. The bound data must have Cuenta,
        /// CuentaDescripcion and Origen columns: Cuenta is the value Generate queries with, and the
        /// hidden Origen is read from the selected row to choose the data source.
        /// </summary>
        private void CuentacomboBoxEdit_Click(object sender, EventArgs e)
        {
            if (!serieschargue)
            {
                SplashScreenManager.ShowDefaultWaitForm();
                this.Cursor = Cursors.WaitCursor;
                var dataCuenta = cls.GetCuentas();
                CuentacomboBoxEdit.Properties.DataSource = dataCuenta;
                CuentacomboBoxEdit.Properties.DisplayMember = "CuentaDescripcion";
                CuentacomboBoxEdit.Properties.ValueMember = "Cuenta";
                CuentacomboBoxEdit.Properties.PopulateColumns();
                CuentacomboBoxEdit.Properties.Columns["CuentaDescripcion"].Visible = false;
                CuentacomboBoxEdit.Properties.Columns["Origen"].Visible = false;
                // Resets the value after binding, so the popup opens with no account chosen.
                CuentacomboBoxEdit.EditValue = 0;
                serieschargue = true;
                this.Cursor = Cursors.Default;
                SplashScreenManager.CloseDefaultWaitForm();
                // Opens the list right away so the click that triggered loading also shows the
                // choices.
                CuentacomboBoxEdit.ShowPopup();
            }
        }

        /// <summary>
        /// Case-insensitive mapping of the Origen text, e.g. "Clientes" gives Origen.Clientes; any
        /// other text gives Origen.Undefined.
        /// </summary>
        public Origen GetOrigin(string origen)
        {
            Origen Origenfluctuacion = Origen.Undefined;
            switch (origen.ToUpper())
            {
                case "CUENTAMAYOR":
                    Origenfluctuacion = Origen.CuentasMayor;
                    break;
                case "PROVEEDORES":
                    Origenfluctuacion = Origen.Proveedores;
                    break;
                case "CLIENTES":
                    Origenfluctuacion = Origen.Clientes;
                    break;
            }

            return Origenfluctuacion;
        }


        /// <summary>
        /// Each origin has its own business class sharing the IFluctuacion interface, all given the
        /// same connection string; Undefined throws, which Generate reports as an error.
        /// </summary>
        private IFluctuacion GetFluctuacion(Origen Origen, string connectionString)
        {
            switch (Origen)
            {
                case Origen.CuentasMayor:
                    return new CLS_Fluctuacion_BAL { ConnectionString = connectionString };
                case Origen.Proveedores:
                    return new CLS_FluctuacionProveedores_BAL { ConnectionString = connectionString };
                case Origen.Clientes:
                    return new CLS_FluctuacionClientes_BAL { ConnectionString = connectionString };
                default:
                    throw new Exception("No se encontró el origen de la cuenta");
            }
        }


        #endregion

        /// <summary>
        /// Colors cells by value: positive Utilidad green, positive Perdida orange, negative
        /// TotalFluctuacionCambiaria light red, every other column light green. Blank cells (DBNull
        /// prints as "") count as zero, so they stay uncolored in the first two columns.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var columna =
             gridView1.GetRowCellValue(e.RowHandle, e.Column);
            // Returns before styling when the cell value is null, leaving the default appearance.
            if (columna == null)
                return;

            switch (e.Column.FieldName)
            {
                case "Utilidad":
                        columna = Convert.ToString(columna) == "" ? 0 : columna;
                    if (Convert.ToDecimal(columna) > 0)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.FromArgb(165, 238, 160); // Verde
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                    }
                    break;
                case "Perdida":
                    columna = Convert.ToString(columna) == "" ? 0 : columna;
                    if (Convert.ToDecimal(columna) > 0)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 148, 56);
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                    }
                    break;
                case "TotalFluctuacionCambiaria":
                    if (Convert.ToString(columna) == "")
                        break;
                    if (Convert.ToDecimal(columna) < 0)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 150, 136); // Rojo claro
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                    }
                    break;
                default:
                    // Fondo para filas normales
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 249, 229); // Verde claro
                    e.Appearance.ForeColor = System.Drawing.Color.Black;
                    break;
            }
        }

        /// <summary>
        /// Shows Mes as a Spanish month name (3 becomes "Marzo") and labels the Año value one below
        /// the last generated year as the opening balance, e.g. anio 2024 shows 2023 as "Saldo
        /// Inicial"; both also apply to group rows, and out-of-range numbers keep their text.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "Mes")
            {
                // Verificar si el valor actual es un número válido (entre 1 y 12)
                if (int.TryParse(e.Value?.ToString(), out int numeroMes))
                {
                    string[] nombresDeMeses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
                    if (numeroMes >= 1 && numeroMes <= 12)
                    {
                        e.DisplayText = nombresDeMeses[numeroMes - 1]; // Ajustar índice (0-basado)
                    }
                }
            }
            if(e.Column.FieldName =="Año")
            {
                if (Convert.ToInt32(e.Value) == anio - 1)
                {
                    {
                        e.DisplayText = "Saldo Inicial";
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of the ribbon buttons (ids 10 and 11), the layout with the account
        /// lookup, year editor, month editor and grid, and the grid and form event wiring. The
        /// layout item named Cuenta holds the year editor with caption "Año"; layoutControlItem2
        /// holds the account lookup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(xGRC350011));
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            GenerarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ExpportExcelbarButtonItem= new DevExpress.XtraBars.BarButtonItem();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            MesmonthEdit = new DevExpress.XtraScheduler.UI.MonthEdit();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            AñodateEdit = new DevExpress.XtraEditors.DateEdit();
            CuentacomboBoxEdit = new DevExpress.XtraEditors.LookUpEdit();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            Cuenta = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)RibbonControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ClientPanel).BeginInit();
            ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GeneralSmallImageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MesmonthEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)AñodateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)AñodateEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CuentacomboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Cuenta).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // RibbonControl.ApplicationButtonImageOptions
            // 
            RibbonControl.ApplicationButtonImageOptions.Image =
                ((System.Drawing.Image)resources.GetObject(
                    "RibbonControl.ApplicationButtonImageOptions.Image"));
            // 
            // RibbonControl.ExpandCollapseItem
            // 
            RibbonControl.ExpandCollapseItem.Id = 0;
            RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[]
            {
                GenerarbarButtonItem, ExpportExcelbarButtonItem
            });
            RibbonControl.MaxItemId = 12;
            RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[]
            {
                ribbonPage1
            });
            RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            RibbonControl.SearchEditItem.EditWidth = 150;
            RibbonControl.SearchEditItem.Id = -5000;
            RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning =
                DevExpress.Utils.DefaultBoolean.True;
            RibbonControl.Size = new Size(800, 130);
            RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            ClientPanel.Controls.Add(layoutControl1);
            ClientPanel.Location = new Point(0, 130);
            ClientPanel.Size = new Size(800, 289);
            // 
            // GeneralSmallImageCollection.ImageStream
            // 
            GeneralSmallImageCollection.ImageStream =
                ((DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(
                    "GeneralSmallImageCollection.ImageStream"));
            GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
            {
                ribbonPageGroup1
            });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "General";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.ItemLinks.Add(GenerarbarButtonItem);
            ribbonPageGroup1.ItemLinks.Add(ExpportExcelbarButtonItem);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "Opciones";
            // 
            // GenerarbarButtonItem
            // 
            GenerarbarButtonItem.Caption = "Generar Reporte";
            GenerarbarButtonItem.Id = 10;
            GenerarbarButtonItem.ImageOptions.SvgImage =
                ((DevExpress.Utils.Svg.SvgImage)resources.GetObject(
                    "GenerarbarButtonItem.ImageOptions.SvgImage"));
            GenerarbarButtonItem.Name = "GenerarbarButtonItem";
            GenerarbarButtonItem.ItemClick +=
                GenerarbarButtonItem_ItemClick;

            // 
            // ExpportExcelbarButtonItem
            // 
            ExpportExcelbarButtonItem.Caption = "Exportar a Excel";
            ExpportExcelbarButtonItem.Id = 11;
            ExpportExcelbarButtonItem.ImageOptions.SvgImage =
                ((DevExpress.Utils.Svg.SvgImage)resources.GetObject(
                    "ExpportExcelbarButtonItem.ImageOptions.SvgImage"));
            ExpportExcelbarButtonItem.Name = "ExpportExcelbarButtonItem";
            ExpportExcelbarButtonItem.ItemClick +=
                ExpportExcelbarButtonItem_ItemClick;

            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(MesmonthEdit);
            layoutControl1.Controls.Add(gridControl1);
            layoutControl1.Controls.Add(AñodateEdit);
            layoutControl1.Controls.Add(CuentacomboBoxEdit);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(800, 289);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // MesmonthEdit
            // 
            MesmonthEdit.Location = new Point(589, 12);
            MesmonthEdit.MenuManager = RibbonControl;
            MesmonthEdit.Name = "MesmonthEdit";
            MesmonthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines
                    .Combo)
            });
            MesmonthEdit.Size = new Size(199, 20);
            MesmonthEdit.StyleController = layoutControl1;
            MesmonthEdit.TabIndex = 7;
            // 
            // gridControl1
            // 
            gridControl1.Location = new Point(12, 36);
            gridControl1.MainView = gridView1;
            gridControl1.MenuManager = RibbonControl;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(776, 231);
            gridControl1.TabIndex = 6;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
            {
                gridView1
            });
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            gridView1.RowCellStyle +=
                gridView1_RowCellStyle;
            gridView1.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(gridView1_CustomSummaryCalculate);
            gridView1.CustomColumnDisplayText +=
                gridView1_CustomColumnDisplayText;
            // 
            // AñodateEdit
            // 
            AñodateEdit.EditValue = null;
            AñodateEdit.Location = new Point(345, 12);
            AñodateEdit.MenuManager = RibbonControl;
            AñodateEdit.Name = "AñodateEdit";
            AñodateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines
                    .Combo)
            });
            AñodateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines
                        .Combo)
                });
            AñodateEdit.Size = new Size(202, 20);
            AñodateEdit.StyleController = layoutControl1;
            AñodateEdit.TabIndex = 4;
            // 
            // CuentacomboBoxEdit
            // 
            CuentacomboBoxEdit.Location = new Point(50, 12);
            CuentacomboBoxEdit.MenuManager = RibbonControl;
            CuentacomboBoxEdit.Name = "CuentacomboBoxEdit";
            CuentacomboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines
                    .Combo)
            });
            CuentacomboBoxEdit.Properties.NullText = "";
            CuentacomboBoxEdit.Properties.PopupSizeable = false;
            CuentacomboBoxEdit.Size = new Size(253, 20);
            CuentacomboBoxEdit.StyleController = layoutControl1;
            CuentacomboBoxEdit.TabIndex = 5;
            CuentacomboBoxEdit.Click += CuentacomboBoxEdit_Click;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                Cuenta, layoutControlItem3, layoutControlItem2, emptySpaceItem1, layoutControlItem1
            });
            Root.Name = "Root";
            Root.Size = new Size(800, 289);
            Root.TextVisible = false;
            // 
            // Cuenta
            // 
            Cuenta.Control = AñodateEdit;
            Cuenta.Location = new Point(295, 0);
            Cuenta.Name = "Cuenta";
            Cuenta.Size = new Size(244, 24);
            Cuenta.Text = "Año";
            Cuenta.TextSize = new Size(35, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = gridControl1;
            layoutControlItem3.Location = new Point(0, 24);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(780, 235);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = CuentacomboBoxEdit;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(295, 24);
            layoutControlItem2.Text = "Cuenta";
            layoutControlItem2.TextSize = new Size(35, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 259);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(780, 10);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = MesmonthEdit;
            layoutControlItem1.Location = new Point(539, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(241, 24);
            layoutControlItem1.Text = "Mes";
            layoutControlItem1.TextSize = new Size(35, 13);
            // 
            // xGRC350011
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            IconOptions.Icon = ((System.Drawing.Icon)resources.GetObject("xGRC350011.IconOptions.Icon"));
            Name = "xGRC350011";
            Text = "Fluctuación Cambiaria";
            Load += xGRC350011_Load;
            ((System.ComponentModel.ISupportInitialize)RibbonControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)ClientPanel).EndInit();
            ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GeneralSmallImageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)MesmonthEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)AñodateEdit.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)AñodateEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CuentacomboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)Cuenta).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem GenerarbarButtonItem;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Year picker; only its Year is read, stored in anio and used for every query of a run.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit AñodateEdit;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem Cuenta;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarButtonItem ExpportExcelbarButtonItem;
        /// <summary>
        /// Optional month filter applied after the full year is built, cleared at the end of each
        /// run.
        /// </summary>
        private MonthEdit MesmonthEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Account lookup whose selected row supplies both the account value and its Origen.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit CuentacomboBoxEdit;
    }
}
