/*
 * Converts a bank-statement workbook into one common movement layout and writes the result as an
 * .xls workbook. Clicking Procesar reloads the exchange-rate table from TipoDeCambio.xlsx in the
 * process's current directory, reads every worksheet of the chosen file into a DataSet with
 * GetExcelData, and hands it to ValidCampos. ValidCampos sends each sheet to the Clean method for
 * its bank. That method checks the bank name and the dollars flag in the sheet's first row, finds
 * the row that names every required column, copies the rows below it into a fixed-shape table, and
 * passes that table to SetFormato. SetFormato maps it to the shared columns and looks up rates in
 * dtTipoCambio, so the rate table must be loaded first; the Load and Procesar handlers both load
 * it. Save2ExcelFile writes one sheet per result table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.Controls;
using System.IO;
using Ionic.Zip;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using ClosedXML.Excel;
using SpreadsheetGear;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias
{
    public partial class xANP100010 : eBookGeneralRibbonForm
    {
        #region "Constructors"
        public xANP100010()
        {
            InitializeComponent();
        }
        #endregion

        #region "Variables"
        LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundCallBack Callback;
        LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash LoadingSplash;
        CLS_ComplementosPagosSATBAL ComplementoProductoBAL;
        string FileName="";
        string strDirectorioDeSalida = "";
        /// <summary>
        /// Exchange-rate table: the first sheet of TipoDeCambio.xlsx, all values as text.
        /// SetFormato matches dates against its FECHA column and reads the rate from its second
        /// column. It is replaced on every load and every Procesar click, so edits to the file take
        /// effect on the next run.
        /// </summary>
        DataTable dtTipoCambio;
        #endregion
        #region "Methods"
        /// <summary>
        /// Builds a new DataSet with one formatted table per accepted input sheet, then saves it to
        /// the output folder. Any exception from a Clean method, such as a bank mismatch on one
        /// sheet, lands in the outer catch and only shows a message. In that case no file is
        /// written, even if earlier sheets were fine.
        /// </summary>
        private void ValidCampos(string Banco, DataSet dsComprobantes)
        {
            try
            {
                DataSet dsComprobantes2= new DataSet();
                // The chosen bank decides which Clean method every sheet goes through, and that
                // method rejects sheets whose own bank name differs. Text outside the four cases
                // matches nothing, so the DataSet stays empty and the save step still runs.
                switch (Banco.ToUpper().Trim())
                {
                    case "BANAMEX":
                        foreach (DataTable row in dsComprobantes.Tables)
                        {
                            CleanBanamex(ref dsComprobantes2, row);
                        }
                        break;
                    case "BBVA BANCOMER":
                        foreach (DataTable row in dsComprobantes.Tables)
                        {
                            CleanBBVABancomer(ref dsComprobantes2, row);
                        }
                        break;
                    case "HSBC":
                        foreach (DataTable row in dsComprobantes.Tables)
                        {
                            CleanHSBC(ref dsComprobantes2, row);
                        }
                        break;
                    case "MULTIBANCO":
                        // Under MULTIBANCO each sheet picks its own bank, so one workbook can mix
                        // Banamex, BBVA and HSBC sheets.
                        foreach (DataTable row in dsComprobantes.Tables)
                        {
                            int columns = 0;
                            string banco = "";
                            bool validbanco = false;
                            int saltoBanco = 0;
                            // Stops at the third column name, which comes from the third cell of
                            // the sheet's first row in GetExcelData. A sheet with fewer than three
                            // columns leaves banco empty.
                            foreach (var item in row.Columns)
                            {
                                saltoBanco++;
                                if (saltoBanco == 3)
                                {
                                    banco = item.ToString().ToUpper();
                                    validbanco = true;
                                    break;
                                }
                                if (validbanco)
                                {
                                    break;
                                }
                            }
                            // A sheet whose third header names none of these banks falls through
                            // without error and is left out of the output.
                            switch (banco.ToUpper().Trim())
                            {
                                case "BANAMEX":
                                    CleanBanamex(ref dsComprobantes2, row);
                                    break;
                                case "BBVA":
                                case "BBVA BANCOMER":
                                    CleanBBVABancomer(ref dsComprobantes2, row);
                                    break;
                                case "HSBC":
                                    CleanHSBC(ref dsComprobantes2, row);
                                    break;

                            }
                        }
                        break;
                }

                try
                {
                    // Takes the input file name without folder or extension. For
                    // "C:\in\edo.cta.xlsx" the last path segment is "edo.cta.xlsx" and the text
                    // before the first dot is "edo". The output is then "edo_Procesado.xls" in the
                    // output folder.
                    string[] filelist = this.DirectorioDeEntradabuttonEdit.Text.Split('\\', '/');
                    string filenamedata = filelist[filelist.Length - 1];
                    string[] filenames= filenamedata.Split('.');
                    string filename = filenames[0];
                    // Save2ExcelFile returns false instead of throwing when an argument is null or
                    // the name is blank. The return value is not read here, so the message below
                    // appears either way.
                    Save2ExcelFile(dsComprobantes2, this.DirectorioDeSalidabuttonEdit.Text, filename + "_Procesado");
                    MessageBox.Show("Proceso finalizado.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("ValidCampos:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("ValidCampos:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Reads every worksheet into a DataTable named after the sheet and collects them in a
        /// DataSet named after the file. The first row of each sheet becomes the column names and
        /// each later row becomes one DataRow of strings. Failures are rethrown as a new exception
        /// whose message carries the prefix shown in the catch, so callers see only the text.
        /// </summary>
        private DataSet GetExcelData(string FileName)
        {
            try
            {
                using (XLWorkbook wb = new XLWorkbook(FileName))
                {
                    int countfiles = wb.Worksheets.Count();
                    // Worksheets in ClosedXML are 1-based, hence the loop from 1 to the count.
                    DataSet dt = new DataSet(System.IO.Path.GetFileName(FileName));
                    for (int i = 1; i <= countfiles; i++)
                    {
                        IXLWorksheet ws = wb.Worksheet(i);
                        Boolean FirstRow = true;
                        int firstcolumn = 0;
                        int lastcolumn = 0;
                        DataTable newtable = new DataTable(ws.Name);
                        // First pass: fixes the column span. firstcolumn is the column of the
                        // first cell met, which is in the first row that has cells; lastcolumn is
                        // the highest column seen in any row. If the first row starts at column B,
                        // column A is not read from any row.
                        foreach (IXLRow row in ws.Rows())
                        {
                            foreach (IXLCell cell in row.Cells())
                            {
                                if (firstcolumn == 0)
                                {
                                    firstcolumn = cell.Address.ColumnNumber;
                                }
                                if (cell.Address.ColumnNumber > lastcolumn)
                                {
                                    lastcolumn = cell.Address.ColumnNumber;
                                }
                            }
                        }
                        // Second pass: the span is known now, so every row yields the same number
                        // of values and row i fills DataRow i-1 by position.
                        foreach (IXLRow row in ws.Rows())
                        {
                            // Header cells become column names. Blank ones get names generated by
                            // DataTable, of the form ColumnN, and the Clean methods test for such
                            // names. Two identical non-blank headers make Columns.Add throw, and
                            // that aborts the read.
                            if (FirstRow)
                            {
                                foreach (var cell in row.Cells(firstcolumn, lastcolumn))
                                {
                                    newtable.Columns.Add(cell.Value.ToString());
                                }
                                FirstRow = false;
                            }
                            else
                            {
                                // Adds an empty row and then fills the last row by index, so every
                                // value is read as text through Value.ToString().
                                newtable.Rows.Add();
                                int cellsvalues = 0;
                                foreach (var cell in row.Cells(firstcolumn, lastcolumn))
                                {
                                    var dtvalue = cell.Value.ToString();
                                    newtable.Rows[newtable.Rows.Count - 1][cellsvalues] = dtvalue;
                                    cellsvalues++;

                                }
                            }
                        }
                        dt.Tables.Add(newtable);
                    }
                    wb.Dispose();
                    return dt;
                }
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("CLS_Excel.GetExcelDataXLSX: {0}", ex.Message);
                throw new Exception(errMsg);
            }
        }
        /// <summary>
        /// Maps one cleaned table, whose columns are fixed by a Clean method, to the shared output
        /// layout. It adds TC columns when MONEDADOLARES is set, and gives each movement a
        /// sequential reference: R1, R2… for withdrawals and D1, D2… for deposits, numbered
        /// separately for each table. Every row needs dates that Convert.ToDateTime can parse, and
        /// amounts that are blank or parse as doubles, or the whole sheet fails.
        /// </summary>
        private DataTable SetFormato(DataTable dtComprobantes, string BancoName,bool MONEDADOLARES)
        {
            try
            {
                DataTable dtComprobantes2=new DataTable();
                string cuenta = "";
                // The account number and the table name come only from the first row. With no
                // rows, the table keeps an empty name and cuenta stays empty.
                if (dtComprobantes.Rows.Count > 0)
                {
                    cuenta = dtComprobantes.Rows[0]["NUMERO DE CUENTA"].ToString();
                    dtComprobantes2.TableName = BancoName + " CTA " + cuenta;
                }
                // Eleven shared columns. Dollar columns are appended after them inside each bank
                // case, so they always come last in the sheet.
                dtComprobantes2.Columns.Add(new DataColumn("Banco", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Cuenta", System.Type.GetType("System.Double")));
                dtComprobantes2.Columns.Add(new DataColumn("Fecha Operación", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Descripción", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Fecha Valor", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Depósito", System.Type.GetType("System.Double")));
                dtComprobantes2.Columns.Add(new DataColumn("Retiro", System.Type.GetType("System.Double")));
                dtComprobantes2.Columns.Add(new DataColumn("Saldo", System.Type.GetType("System.Double")));
                dtComprobantes2.Columns.Add(new DataColumn("Referencia", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Movimiento", System.Type.GetType("System.String")));
                dtComprobantes2.Columns.Add(new DataColumn("Referencia 2", System.Type.GetType("System.String")));
                // The counters start at 1 per call. A second sheet for the same bank starts again
                // at R1 and D1.
                int contadordepositos = 1;
                int contadorretiros = 1;

                switch (BancoName.Trim())
                {
                    case "BANAMEX":
                        // Only this branch skips the rate lookup when the sheet is not in dollars.
                        // BBVA and HSBC look it up for every row but write it only in dollar mode.
                        if (MONEDADOLARES)
                        {
                            dtComprobantes2.Columns.Add(new DataColumn("TC", System.Type.GetType("System.Double")));
                        }
                        foreach (DataRow row in dtComprobantes.Rows)
                        {
                            double TC = 0;
                            if (MONEDADOLARES)
                            {
                                var fecha = Convert.ToDateTime(row["FECHA"].ToString()).ToString("dd/MM/yyyy");
                                // The date is written as dd/MM/yyyy and parsed back under the
                                // current culture, which drops any time of day. Its
                                // DateTime.ToString() text is then compared with the rate file's
                                // FECHA text, which GetExcelData produced under the same
                                // culture, so only rates stored as plain dates match. The round
                                // trip assumes a day-first culture: under a month-first one, day 5
                                // of month 3 written as 05/03 reads back as month 5, day 3.
                                var tcit = this.dtTipoCambio.Select("FECHA='" + Convert.ToDateTime(fecha).ToString() + "'");
                                // The rate is the second column of the first matching row in the
                                // rate sheet, parsed as text under the current culture.
                                if (tcit.Length > 0)
                                {
                                    TC = Convert.ToDouble(tcit[0].ItemArray[1]);
                                }
                                else
                                {
                                    // A date missing from the rate file gives a rate of 1, so
                                    // amounts carry through unchanged and no error is raised.
                                    TC = 1;
                                }
                            }

                            // Banamex rows carry one date, so FECHA fills both Fecha Operación and
                            // Fecha Valor in dd/MM/yy form; for example 2024-03-05 becomes
                            // 05/03/24.
                            DataRow rowcomprobante = dtComprobantes2.NewRow();
                            rowcomprobante["Banco"] = BancoName;
                            rowcomprobante["Cuenta"] = Convert.ToDouble(cuenta);
                            rowcomprobante["Fecha Operación"] = Convert.ToDateTime(row["FECHA"].ToString()).ToString("dd/MM/yy");
                            rowcomprobante["Descripción"] = row["DESCRIPCIÓN"].ToString();
                            rowcomprobante["Fecha Valor"] = Convert.ToDateTime(row["FECHA"].ToString()).ToString("dd/MM/yy");
                            if (MONEDADOLARES)
                            {
                                rowcomprobante["TC"] = TC;
                            }
                            if (!String.IsNullOrWhiteSpace(row["RETIROS"].ToString()))
                            {
                                rowcomprobante["Retiro"] = Convert.ToDouble(row["RETIROS"].ToString());
                                rowcomprobante["Referencia"] = string.Format("R{0}", contadorretiros);
                                rowcomprobante["Movimiento"] = "R";
                                rowcomprobante["Referencia 2"] = "R_" + row["DESCRIPCIÓN"].ToString();
                                rowcomprobante["Saldo"] = Convert.ToDouble(row["SALDO"].ToString());
                                rowcomprobante["Depósito"] = Convert.ToDouble("0");
                                contadorretiros = contadorretiros + 1;
                            }
                            // A row with both amounts gives its withdrawal as a movement of its
                            // own, ahead of the deposit. A row with neither amount leaves
                            // Depósito, Retiro and Saldo empty.
                            if (!String.IsNullOrWhiteSpace(row["DEPÓSITOS"].ToString()))
                            {
                                // An unset Movimiento is DBNull, whose ToString() is empty, so
                                // this test is true only after the withdrawal block ran. The
                                // deposit row starts as a copy of the withdrawal row, so Banco,
                                // dates and Saldo carry over. Example: RETIROS 100 and DEPÓSITOS
                                // 50 with both counters at 1 give R1 (Retiro 100, Depósito 0),
                                // then D1 (Depósito 50, Retiro 0), both with the same Saldo.
                                if (rowcomprobante["Movimiento"].ToString() == "R")
                                {
                                    DataRow deposito = dtComprobantes2.NewRow();
                                    deposito.ItemArray = rowcomprobante.ItemArray;
                                    dtComprobantes2.Rows.Add(rowcomprobante);
                                    rowcomprobante = deposito;
                                }
                                rowcomprobante["Depósito"] = Convert.ToDouble(row["DEPÓSITOS"].ToString());
                                rowcomprobante["Referencia"] = string.Format("D{0}", contadordepositos);
                                rowcomprobante["Movimiento"] = "D";
                                rowcomprobante["Referencia 2"] = "D_" + row["DESCRIPCIÓN"].ToString();
                                rowcomprobante["Saldo"] = Convert.ToDouble(row["SALDO"].ToString());
                                rowcomprobante["Retiro"] = Convert.ToDouble("0");
                                contadordepositos = contadordepositos + 1;
                            }
                            dtComprobantes2.Rows.Add(rowcomprobante);
                        }
                        break;
                    // Both spellings are accepted because the bank name comes from the sheet's
                    // third header, which CleanBBVABancomer allows as either.
                    case "BBVA":
                    case "BBVA BANCOMER":
                        if (MONEDADOLARES)
                        {
                            dtComprobantes2.Columns.Add(new DataColumn("Referencia 3", System.Type.GetType("System.String")));
                            dtComprobantes2.Columns.Add(new DataColumn("TC", System.Type.GetType("System.Double")));
                            dtComprobantes2.Columns.Add(new DataColumn("Depósito MN", System.Type.GetType("System.String")));
                            dtComprobantes2.Columns.Add(new DataColumn("Retiro MN", System.Type.GetType("System.String")));
                        }
                        foreach (DataRow row in dtComprobantes.Rows)
                        {
                            double TC = 0;
                            // Same date-to-rate lookup as the BANAMEX branch, keyed on the
                            // operation date.
                            var fecha = Convert.ToDateTime(row["FECHAOPERACIÓN"].ToString()).ToString("dd/MM/yyyy");
                            var tcit = this.dtTipoCambio.Select("FECHA='" + Convert.ToDateTime(fecha).ToString() + "'");
                            if (tcit.Length > 0)
                            {
                                TC = Convert.ToDouble(tcit[0].ItemArray[1]);
                            }
                            else
                            {
                                TC = 1;
                            }
                            DataRow rowcomprobante = dtComprobantes2.NewRow();
                            // CARGOABONO 1 is a withdrawal and 2 a deposit. Any other value leaves
                            // the amount, reference and movement columns empty, but the row is
                            // still written with its bank, account, dates and description.
                            if (!String.IsNullOrWhiteSpace(row["CARGOABONO"].ToString()))
                            {
                                if (row["CARGOABONO"].ToString() == "1")
                                {
                                    rowcomprobante["Retiro"] = Convert.ToDouble(row["IMPORTE"].ToString());
                                    rowcomprobante["Referencia"] = string.Format("R{0}", contadorretiros);
                                    rowcomprobante["Movimiento"] = "R";
                                    rowcomprobante["Referencia 2"] = "R_" + row["CONCEPTO"].ToString() + " " + row["REFERENCIA"].ToString() + " " + row["REFERENCIAAMPLIADA"].ToString();
                                    rowcomprobante["Saldo"] = Convert.ToDouble("0");
                                    rowcomprobante["Depósito"] = Convert.ToDouble("0");

                                    if (MONEDADOLARES)
                                    {
                                        rowcomprobante["Referencia 3"] = "R_" + row["CONCEPTO"].ToString() + " " + row["REFERENCIA"].ToString() + " " + row["REFERENCIAAMPLIADA"].ToString();
                                        // Peso amount is the imported amount times the rate.
                                        // IMPORTE 100 with a rate of 17.5 gives 1750; with no rate
                                        // for that date the rate is 1 and this stays 100.
                                        rowcomprobante["Retiro MN"] =Convert.ToDouble( row["IMPORTE"].ToString())*TC;
                                        rowcomprobante["Depósito MN"] = Convert.ToDouble("0");
                                    }
                                    contadorretiros = contadorretiros + 1;
                                }
                            }
                            // Saldo is set to 0 in both branches because this layout carries no
                            // running balance.
                            if (!String.IsNullOrWhiteSpace(row["CARGOABONO"].ToString()))
                            {
                                if (row["CARGOABONO"].ToString()=="2")
                                {
                                    rowcomprobante["Depósito"] = Convert.ToDouble(row["IMPORTE"].ToString());
                                    rowcomprobante["Referencia"] = string.Format("D{0}", contadordepositos);
                                    rowcomprobante["Movimiento"] = "D";
                                    rowcomprobante["Referencia 2"] ="D_"+ row["CONCEPTO"].ToString() + " " + row["REFERENCIA"].ToString() + " " + row["REFERENCIAAMPLIADA"].ToString();
                                    rowcomprobante["Saldo"] = Convert.ToDouble("0");
                                    rowcomprobante["Retiro"] = Convert.ToDouble("0");
                                    if (MONEDADOLARES)
                                    {
                                        rowcomprobante["Referencia 3"] = "D_" + row["CONCEPTO"].ToString() + " " + row["REFERENCIA"].ToString() + " " + row["REFERENCIAAMPLIADA"].ToString();
                                        rowcomprobante["Depósito MN"] = Convert.ToDouble(row["IMPORTE"].ToString()) * TC;
                                        rowcomprobante["Retiro MN"] = Convert.ToDouble("0");
                                    }
                                    contadordepositos = contadordepositos + 1;
                                }
                            }
                            // Filled after the movement columns, so these are set even when
                            // CARGOABONO matched neither code.
                            rowcomprobante["Banco"] = BancoName;
                            rowcomprobante["Cuenta"] = Convert.ToDouble(cuenta);
                            rowcomprobante["Fecha Operación"] = Convert.ToDateTime(row["FECHAOPERACIÓN"].ToString()).ToString("dd/MM/yy");
                            rowcomprobante["Descripción"] = row["CONCEPTO"].ToString() + " " + row["REFERENCIA"].ToString() + " " + row["REFERENCIAAMPLIADA"].ToString();
                            rowcomprobante["Fecha Valor"] = Convert.ToDateTime(row["FECHAVALOR"].ToString()).ToString("dd/MM/yy");
                            if (MONEDADOLARES)
                            {
                                rowcomprobante["TC"] =TC;
                            }
                            dtComprobantes2.Rows.Add(rowcomprobante);
                        }
                        break;
                    // HSBC has no dollar amount columns; in dollar mode only the rate itself is
                    // written.
                    case "HSBC":
                        if (MONEDADOLARES)
                        {
                            dtComprobantes2.Columns.Add(new DataColumn("TC", System.Type.GetType("System.Double")));
                        }
                        foreach (DataRow row in dtComprobantes.Rows)
                        {

                            double TC = 0;
                            // Same date-to-rate lookup as the BANAMEX branch, keyed on the
                            // accounting date.
                            var fecha = Convert.ToDateTime(row["FECHA CONTABLE"].ToString()).ToString("dd/MM/yyyy");
                            var tcit=this.dtTipoCambio.Select("FECHA='" + Convert.ToDateTime(fecha).ToString()+"'");
                            if(tcit.Length>0)
                            {
                                TC = Convert.ToDouble(tcit[0].ItemArray[1]);
                            }
                            else
                            {
                                TC = 1;
                            }
                            DataRow rowcomprobante = dtComprobantes2.NewRow();
                            // Unlike the Banamex branch, a row with both amounts stays one row.
                            // The deposit block runs second, so its values override Referencia and
                            // Movimiento and reset Retiro to 0, while both counters still advance.
                            if (!String.IsNullOrWhiteSpace(row["IMPORTE CARGADO"].ToString()))
                            {
                                rowcomprobante["Retiro"] = Convert.ToDouble(row["IMPORTE CARGADO"].ToString());
                                rowcomprobante["Referencia"] = string.Format("R{0}", contadorretiros);
                                rowcomprobante["Movimiento"] = "R";
                                rowcomprobante["Referencia 2"] = "R_" + row["NARRATIVA"].ToString() + " " + row["REFERENCIA DE CLIENTE"].ToString();
                                rowcomprobante["Depósito"] = Convert.ToDouble("0");
                                contadorretiros = contadorretiros + 1;
                            }
                            if (!String.IsNullOrWhiteSpace(row["IMPORTE ABONADO"].ToString()))
                            {
                                rowcomprobante["Depósito"] = Convert.ToDouble(row["IMPORTE ABONADO"].ToString());
                                rowcomprobante["Referencia"] = string.Format("D{0}", contadordepositos);
                                rowcomprobante["Movimiento"] = "D";
                                rowcomprobante["Referencia 2"] ="D_"+ row["NARRATIVA"].ToString() + " " + row["REFERENCIA DE CLIENTE"].ToString();
                                rowcomprobante["Retiro"] = Convert.ToDouble("0");
                                contadordepositos = contadordepositos + 1;
                            }
                            rowcomprobante["Banco"] = BancoName;
                            rowcomprobante["Cuenta"] = Convert.ToDouble(cuenta);
                            rowcomprobante["Fecha Operación"] = Convert.ToDateTime(row["FECHA CONTABLE"].ToString()).ToString("dd/MM/yy");
                            rowcomprobante["Descripción"] = row["NARRATIVA"].ToString() + " " + row["REFERENCIA DE CLIENTE"].ToString();
                            rowcomprobante["Fecha Valor"] = Convert.ToDateTime(row["FECHA VALOR"].ToString()).ToString("dd/MM/yy");
                            // Saldo is parsed for every HSBC row, so each row needs a numeric
                            // balance.
                            rowcomprobante["Saldo"] = Convert.ToDouble(row["SALDO"]);
                            if (MONEDADOLARES)
                            {
                                rowcomprobante["TC"] = TC;
                            }
                            dtComprobantes2.Rows.Add(rowcomprobante);
                        }
                        break;
                }

                return dtComprobantes2;
            }
            catch (Exception ex)
            {
                // Only the message is passed on. The caller's catch in ValidCampos shows it in a
                // box.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Writes each table of the DataSet to its own sheet of a new SpreadsheetGear workbook, in
        /// table order and named after the table, then saves it in Excel 97-2003 format
        /// (FileFormat.Excel8). Null arguments or a blank name return false without writing
        /// anything. Any other failure is written to the console and rethrown.
        /// </summary>
        public static bool Save2ExcelFile(DataSet dsXls, string path, string fileName)
        {
            try
            {
                if (dsXls != null && path != null && fileName != null && fileName.Trim() != "")
                {
                    string sNewFilename;
                    SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook();
                    SpreadsheetGear.IWorksheets worksheets = workbook.Worksheets;

                    int i = 0;
                    foreach (System.Data.DataTable tablaConsola in dsXls.Tables)
                    {
                        // The new workbook already has a first sheet, so the first table reuses
                        // index 0 and each later table adds one sheet. With i tables written, the
                        // next one goes to index i.
                        if (i != 0)
                            workbook.Worksheets.Add();

                        var worksheet = worksheets[i];
                        var workCeldas = worksheet.Cells;
                        var workCeldasA1 = workCeldas["A1"];

                        //imprimimos tablaConsola
                        workCeldasA1.CopyFromDataTable(tablaConsola, SpreadsheetGear.Data.SetDataFlags.AllText);
                        // Widens columns to their contents after the copy.
                        worksheet.UsedRange.Columns.AutoFit();
                        // The sheet takes the table name built in SetFormato, for example "HSBC
                        // CTA 123456".
                        worksheet.Name = tablaConsola.TableName;
                        i++;
                    }

                    // The output name is appended directly to the value returned by mod_path_,
                    // with the extension fixed to .xls to match the Excel8 format below.
                    sNewFilename = LORVAVEX.PROCNASA.Funciones.mod_path_(path) + fileName + ".xls";

                    workbook.SaveAs(sNewFilename, FileFormat.Excel8);
                    workbook.Close();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                // Logs the full exception text before passing it on to ValidCampos, which shows
                // the message.
                Console.WriteLine(string.Format("save2ExcelFile: {0}", e.ToString()));
                throw e;
            }
        }

        #region "Banco"
        /// <summary>
        /// Cleans a Banamex sheet. The first-row names must put BANAMEX in the third column, the
        /// dollars flag in the fifth, and the account number right after a column named CUENTA. A
        /// later row must carry the labels FECHA, DESCRIPCIÓN, DEPÓSITOS, RETIROS and SALDO. Every
        /// row after those labels contributes its first five cells, by position, plus the account
        /// number. If any label is missing, the method throws and the run stops.
        /// </summary>
        private void CleanBanamex(ref DataSet dsComprobantes2,DataTable dtComprobantes)
        {
            try
            {
                bool siguientecuenta = false;
                bool FECHA = false;
                bool DESCRIPCION = false;
                bool DEPOSITOS = false;
                bool RETIROS = false;
                bool SALDO = false;
                string cuenta = "";
                string banco = "";
                bool DolaresValido = false;

                // Column order matters: values are written by position, so source column 1 fills
                // FECHA, 2 DESCRIPCIÓN and so on through 5 SALDO, and index 5 receives the account
                // number.
                DataTable newtable = new DataTable();
                newtable.TableName = dtComprobantes.TableName;
                newtable.Columns.Add(new DataColumn("FECHA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("DESCRIPCIÓN", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("DEPÓSITOS", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("RETIROS", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("SALDO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("NUMERO DE CUENTA", System.Type.GetType("System.String")));
                int counter = 0;
                // The label flags live outside this loop. Once a header row has set all five,
                // every later row is read as data.
                foreach (DataRow row in dtComprobantes.Rows)
                {
                    counter++;
                    int i = 0;
                    int ii = 0;
                    bool validrow = false;
                    DataRow newRow = newtable.NewRow();
                    foreach (DataColumn col in dtComprobantes.Columns)
                    {
                        i++;
                        // On the first row the checks look at column names, which are the sheet's
                        // first-row cells. A sheet with no data rows never reaches them, so banco
                        // stays empty and the missing-label error below is raised instead.
                        if (counter==1&&i==3)
                        {
                            banco = col.ToString().ToUpper();
                            if (banco != "BANAMEX")
                            {
                                throw new Exception("El banco seleccionado no corresponde al banco en la plantilla.");
                            }
                        }

                        // Only the text SI, in any letter case, sets dollar mode; any other text
                        // in the fifth header, including an empty cell, turns it off.
                        if (counter == 1&&i==5)
                        {
                            if(col.ToString().ToUpper() == "SI")
                            {
                                DolaresValido = true;
                            }
                            else
                            {
                                DolaresValido = false;
                            }
                        }

                        // Two-step pickup: the column named CUENTA raises the flag and the next
                        // column's name is taken as the account. The empty-cuenta test keeps later
                        // rows from picking it up again.
                        if (siguientecuenta)
                        {
                            cuenta = col.ToString();
                            siguientecuenta = false;
                        }
                        if (col.ToString().ToUpper() == "CUENTA" && string.IsNullOrWhiteSpace(cuenta))
                        {
                            siguientecuenta = true;
                        }
                        // A cell whose whole text is one of the labels is taken as a label and not
                        // copied, even in a data row.
                        if (row[col].ToString().ToUpper() == "FECHA")
                        {
                            FECHA = true;
                        }
                        else if (row[col].ToString().ToUpper() == "DESCRIPCIÓN")
                        {
                            DESCRIPCION = true;
                        }
                        else if (row[col].ToString().ToUpper() == "DEPÓSITOS")
                        {
                            DEPOSITOS = true;
                        }
                        else if (row[col].ToString().ToUpper() == "RETIROS")
                        {
                            RETIROS = true;
                        }
                        else if (row[col].ToString().ToUpper() == "SALDO")
                        {
                            SALDO = true;
                        }
                        else if (FECHA && DESCRIPCION && DEPOSITOS && RETIROS && SALDO)
                        {
                            // Only the first five columns are copied; column i goes to index i-1.
                            if (i <=5)
                            {
                                newRow[i-1] = row[col].ToString();
                                validrow = true;
                                ii++;
                            }
                            // The account is added when column 5 is reached, provided the row has
                            // copied at least one value.
                            if(i==5&& validrow)
                            {
                                newRow[i] = cuenta;
                            }
                        }
                    }
                    // Rows before the labels never reach the copy branch, so titles and headers
                    // are dropped here.
                    if (validrow)
                    {
                        newtable.Rows.Add(newRow);
                    }

                }
                // The labels may appear in any row and any column, but all five must be present
                // somewhere in the sheet.
                if (FECHA && DESCRIPCION && DEPOSITOS && RETIROS && SALDO)
                {

                }
                else
                {
                    throw new Exception("No se encuentra uno de los campos requeridos. Verifique el ejemplo.");
                }
                // The bank name read from the sheet, not the one chosen in the combo, is passed
                // on; it always equals BANAMEX here after the check above.
                dsComprobantes2.Tables.Add(SetFormato(newtable, banco, DolaresValido));
            }
            catch (Exception ex)
            {
                // Only the message is passed on; the bank-mismatch and missing-label texts reach
                // the user as written.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Cleans a BBVA sheet the same way as Banamex, with nine labels, but copies by count of
        /// accepted columns rather than by position. It reads up to twelve source columns and skips
        /// any whose name is MONEDA DOLARES, COLUMN3 or COLUMN5. Either BBVA or BBVA BANCOMER is
        /// accepted as the bank name.
        /// </summary>
        private void CleanBBVABancomer(ref DataSet dsComprobantes2, DataTable dtComprobantes)
        {
            try
            {
                bool siguientecuenta = false;
                bool SUCURSAL = false;
                bool FECHAOPERACION = false;
                bool FECHAVALOR = false;
                bool CODIGOLEYENDA = false;
                bool CARGOABONO = false;
                bool IMPORTE = false;
                bool CONCEPTO = false;
                bool REFERENCIA = false;
                bool REFERENCIAAMPLIADA = false;
                string cuenta = "";
                string banco = "";
                bool DolaresValido = false;

                DataTable newtable = new DataTable();
                newtable.TableName = dtComprobantes.TableName;
                newtable.Columns.Add(new DataColumn("SUCURSAL", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("FECHAOPERACIÓN", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("FECHAVALOR", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("CÓDIGOLEYENDA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("CARGOABONO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("IMPORTE", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("CONCEPTO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("REFERENCIA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("REFERENCIAAMPLIADA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("NUMERO DE CUENTA", System.Type.GetType("System.String")));
                int counter = 0;
                foreach (DataRow row in dtComprobantes.Rows)
                {
                    counter++;
                    int i = 0;
                    int ii = 0;
                    bool validrow = false;
                    DataRow newRow = newtable.NewRow();
                    foreach (DataColumn col in dtComprobantes.Columns)
                    {
                        i++;
                        // A third header other than either spelling throws before any rows are
                        // read.
                        if (counter == 1 && i == 3)
                        {
                            banco = col.ToString().ToUpper();
                            if (banco != "BBVA BANCOMER")
                            {
                                if (banco != "BBVA")
                                {
                                    throw new Exception("El banco seleccionado no corresponde al banco en la plantilla.");
                                }
                            }
                        }

                        if (counter == 1 && i == 5)
                        {
                            if (col.ToString().ToUpper() == "SI")
                            {
                                DolaresValido = true;
                            }
                            else
                            {
                                DolaresValido = false;
                            }
                        }
                        // Same two-step account pickup as Banamex: the name of the column after
                        // the one named CUENTA.
                        if (siguientecuenta)
                        {
                            cuenta = col.ToString();
                            siguientecuenta = false;
                        }
                        if (col.ToString().ToUpper() == "CUENTA" && string.IsNullOrWhiteSpace(cuenta))
                        {
                            siguientecuenta = true;
                        }
                        if (row[col].ToString().ToUpper() == "SUCURSAL")
                        {
                            SUCURSAL = true;
                        }
                        else if (row[col].ToString().ToUpper() == "FECHA OPERACIÓN")
                        {
                            FECHAOPERACION = true;
                        }
                        else if (row[col].ToString().ToUpper() == "FECHA VALOR")
                        {
                            FECHAVALOR = true;
                        }
                        else if (row[col].ToString().ToUpper() == "CÓDIGO LEYENDA")
                        {
                            CODIGOLEYENDA = true;
                        }
                        else if (row[col].ToString().ToUpper() == "CARGO (1)/ ABONO (2)")
                        {
                            CARGOABONO = true;
                        }
                        else if (row[col].ToString().ToUpper() == "IMPORTE")
                        {
                            IMPORTE = true;
                        }
                        else if (row[col].ToString().ToUpper() == "CONCEPTO")
                        {
                            CONCEPTO = true;
                        }
                        else if (row[col].ToString().ToUpper() == "REFERENCIA")
                        {
                            REFERENCIA = true;
                        }
                        else if (row[col].ToString().ToUpper() == "REFERENCIA AMPLIADA")
                        {
                            REFERENCIAAMPLIADA = true;
                        }
                        else if (SUCURSAL && FECHAOPERACION && FECHAVALOR && CODIGOLEYENDA && CARGOABONO && IMPORTE && CONCEPTO && REFERENCIA && REFERENCIAAMPLIADA)
                        {
                            // Columns past the twelfth end the row, so extra trailing columns are
                            // ignored.
                            if (i <=12)
                            {
                                // ii counts accepted values, so newtable's columns fill in source
                                // order. When all three skipped names fall within the first twelve
                                // columns, nine values remain, SUCURSAL through
                                // REFERENCIAAMPLIADA.
                                if (col.ToString().ToUpper() != "MONEDA DOLARES" && col.ToString().ToUpper() != "COLUMN3"&& col.ToString().ToUpper() != "COLUMN5")
                                {
                                    newRow[ii] = row[col].ToString();
                                    validrow = true;
                                    ii++;
                                }
                            }
                            else
                            {
                                break;
                            }

                            // When the twelfth column is reached, the account goes in the next
                            // free slot. With nine values copied that is index 9, NUMERO DE
                            // CUENTA.
                            if (i == 12 && validrow)
                            {
                                newRow[ii] = cuenta;
                            }
                        }
                    }
                    if (validrow)
                    {
                        newtable.Rows.Add(newRow);
                    }

                }
                // All nine labels must appear somewhere in the sheet, in any order, or the run
                // stops with the missing-field message.
                if (SUCURSAL && FECHAOPERACION && FECHAVALOR && CODIGOLEYENDA && CARGOABONO && IMPORTE && CONCEPTO && REFERENCIA && REFERENCIAAMPLIADA)
                {

                }
                else
                {
                    throw new Exception("No se encuentra uno de los campos requeridos. Verifique el ejemplo.");
                }
                dsComprobantes2.Tables.Add(SetFormato(newtable, banco, DolaresValido));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Cleans an HSBC sheet. The bank check and dollars flag work as in the other Clean
        /// methods, and the same eight labels must appear. The account is not taken from the first
        /// row: it comes from each row's own NÚMERO DE CUENTA value, and SetFormato uses the first
        /// row's value. Only columns with the eight names listed below are copied.
        /// </summary>
        private void CleanHSBC(ref DataSet dsComprobantes2, DataTable dtComprobantes)
        {
            try
            {
                bool NUMERODECUENTA = false;
                bool FECHAVALOR = false;
                bool FECHACONTABLE = false;
                bool NARRATIVA = false;
                bool REFERENCIADECLIENTE = false;
                bool IMPORTEABONADO = false;
                bool IMPORTECARGADO = false;
                bool SALDO = false;
                string banco = "";
                bool DolaresValido = false;

                DataTable newtable = new DataTable();
                newtable.TableName = dtComprobantes.TableName;
                newtable.Columns.Add(new DataColumn("NUMERO DE CUENTA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("NARRATIVA", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("REFERENCIA DE CLIENTE", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("FECHA VALOR", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("IMPORTE ABONADO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("IMPORTE CARGADO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("SALDO", System.Type.GetType("System.String")));
                newtable.Columns.Add(new DataColumn("FECHA CONTABLE", System.Type.GetType("System.String")));
                int counter = 0;
                foreach (DataRow row in dtComprobantes.Rows)
                {
                    counter++;
                    int i = 0;
                    int ii = 0;
                    bool validrow = false;
                    DataRow newRow = newtable.NewRow();
                    foreach (DataColumn col in dtComprobantes.Columns)
                    {
                        i++;
                        // Third first-row cell must read HSBC; otherwise the sheet is rejected.
                        if (counter == 1 && i == 3)
                        {
                            //DESC BANCO
                            banco = col.ToString().ToUpper();
                            if (banco != "HSBC")
                            {
                                throw new Exception("El banco seleccionado no corresponde al banco en la plantilla.");
                            }
                        }

                        if (counter == 1 && i == 5)
                        {
                            if (col.ToString().ToUpper() == "SI")
                            {
                                DolaresValido = true;
                            }
                            else
                            {
                                DolaresValido = false;
                            }
                        }

                        // HSBC labels include NÚMERO DE CUENTA with an accent, while the output
                        // column is NUMERO DE CUENTA without one.
                        if (row[col].ToString().ToUpper() == "NÚMERO DE CUENTA")
                        {
                            NUMERODECUENTA = true;
                        }
                        else if (row[col].ToString().ToUpper() == "FECHA VALOR")
                        {
                            FECHAVALOR = true;
                        }
                        else if (row[col].ToString().ToUpper() == "FECHA CONTABLE")
                        {
                            FECHACONTABLE = true;
                        }
                        else if (row[col].ToString().ToUpper() == "NARRATIVA")
                        {
                            NARRATIVA = true;
                        }
                        else if (row[col].ToString().ToUpper() == "REFERENCIA DE CLIENTE")
                        {
                            REFERENCIADECLIENTE = true;
                        }
                        else if (row[col].ToString().ToUpper() == "IMPORTE ABONADO")
                        {
                            IMPORTEABONADO = true;
                        }
                        else if (row[col].ToString().ToUpper() == "IMPORTE CARGADO")
                        {
                            IMPORTECARGADO = true;
                        }
                        else if (row[col].ToString().ToUpper() == "SALDO")
                        {
                            SALDO = true;
                        }
                        else if (NUMERODECUENTA && FECHAVALOR && FECHACONTABLE && NARRATIVA && REFERENCIADECLIENTE && IMPORTEABONADO && IMPORTECARGADO && SALDO)
                        {
                            // Exactly eight column names are accepted, and ii places the k-th
                            // match in newtable's k-th column. The source order of these columns
                            // must therefore follow NUMERO DE CUENTA, NARRATIVA, REFERENCIA DE
                            // CLIENTE, FECHA VALOR, IMPORTE ABONADO, IMPORTE CARGADO, SALDO, FECHA
                            // CONTABLE.
                            if (col.ToString().ToUpper() == "NÚMERO DE CUENTA" || col.ToString().ToUpper() == "COLUMN14" || col.ToString().ToUpper() == "COLUMN15" || col.ToString().ToUpper() == "COLUMN17" || col.ToString().ToUpper() == "COLUMN18" || col.ToString().ToUpper() == "COLUMN19" || col.ToString().ToUpper() == "COLUMN20" || col.ToString().ToUpper() == "COLUMN22")
                            {
                                newRow[ii] = row[col].ToString();
                                validrow = true;
                                ii++;
                            }
                        }
                    }
                    if (validrow)
                    {
                        newtable.Rows.Add(newRow);
                    }

                }
                if (NUMERODECUENTA && FECHAVALOR && FECHACONTABLE && NARRATIVA && REFERENCIADECLIENTE && IMPORTEABONADO && IMPORTECARGADO && SALDO)
                {

                }
                else
                {
                    throw new Exception("No se encuentra uno de los campos requeridos. Verifique el ejemplo.");
                }
                // Unlike the other Clean methods there is no separate account step; newtable
                // already holds the number in every row.
                dsComprobantes2.Tables.Add(SetFormato(newtable, banco, DolaresValido));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Loads the first sheet of TipoDeCambio.xlsx into dtTipoCambio, or throws with the folder
        /// it looked in. The file is found through Environment.CurrentDirectory, so the lookup
        /// depends on the process's working directory rather than the program folder.
        /// </summary>
        private void cargarTipodeCambio()
        {
            string startupPath = System.Environment.CurrentDirectory;
            string file = System.IO.Path.Combine(startupPath, "TipoDeCambio.xlsx");
            if (System.IO.File.Exists(file))
            {
                var dtArchivo = this.GetExcelData(file);
                // Only the first sheet is used; any other sheets in the rate file are read but
                // ignored.
                if (dtArchivo.Tables[0] != null)
                {
                    this.dtTipoCambio = dtArchivo.Tables[0];
                }
            }
            else
            {
                throw new Exception("No se encuentra el archivo TipoDeCambio.xlsx  en la ruta " + startupPath);
            }
        }
        #endregion
        #region "Events"
        /// <summary>
        /// Sets up the form and loads the rates. bEnableEvents is cleared while this runs and set
        /// again in finally, and the other handlers do nothing while it is clear.
        /// </summary>
        private void xANP100010_Load(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    FormNameBarStaticItem.Caption = this.Name;
                    bEnableEvents = false;
                    Cursor.Current = Cursors.WaitCursor;
                    LoadingSplash = new LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash(this);
                    // Selects the first bank in the list, BBVA BANCOMER, so the bank text is never
                    // empty at start.
                    this.BancocomboBoxEdit.SelectedIndex = 0;
                    // A missing rate file is caught below; the form shows the message and closes
                    // instead of opening.
                    cargarTipodeCambio();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("xANP100010_Load:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Runs a full conversion. Both paths must be filled in first. The rate file is reloaded so
        /// that changes made through the Tipo de Cambio button apply, and errors from loading or
        /// reading the input show a message without writing output.
        /// </summary>
        private void BuildBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    // Only checks that the boxes are not blank; a path that does not exist fails
                    // later inside GetExcelData.
                    if (String.IsNullOrWhiteSpace(this.DirectorioDeEntradabuttonEdit.Text))
                    {
                        MessageBox.Show("Seleccione un Archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(this.DirectorioDeSalidabuttonEdit.Text))
                    {
                        MessageBox.Show("Seleccione La ruta de salida del archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Reloaded before reading the input so that SetFormato sees the current rates;
                    // a missing file stops the run here.
                    cargarTipodeCambio();
                    var dtArchivo = this.GetExcelData(DirectorioDeEntradabuttonEdit.Text);
                    // The combo's current text picks the bank rules. ValidCampos shows its own
                    // success or error message.
                    ValidCampos(this.BancocomboBoxEdit.Text, dtArchivo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("BuildBarButtonItem_ItemClick:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Fills the input box with the file picked in a standard open dialog. It is wired to the
        /// editor's Click event, so clicking anywhere in the box opens it; cancelling leaves the
        /// text as it was.
        /// </summary>
        private void DirectorioDeEntrada(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.Title = "Open File Dialog";
                        dialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                        // Makes the dialog put the process's current directory back when it
                        // closes. cargarTipodeCambio and VerEjemplo build their paths from that
                        // directory.
                        dialog.RestoreDirectory = true;

                        if (dialog.ShowDialog()== System.Windows.Forms.DialogResult.OK)
                        {
                            this.DirectorioDeEntradabuttonEdit.Text = dialog.FileName;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("DirectorioDeEntrada:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Fills the output box with a folder picked in a folder browser dialog.
        /// </summary>
        private void DirectorioDeSalida(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    var folderdialog = new FolderBrowserDialog();
                    // The dialog result is not checked; the box changes whenever SelectedPath
                    // comes back non-blank.
                    folderdialog.ShowDialog();
                    if (!String.IsNullOrWhiteSpace(folderdialog.SelectedPath))
                    {
                        this.DirectorioDeSalidabuttonEdit.Text = folderdialog.SelectedPath;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("DirectorioDeSalida:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Writes the template embedded for the selected bank to a TMP folder under the current
        /// directory and opens it, so users can see the layout each Clean method expects.
        /// </summary>
        private void VerEjemplosimpleButton_Click(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    String DescargaSatRutaQueuePath = "";
                    // Files go under the current directory, which the input dialog restores, and
                    // each one is named with a timestamp to the second.
                    string FOLDERTMP = System.IO.Path.Combine(System.Environment.CurrentDirectory, "TMP");
                    String strTempInFile = string.Format("{0}_{1}.xlsx", DescargaSatRutaQueuePath, (DateTime.Now.ToString("yyyyMMddHHmmss")).ToString()); ;
                    String strTempJsonDirectory = System.IO.Path.Combine(FOLDERTMP, strTempInFile);

                    if (!System.IO.Directory.Exists(FOLDERTMP))
                        System.IO.Directory.CreateDirectory(FOLDERTMP);
                    Byte[] tmp = null;
                    // Same four bank names as the combo list; the MULTIBANCO template shows the
                    // mixed-bank layout.
                    switch (this.BancocomboBoxEdit.Text.ToUpper().Trim())
                    {
                        case "BANAMEX":
                            tmp = Properties.Resources.PlantillaBanamex;
                            break;
                        case "BBVA BANCOMER":
                            tmp = Properties.Resources.PlantillaBBVA;
                            break;
                        case "HSBC":
                            tmp = Properties.Resources.PlantillaHSBC;
                            break;
                        case "MULTIBANCO":
                            tmp = Properties.Resources.PlantillaMultibanco;
                            break;
                    }
                    // CLS_FileAccess and CLS_Excel do the write and the opening; this handler only
                    // chooses the bytes and the path.
                    CLS_FileAccess.WriteFile(strTempJsonDirectory, tmp);
                    CLS_Excel.OpenExcelFile(strTempJsonDirectory);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("VerEjemplosimpleButton_Click:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        #endregion
        #region"X"
        private void RibbonControl_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Opens TipoDeCambio.xlsx from the current directory for editing, or shows where it was
        /// expected. It does not reload dtTipoCambio; the next Procesar click does that.
        /// </summary>
        private void TipoDeCambiosimpleButton_Click(object sender, EventArgs e)
        {
            string startupPath = System.Environment.CurrentDirectory;
            string file = System.IO.Path.Combine(startupPath, "TipoDeCambio.xlsx");
            if (System.IO.File.Exists(file))
            {
                // Opening is handed to CLS_Excel.OpenExcelFile with the full path built above.
                LORVAVEX.PROCNASA.BusinessLayer.CLS_Excel.OpenExcelFile(file);
            }
            else
            {
                MessageBox.Show("No se encuentra el archivo TipoDeCambio.xlsx en la ruta "+startupPath);
            }
          
        }
    }
}
