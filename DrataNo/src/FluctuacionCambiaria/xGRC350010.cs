/*
 * Imports spreadsheet data into SQL Server from ribbon buttons: ledger-account workbooks from one
 * folder, a single account-type workbook, a single exchange-rate workbook, and client and supplier
 * workbooks from a folder tree. Each handler picks its input with a dialog and reads sheets with
 * the DevExpress Spreadsheet Workbook into a DataTable. The ledger, account and rate loads first
 * delete stored rows that share the incoming keys and then bulk-copy, each in separate calls. The
 * client and supplier loads only insert, running every file of a run inside one SqlTransaction. A
 * shared wait form and a shared list of empty files span each run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using DevExpress.Spreadsheet;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using LORVAVEX.MINETRA.WinForms;

using DevExpress.XtraSplashScreen;
using System.Data.SqlClient;
using System.Globalization;
using JaldeTec.BusinessLayer.Fluctuacioncambiaria;
using System.Text.RegularExpressions;

namespace DrataNo.Forms.FluctuacionCambiaria
{
    public partial class xGRC350010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Wait form shared by every import. It stays null until MessageToSplash first needs it,
        /// and CloseSplash sets it back to null, so each run after a close builds a new manager.
        /// </summary>
        private SplashScreenManager splash;

        /// <summary>
        /// Created in the Load handler, like both BAL objects below, and used by every ledger step.
        /// Its GetHeaderTableName turns HeaderTableName into the table that the ledger import
        /// deletes from, bulk-copies into and renumbers.
        /// </summary>
        public LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.CLS_MAESTRA MaestraDAL;
        /// <summary>
        /// Key passed to MaestraDAL.GetHeaderTableName; the value that call returns, not this text,
        /// is the table name placed in the SQL.
        /// </summary>
        public String HeaderTableName = "FluctuacionCambiariaQuavariaCuentasMayor";
        /// <summary>
        /// Supplies the connection string, the starting record number, the bulk insert and the
        /// record-number update for the client import, each call made with the handler's open
        /// transaction; proveedores_BAL below does the same for suppliers.
        /// </summary>
        public CLS_FluctuacionClientes_BAL clientes_BAL;
        public CLS_FluctuacionProveedores_BAL proveedores_BAL;
        /// <summary>
        /// Newline-separated names of files that produced no rows. CargarDatosEnTable and the
        /// client and supplier loops append to it, and the closing message shows it. Nothing in the
        /// handlers clears it, so on one form instance it still holds names from earlier runs.
        /// </summary>
        string cuentasvacias = "";
        /// <summary>
        /// Name of the file being processed. It is set just before reading so that
        /// CargarDatosEnTable, which receives only the DataTable, can name the file when the table
        /// is null or empty.
        /// </summary>
        string cuentaactual = "";
        public xGRC350010()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ledger import. For each .xlsx file directly in the chosen folder, it reads the file with
        /// LeerExcelGenerarDataTable and moves it to Importados or NoImportados. It then replaces
        /// that file's rows in the header table. Files are handled one at a time with no shared
        /// transaction, so an exception stops the loop with earlier files already loaded and moved.
        /// The catch closes the wait form and shows the message.
        /// </summary>
        private void ImportarbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // An empty string means the dialog was not confirmed. No wait form is open and
                // nothing has been written yet, so returning needs no cleanup.
                string sourceFolderPath = SeleccionarArchivoXlsx();
                if (string.IsNullOrEmpty(sourceFolderPath))
                {
                    return;
                }
                

                List<string> archivosARelizar = new List<string>();
                // Only the top folder is searched. Files already moved into the Importados and
                // NoImportados subfolders are therefore not picked up again on the next run.
                archivosARelizar = ObtenerArchivosXlsx(sourceFolderPath);
                if(archivosARelizar.Count() < 0)
                {
                    MessageBox.Show("No se encontraron archivos en la ruta seleccionada", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                foreach (string file in archivosARelizar)
                {
                    string filename = Path.GetFileName(file);
                    // Recorded before reading because CargarDatosEnTable needs the name for the
                    // empty-file list.
                    cuentaactual = filename;
                    MessageToSplash("Cargando...", "Leyendo informacion de " + filename);
                    // A null result stands for any read failure, including a file that cannot be
                    // opened, or a first data row with too many blanks; see
                    // LeerExcelGenerarDataTable.
                    DataTable dataTable = LeerExcelGenerarDataTable(file);
                    if(dataTable != null)
                    {
                        // The move happens before the rows are written. If the insert below
                        // throws, the file has already been moved to Importados.
                        MoverArchivoAProcesado(sourceFolderPath, file, false);
                    }
                    else
                    {
                        MoverArchivoAProcesado(sourceFolderPath, file, true);
                    }

                    // Called for null tables too. CargarDatosEnTable turns a null or empty table
                    // into an entry in cuentasvacias and writes nothing.
                    CargarDatosEnTable(dataTable);
                    dataTable = null;
                }

                // Three outcomes are possible. No .xlsx file was found; every file had rows; or
                // some files were empty, and their names follow the header line, one per line.
                string result = "Proceso finalizado correctamente: se encontraron los siguientes archivos sin información: \n" + cuentasvacias;
                if (archivosARelizar.Count == 0)
                {
                    result = "Proceso finalizado, no se encontraron archivos xlsx";
                }
                else if (string.IsNullOrEmpty(cuentasvacias))
                {
                    result = "Proceso finalizado correctamente";
                }


                // The wait form is closed before the result box, and the catch closes it too, so
                // both the success path and the error path end with no wait form open.
                CloseSplash();
                DevExpress.XtraEditors.XtraMessageBox.Show(result, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception rr)
            {
                CloseSplash();
                MessageBox.Show("ImportarbarButtonItem_ItemClick: " + rr.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Builds the data-access objects that the handlers use. The client and supplier handlers
        /// also read their connection strings from the two BAL objects, so these must exist before
        /// any import runs.
        /// </summary>
        private void xGRC350010_Load(object sender, EventArgs e)
        {
            MaestraDAL = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.CLS_MAESTRA();
            clientes_BAL = new CLS_FluctuacionClientes_BAL();
            proveedores_BAL = new CLS_FluctuacionProveedores_BAL();
        }

        /// <summary>
        /// Account-type import. It makes sure the target table exists, asks for one .xlsx file,
        /// reads the first two columns of every sheet, and then replaces rows by account number.
        /// The table is created before the file dialog opens, so cancelling still leaves it
        /// created.
        /// </summary>
        private void CuentasbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CreateTypeCuentas();
                string sourceFolderPath = SeleccionarArchivoXlsx2();
                if (string.IsNullOrEmpty(sourceFolderPath))
                {
                    return;
                }

                // LeerArchivoXlsx reports its own read errors in a message box and returns the
                // rows it collected, so a bad file can still reach the load step. An empty table
                // makes CargarDatosEnTableCuentas throw, and the catch below handles that.
                DataTable dt = LeerArchivoXlsx(sourceFolderPath);
                CargarDatosEnTableCuentas(dt);
                CloseSplash();
                MessageBox.Show("Proceso finalizado correctamente", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                CloseSplash();
                MessageBox.Show("CuentasbarButtonItem: " + er.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exchange-rate import. It follows the same flow as the account-type import but writes to
        /// the rate table created by CreateTypeTDC, keyed on the Fecha column.
        /// </summary>
        private void TDCbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CreateTypeTDC();
                string sourceFolderPath = SeleccionarArchivoXlsx2();
                if (string.IsNullOrEmpty(sourceFolderPath))
                {
                    return;
                }

                DataTable dt = LeerArchivoXlsx(sourceFolderPath);
                CargarDatosEnTableTDC(dt);
                CloseSplash();
                MessageBox.Show("Proceso finalizado correctamente", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                CloseSplash();
                MessageBox.Show("CuentasbarButtonItem: " + er.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Client import. Every .xls and .xlsx file under the chosen folder, subfolders included,
        /// is read, renamed to database column names, numbered and bulk-inserted through
        /// clientes_BAL. All of this runs inside one transaction on one connection. Unlike the
        /// ledger import, files are not moved and nothing is deleted first. Any exception in the
        /// loop rolls back every file of the run, so either all non-empty files are stored or none
        /// are.
        /// </summary>
        private void ImportarclientesbarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sourceFolderPath = SeleccionarArchivoXlsx();
                if (string.IsNullOrEmpty(sourceFolderPath))
                {
                    return;
                }


                List<string> archivosARelizar = new List<string>();
                // Unlike the ledger import, this search includes subfolders and both spreadsheet
                // extensions.
                archivosARelizar = ObtenerArchivosExcel(sourceFolderPath);
                if (archivosARelizar.Count() < 0)
                {
                    MessageBox.Show("No se encontraron archivos en la ruta seleccionada", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The BAL's connection string opens the connection that owns the transaction.
                // GetRecordNumber, BulkIns and UpdateCurrentRecordNumber all receive that
                // transaction, so they take part in the same unit of work.
                using (SqlConnection connection = new SqlConnection(clientes_BAL.ConnectionString))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            foreach (string file in archivosARelizar)
                            {
                                string filename = Path.GetFileName(file);
                                cuentaactual = filename;
                                MessageToSplash("Cargando...", "Leyendo información de " + filename);
                                // The reader returns null when reading fails. That case falls into
                                // the empty-file branch below, so a broken file is listed as
                                // having no information instead of stopping the run.
                                DataTable dataTable = LeerExcelGenerarDataTablecliente(file);

                                if (dataTable != null && dataTable.Rows.Count > 0)
                                {
                                    // Renaming first matters here. DataColumnCollection.Contains
                                    // compares names case-insensitively, so while the sheet's
                                    // Usuario column kept that name the USUARIO check below would
                                    // find it. The login would then overwrite that column instead
                                    // of going into a new one.
                                    RenombrarColumnasclientes(dataTable);

                                    // Agrega las columnas NUM_DOC y USUARIO si no existen
                                    if (!dataTable.Columns.Contains("NUM_DOC"))
                                    {
                                        dataTable.Columns.Add("NUM_DOC", typeof(long));
                                    }
                                    if (!dataTable.Columns.Contains("USUARIO"))
                                    {
                                        dataTable.Columns.Add("USUARIO", typeof(string));
                                    }

                                    // Obtiene el número de documento inicial dentro de la transacción
                                    var docNum = clientes_BAL.GetRecordNumber(transaction);
                                    // Rows get consecutive numbers starting from the value
                                    // GetRecordNumber returned. If it returns 500 and the file has
                                    // three rows, they get 500, 501 and 502, and docNum ends at
                                    // 503, which UpdateCurrentRecordNumber stores. The next file's
                                    // GetRecordNumber call comes after this update on the same
                                    // transaction.
                                    foreach (DataRow row in dataTable.Rows)
                                    {
                                        row["NUM_DOC"] = docNum;
                                        // Every row carries the login of the signed-in user from
                                        // the global session.
                                        row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                                        docNum++;
                                    }

                                    // Inserción masiva de datos
                                    clientes_BAL.BulkIns(dataTable, transaction);

                                    // Actualiza el número de registro actual
                                    clientes_BAL.UpdateCurrentRecordNumber(docNum, transaction);
                                }
                                else
                                {
                                    // Files with no rows are only recorded, and the transaction
                                    // continues with the next file.
                                    cuentasvacias += filename + "\n";
                                }
                            }

                            // Confirmar transacción
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Revertir la transacción en caso de error
                            transaction.Rollback();
                            // The rollback has already undone all files of this run. The wrapped
                            // exception reaches the outer catch, which closes the wait form and
                            // shows the message. The using blocks dispose the transaction and the
                            // connection after this.
                            throw new Exception($"Error en importación: {ex.Message}", ex);
                        }
                    }
                }

                // The result text is built only after the commit, so a rolled-back run never shows
                // the success message.
                string result = "Proceso finalizado correctamente: se encontraron los siguientes archivos sin información: \n" + cuentasvacias;
                if (archivosARelizar.Count == 0)
                {
                    result = "Proceso finalizado, no se encontraron archivos xlsx";
                }
                else if (string.IsNullOrEmpty(cuentasvacias))
                {
                    result = "Proceso finalizado correctamente";
                }

                CloseSplash();
                DevExpress.XtraEditors.XtraMessageBox.Show(result, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception rr)
            {
                CloseSplash();
                MessageBox.Show("ImportarbarButtonItem_ItemClick: " + rr.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Supplier import. Its flow matches the client import, with proveedores_BAL,
        /// LeerExcelGenerarDataTableproveedores and RenombrarColumnasprovedores in place of the
        /// client versions, so the two handlers stay in step only when both are edited together.
        /// </summary>
        private void ImportarproveedoresbarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sourceFolderPath = SeleccionarArchivoXlsx();
                if (string.IsNullOrEmpty(sourceFolderPath))
                {
                    return;
                }


                List<string> archivosARelizar = new List<string>();
                archivosARelizar = ObtenerArchivosExcel(sourceFolderPath);
                if (archivosARelizar.Count() < 0)
                {
                    MessageBox.Show("No se encontraron archivos en la ruta seleccionada", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                using (SqlConnection connection = new SqlConnection(proveedores_BAL.ConnectionString))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            foreach (string file in archivosARelizar)
                            {
                                string filename = Path.GetFileName(file);
                                cuentaactual = filename;
                                MessageToSplash("Cargando...", "Leyendo información de " + filename);
                                DataTable dataTable = LeerExcelGenerarDataTableproveedores(file);

                                if (dataTable != null && dataTable.Rows.Count > 0)
                                {
                                    // Renamed before the NUM_DOC and USUARIO checks, for the same
                                    // case-insensitive lookup reason as in the client import.
                                    RenombrarColumnasprovedores(dataTable);

                                    // Agrega las columnas NUM_DOC y USUARIO si no existen
                                    if (!dataTable.Columns.Contains("NUM_DOC"))
                                    {
                                        dataTable.Columns.Add("NUM_DOC", typeof(long));
                                    }
                                    if (!dataTable.Columns.Contains("USUARIO"))
                                    {
                                        dataTable.Columns.Add("USUARIO", typeof(string));
                                    }

                                    // Obtiene el número de documento inicial dentro de la transacción
                                    var docNum = proveedores_BAL.GetRecordNumber(transaction);
                                    // Numbering works as in the client import: one number per row,
                                    // and the number after the last row is stored back.
                                    foreach (DataRow row in dataTable.Rows)
                                    {
                                        row["NUM_DOC"] = docNum;
                                        row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                                        docNum++;
                                    }

                                    // Inserción masiva de datos
                                    proveedores_BAL.BulkIns(dataTable, transaction);

                                    // Actualiza el número de registro actual
                                    proveedores_BAL.UpdateCurrentRecordNumber(docNum, transaction);
                                }
                                else
                                {
                                    cuentasvacias += filename + "\n";
                                }
                            }

                            // Confirmar transacción
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Revertir la transacción en caso de error
                            transaction.Rollback();
                            throw new Exception($"Error en importación: {ex.Message}", ex);
                        }
                    }
                }

                string result = "Proceso finalizado correctamente: se encontraron los siguientes archivos sin información: \n" + cuentasvacias;
                if (archivosARelizar.Count == 0)
                {
                    result = "Proceso finalizado, no se encontraron archivos xlsx";
                }
                else if (string.IsNullOrEmpty(cuentasvacias))
                {
                    result = "Proceso finalizado correctamente";
                }

                CloseSplash();
                DevExpress.XtraEditors.XtraMessageBox.Show(result, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception rr)
            {
                CloseSplash();
                MessageBox.Show("ImportarbarButtonItem_ItemClick: " + rr.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves a processed file into Importados, or into NoImportados when error is true, under
        /// the folder the user chose. For example, a.xlsx in the chosen folder ends up as
        /// Importados\a.xlsx beside it.
        /// </summary>
        private void MoverArchivoAProcesado(string rutaExcel, string archivoAMover, bool error)
        {
            // Ruta de origen y destino
            string sourceFolderPath = rutaExcel;
            string destinationFolderPath = Path.Combine(sourceFolderPath, "Importados");
            if (error)
            {
                destinationFolderPath = Path.Combine(sourceFolderPath, "NoImportados");
            }

            // Crea la carpeta de destino si no existe
            Directory.CreateDirectory(destinationFolderPath);

            string destinationFilePath = Path.Combine(destinationFolderPath, Path.GetFileName(archivoAMover));

            // Reemplaza el archivo si ya existe en la carpeta de destino
            if (File.Exists(destinationFilePath))
            {
                // File.Move throws when the target already exists, so an earlier file with the
                // same name is deleted first and the newer one takes its place.
                File.Delete(destinationFilePath);
            }

            // Mueve el archivo
            File.Move(archivoAMover, destinationFilePath);
        }

        /// <summary>
        /// Reads the first sheet of a ledger workbook into a temporary table whose columns come
        /// from the header row. It then copies that table by position into the fixed 18-column
        /// table from CreateDocumentDataTable. Headers are read from row 8 starting at column 1
        /// (both zero-based indexes) until the first blank header. Any exception inside the try,
        /// including a failure to open the file, gives null, which callers treat as a file without
        /// information.
        /// </summary>
        public DataTable LeerExcelGenerarDataTable(string filePath)
        {
            DataTable dataTable = new DataTable();
            DataTable dataTablenew = CreateDocumentDataTable();
            // Holds the last header that contains the lowercase text dic.
            // ExtractDateFromColumnName uses it when a date cell in the first data row cannot be
            // stored.
            string cadenearreglo = "";

            try
            {
                string sheetName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(filePath);

                DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                int headerRow = 8;
                int startColumn = 1;

                // Headers in this list, matched case-insensitively, become double columns. Headers
                // in longdates become DateTime columns, and all others become string columns.
                List<string> numareticos = new List<string>()
                                                        {
                                                            "Importe en ML",
                                                            "Importe en MD",
                                                            "Importe m.n",
                                                            "Efecto por dev."
                                                        };
                List<string> longdates = new List<string>()
                                                        {
                                                            "Fecha doc."
                                                        };
                
                
                int columnIndex = startColumn;
                // Stops at the first blank header cell, so a gap in the header row cuts off every
                // column to its right.
                while (!string.IsNullOrWhiteSpace(worksheet.Cells[headerRow, columnIndex].Value.TextValue))
                {
                    string columnName = worksheet.Cells[headerRow, columnIndex].Value.TextValue;

                    // Clean up column name if necessary
                    columnName = columnName.Trim();

                    if (numareticos.Contains(columnName, StringComparer.OrdinalIgnoreCase))
                    {
                        dataTable.Columns.Add(columnName, typeof(double));
                    }
                    else if (longdates.Contains(columnName, StringComparer.OrdinalIgnoreCase))
                    {
                        dataTable.Columns.Add(columnName, typeof(DateTime));
                    }
                    else
                    {
                        // Only headers that became string columns are checked, and the match is
                        // case-sensitive.
                        if (columnName.Contains("dic"))
                        {
                            cadenearreglo = columnName;
                        }
                        dataTable.Columns.Add(columnName);
                    }
                    columnIndex++;
                }

                // Read rows
                bool primeraFilaLeida = false;
                // Using < LastUsedIndex + 1 as the bound includes the last used row.
                for (int rowIndex = headerRow + 1; rowIndex < worksheet.Rows.LastUsedIndex + 1; rowIndex++)
                {
                    // Rows 9 and 10 are passed over. Row 11 is handled as the first data row and
                    // sets primeraFilaLeida, so every later row goes through the filtered branch
                    // below.
                    if (rowIndex == 11)
                    {
                        primeraFilaLeida = true;
                        DataRow dataRow = dataTable.NewRow();
                        int contarcantidad = 0;
                        // Primera columna
                        dataRow[0] = sheetName;

                        // Column 0 already holds the file name without extension, so this loop
                        // starts at 1 and reads sheet columns 2 onward (startColumn + colIndex).
                        // Later rows instead fill column 0 from sheet column 1.
                        for (int colIndex = 1; colIndex < dataTable.Columns.Count; colIndex++)
                        {
                            try
                            {
                                // Blanks are counted before the value is stored, so the count
                                // already includes this cell when the store throws.
                                if (string.IsNullOrEmpty(worksheet.Cells[rowIndex, startColumn + colIndex].Value.ToString().Trim()))
                                {
                                    contarcantidad += 1;
                                }
                                dataRow[colIndex] = worksheet.Cells[rowIndex, startColumn + colIndex].Value.ToString().Trim();
                            }
                            catch (Exception er)
                            {
                                // Recognises only the exact text, language included, of the
                                // DataRow error for an unparseable value in the Fecha doc. column.
                                // In that case the date comes from the dic header; for example, a
                                // header containing 2023 and dic gives 1 December 2023.
                                if (er.Message.Contains("No se puede reconocer la cadena como valor DateTime válido.No se puede almacenar <> en la columna Fecha doc.. El tipo esperado es DateTime."))
                                {
                                    DateTime dateTime = ExtractDateFromColumnName(cadenearreglo);
                                    dataRow[colIndex] = dateTime;
                                }
                                else
                                {
                                    // With seven or more blank cells already counted in row 11,
                                    // the file is treated as empty and null is returned. For
                                    // example, if seven blank cells come first and a later blank
                                    // lands in a double column, storing the empty string fails and
                                    // this branch returns null. Otherwise the wrapped exception
                                    // goes to the outer catch, which also returns null.
                                    if (contarcantidad >= 7)
                                    {
                                        dataTable = null;
                                        return null;
                                    }
                                    throw new Exception("LeerExcelGenerarDataTable: " + er.Message);
                                }

                            }

                        }

                        dataTable.Rows.Add(dataRow);
                    }
                    else if (primeraFilaLeida)
                    {
                        // Rows after row 11 are kept only when their first cell, sheet column 1,
                        // holds a number of at least 1000. All other rows are skipped.
                        if (worksheet.Cells[rowIndex, startColumn].Value.NumericValue >= 1000)
                        {
                            DataRow dataRow = dataTable.NewRow();
                            for (int colIndex = 0; colIndex < dataTable.Columns.Count; colIndex++)
                            {
                                try
                                {
                                    dataRow[colIndex] = worksheet.Cells[rowIndex, startColumn + colIndex].Value.ToString().Trim();
                                }
                                catch (ArgumentException)
                                {
                                    // ArgumentException is what the DataRow indexer throws when
                                    // text cannot be converted to the column type. Such cells
                                    // become 1 January 1999 in date columns and DBNull in all
                                    // others, so unlike row 11 they do not fail the file.
                                    dataRow[colIndex] = dataTable.Columns[colIndex].DataType == typeof(DateTime) ? (object)new DateTime(1999, 1, 1) : DBNull.Value;
                                }
                                
                                catch (Exception er)
                                {
                                    throw new Exception("LeerExcelGenerarDataTable: " + er.Message);
                                }
                            }
                            dataTable.Rows.Add(dataRow);
                        }
                    }

                }
            }
            catch (Exception er)
            {
                // The error is swallowed here. The null result is the only signal left, and the
                // caller moves the file to NoImportados.
                var mensaje = er.Message;
                return null;
            }
            // This call sits outside the try, so a column-count mismatch from CopyDataTableData
            // propagates to the ledger handler and stops the whole run instead of marking this
            // file as empty.
            return CopyDataTableData(dataTable, dataTablenew);
        }

        /// <summary>
        /// Copies rows by column position, not by name, so the sheet's headers must appear in the
        /// same order as CreateDocumentDataTable's columns. The DataRow setter converts each value
        /// to the target column's type; for example, the sheet's seventh header lands in FechaDoc
        /// whatever its text. A sheet with 17 or 19 headers throws InvalidOperationException. The
        /// target table is returned with the rows added.
        /// </summary>
        public DataTable CopyDataTableData(DataTable sourceTable, DataTable targetTable)
        {
            if (sourceTable.Columns.Count != targetTable.Columns.Count)
            {
                throw new InvalidOperationException("El número de columnas de ambas tablas debe coincidir.");
            }

            foreach (DataRow sourceRow in sourceTable.Rows)
            {
                DataRow newRow = targetTable.NewRow();
                for (int i = 0; i < sourceTable.Columns.Count; i++)
                {
                    newRow[i] = sourceRow[i];  // Asigna los valores de cada columna
                }
                targetTable.Rows.Add(newRow);
            }

            return targetTable;
        }

        /// <summary>
        /// General-purpose reader. It takes headers from row 0 starting at column 0 until the first
        /// blank one and keeps every column as text. Every row up to the last used one is added,
        /// blank rows included, and errors are written to the console and give null.
        /// </summary>
        public DataTable LeerExcelGenerarDataTableSimplificado(string filePath)
        {
            DataTable dataTable = new DataTable();

            try
            {
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(filePath);

                DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                int headerRow = 0;
                int startColumn = 0;

                // Leer encabezados (nombres de columnas)
                int columnIndex = startColumn;
                while (!string.IsNullOrWhiteSpace(worksheet.Cells[headerRow, columnIndex].Value.TextValue))
                {
                    string columnName = worksheet.Cells[headerRow, columnIndex].Value.TextValue.Trim();
                    dataTable.Columns.Add(columnName);
                    columnIndex++;
                }

                // Leer filas de datos
                for (int rowIndex = headerRow + 1; rowIndex <= worksheet.Rows.LastUsedIndex; rowIndex++)
                {
                    DataRow dataRow = dataTable.NewRow();

                    for (int colIndex = 0; colIndex < dataTable.Columns.Count; colIndex++)
                    {
                        // Empty cells are stored as an empty string rather than DBNull; other
                        // cells are stored as their trimmed TextValue.
                        var cellValue = worksheet.Cells[rowIndex, startColumn + colIndex].Value;

                        // Usar tipos seguros para Text y Número
                        dataRow[colIndex] = cellValue.IsEmpty ? "" : cellValue.TextValue.Trim();
                    }

                    dataTable.Rows.Add(dataRow);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return null;
            }

            return dataTable;
        }

        /// <summary>
        /// Fixed 18-column layout for the ledger import. The names match the SqlBulkCopy mappings
        /// in CargarDatosEnTable one for one, and CopyDataTableData relies on this column order.
        /// </summary>
        private DataTable CreateDocumentDataTable()
        {
            DataTable dataTable = new DataTable("DocumentData");
            dataTable.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("LibrMay", typeof(string)),
                new DataColumn("Asign", typeof(string)),
                new DataColumn("TxtCabDoc", typeof(string)),
                new DataColumn("Referencia", typeof(string)),
                new DataColumn("NoDoc", typeof(string)),
                new DataColumn("Clase", typeof(string)),
                new DataColumn("FechaDoc", typeof(DateTime)),
                new DataColumn("CT", typeof(string)),
                new DataColumn("ImporteEnML", typeof(double)),
                new DataColumn("ImporteEnMD", typeof(double)),
                new DataColumn("TpCambio", typeof(string)),
                new DataColumn("Mon", typeof(string)),
                new DataColumn("DocComp", typeof(string)),
                new DataColumn("CtaCP", typeof(string)),
                new DataColumn("UsuarioFluc", typeof(string)),
                new DataColumn("TCDic", typeof(string)),
                new DataColumn("ImporteMN", typeof(double)),
                new DataColumn("EfectoPorDev", typeof(double))
            });
            return dataTable;
        }

        /// <summary>
        /// Name-based variant of the ledger reader. Only sheet headers that exactly equal a column
        /// name of CreateDocumentDataTable are mapped, and other headers are ignored. A row is
        /// added only when at least one mapped cell has text. Dates are parsed with the current
        /// culture and stored as DBNull when parsing fails.
        /// </summary>
        public DataTable LeerExcelGenerarDataTable2(string filePath)
        {
            DataTable dataTable = CreateDocumentDataTable(); // Crear tabla con encabezados predefinidos

            try
            {
                string sheetName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(filePath);

                DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                int headerRow = 8; // Fila donde están los encabezados
                int startColumn = 1; // Desde qué columna comienza el contenido

                // Mapeo de columnas basado en los encabezados de Excel
                Dictionary<string, int> columnMapping = new Dictionary<string, int>();

                // Leer encabezados (nombres de columnas en Excel)
                int colIndex = startColumn;
                while (!string.IsNullOrWhiteSpace(worksheet.Cells[headerRow, colIndex].Value.TextValue))
                {
                    string columnName = worksheet.Cells[headerRow, colIndex].Value.TextValue.Trim();

                    // Verificar si la columna existe en el DataTable
                    if (dataTable.Columns.Contains(columnName))
                    {
                        // A repeated header keeps the index of its later column.
                        columnMapping[columnName] = colIndex; // Guardar el índice de la columna en Excel
                    }

                    colIndex++;
                }

                // Leer filas de datos a partir de la fila siguiente a los encabezados
                for (int rowIndex = headerRow + 1; rowIndex <= worksheet.Rows.LastUsedIndex; rowIndex++)
                {
                    DataRow dataRow = dataTable.NewRow();
                    bool hasData = false;

                    // Mapear los valores de Excel a las columnas correspondientes del DataTable
                    foreach (var mapping in columnMapping)
                    {
                        // CreateDocumentDataTable has no decimal columns, so its double columns
                        // take the text branch below and the DataRow setter does the conversion. A
                        // value the setter cannot convert throws, the wrapped exception reaches
                        // the outer catch, and the method returns null.
                        string columnName = mapping.Key;
                        int excelColumnIndex = mapping.Value;

                        try
                        {
                            // Obtener el valor de la celda
                            string cellValue = worksheet.Cells[rowIndex, excelColumnIndex].Value.TextValue.Trim();

                            if (!string.IsNullOrEmpty(cellValue))
                            {
                                hasData = true; // Marcar que la fila tiene al menos un dato

                                // Validar el tipo de datos del DataTable (si es posible convertir, hacerlo)
                                if (dataTable.Columns[columnName].DataType == typeof(DateTime))
                                {
                                    if (DateTime.TryParse(cellValue, out DateTime dateValue))
                                    {
                                        dataRow[columnName] = dateValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = DBNull.Value;
                                    }
                                }
                                else if (dataTable.Columns[columnName].DataType == typeof(decimal))
                                {
                                    if (decimal.TryParse(cellValue, out decimal decimalValue))
                                    {
                                        dataRow[columnName] = decimalValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0;
                                    }
                                }
                                else
                                {
                                    // Por defecto, tratar como texto
                                    dataRow[columnName] = cellValue;
                                }
                            }
                        }
                        catch (Exception cellEx)
                        {
                            throw new Exception($"Error processing column '{columnName}' in row {rowIndex}: {cellEx.Message}");
                        }
                    }

                    // Solo agregar fila si tiene al menos un valor
                    if (hasData)
                    {
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return null;
            }

            return dataTable;
        }

        /// <summary>
        /// Does nothing when no wait form exists. Disposing the manager and clearing the field
        /// makes the next MessageToSplash build a new manager instead of reusing a disposed one.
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

        /// <summary>
        /// Writes one ledger file's rows. It first deletes rows in the header table whose NoDoc
        /// appears in the new data, then bulk-copies the table and renumbers NUM_DOC. The delete
        /// and the copy use separate connections with no transaction, so a copy that fails after
        /// the delete leaves those stored rows removed.
        /// </summary>
        public void CargarDatosEnTable(DataTable dataTable)
        {
            // Verifica si el DataTable está vacío o nulo
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // The caller set cuentaactual for this file, which gives the name shown in the
                // final message.
                cuentasvacias += cuentaactual + "\n";
                return;
            }
            
            DeleteBeforeUpload(dataTable);
            // The delete and the renumbering go through SystemConnectionString, while the copy
            // uses CONN_STRING_BOOK.
            string connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.CONN_STRING_BOOK;
            MessageToSplash("Cargando...", "insertando información en Sistema");
            // Usa SqlBulkCopy para cargar el DataTable en la tabla destino
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connectionString))
            {
                // Mapea las columnas del DataTable con las columnas de la tabla SQL Server
                bulkCopy.ColumnMappings.Add("LibrMay", "LibrMay");
                // Explicit mappings by name free the copy from depending on column order. All 18
                // columns of CreateDocumentDataTable are mapped, with TCDic last.
                bulkCopy.ColumnMappings.Add("Asign", "Asign");
                bulkCopy.ColumnMappings.Add("TxtCabDoc", "TxtCabDoc");
                bulkCopy.ColumnMappings.Add("Referencia", "Referencia");
                bulkCopy.ColumnMappings.Add("NoDoc", "NoDoc");
                bulkCopy.ColumnMappings.Add("Clase", "Clase");
                bulkCopy.ColumnMappings.Add("FechaDoc", "FechaDoc");
                bulkCopy.ColumnMappings.Add("CT", "CT");
                bulkCopy.ColumnMappings.Add("ImporteEnML", "ImporteEnML");
                bulkCopy.ColumnMappings.Add("ImporteEnMD", "ImporteEnMD");
                bulkCopy.ColumnMappings.Add("TpCambio", "TpCambio");
                bulkCopy.ColumnMappings.Add("Mon", "Mon");
                bulkCopy.ColumnMappings.Add("DocComp", "DocComp");
                bulkCopy.ColumnMappings.Add("CtaCP", "CtaCP");
                bulkCopy.ColumnMappings.Add("UsuarioFluc", "UsuarioFluc");
                bulkCopy.ColumnMappings.Add("ImporteMN", "ImporteMN");
                bulkCopy.ColumnMappings.Add("EfectoPorDev", "EfectoPorDev");
                bulkCopy.ColumnMappings.Add("TCDic", "TCDic");
                
                // Especifica el nombre de la tabla destino
                bulkCopy.DestinationTableName = MaestraDAL.GetHeaderTableName(HeaderTableName);

                // Ajusta opciones si es necesario
                bulkCopy.BatchSize = dataTable.Rows.Count; // Tamaño del lote
                // BatchSize equals the row count, so each file goes to the server as one batch,
                // and the empty check above keeps that count above zero. The timeout is given in
                // seconds.
                bulkCopy.BulkCopyTimeout = 9999; // Tiempo de espera (en segundos)

                try
                {
                    // Ejecuta la inserción masiva
                    bulkCopy.WriteToServer(dataTable);
                    // Renumbering runs only after WriteToServer has returned without an exception.
                    updatenumdoc(MaestraDAL.GetHeaderTableName(HeaderTableName));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error al cargar datos: " + ex.Message);
                    throw;
                }
                finally
                {
                    // Close in finally releases the copy's connection even when WriteToServer
                    // throws; the using block then disposes it again.
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Sets NUM_DOC to CVE_ENC for every row of the table where NUM_DOC is null or positive,
        /// not only for the rows just copied. Rows with zero or negative NUM_DOC keep their value.
        /// The table name is placed into the statement text as given.
        /// </summary>
        void updatenumdoc(string tablename)
        {
            string stms = $"UPDATE {tablename} SET NUM_DOC = CVE_ENC WHERE NUM_DOC IS NULL or NUM_DOC > 0;";

            int rowsAffected = SqlHelper.ExecuteNonQuery(stms, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString);
        }

        /// <summary>
        /// Deletes stored rows that share a NoDoc with the incoming table, in chunks of at most 500
        /// distinct values. With 1203 distinct values, chunks start at 0, 500 and 1000 with sizes
        /// 500, 500 and (1203 - 1000) % 500 = 203. Blank or null NoDoc values are left out, so no
        /// delete is issued for them.
        /// </summary>
        private void DeleteBeforeUpload(DataTable TablaTemporal)
        {
            try
            {
                if (TablaTemporal == null || TablaTemporal.Rows.Count <= 0)
                    return;
                // Distinct is deferred, so each ToArray below runs the query again over the table.
                // The values stay the same because the table does not change in between.
                var TranTable = TablaTemporal.AsEnumerable()
                    .Where(row => !string.IsNullOrEmpty(row.Field<string>("NoDoc")))
                    .Select(row => row.Field<string>("NoDoc"))
                    .Distinct();

                if (TranTable == null || TranTable.ToArray().Length == 0)
                    return;
                var Batch_size = 500;
                int ibatch;
                ibatch = 0;

                try
                {
                    while (ibatch < TranTable.ToArray().Length)
                    {
                        int n = TranTable.ToArray().Length;
                        // When the last chunk would overrun n, the remainder n - ibatch is below
                        // 500, so the modulo leaves it unchanged.
                        int range = (ibatch + Batch_size) > n ? (n - ibatch) % Batch_size : Batch_size;

                        string[] subtable = new string[range];
                        Array.Copy(TranTable.ToArray(), ibatch, subtable, 0, range);
                        
                        // Each value is wrapped in single quotes with any embedded quote doubled,
                        // forming the IN list. For example, A and O'B become 'A','O''B'.
                        var arr = "'" + string.Join("','", subtable.Select(v => v?.Replace("'", "''"))) + "'";
                        DeleteByListNoDocto(arr);
                        ibatch += Batch_size;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from DeleteByListNoDocto, is rethrown as a new
                // exception carrying a prefix and the original message only.
                throw new Exception(string.Format("DeleteBeforeUploadTraslado: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletes the header-table rows whose NoDoc is in the already-quoted list built by
        /// DeleteBeforeUpload, for example WHERE NoDoc in ('A','B'). An empty list returns 0
        /// without touching the database.
        /// </summary>
        public int DeleteByListNoDocto(string DoctoPago)
        {
            try
            {
                if (!string.IsNullOrEmpty(DoctoPago))
                {
                    var strsql = string.Format("DELETE FROM {0} WHERE {1} in ({2});", MaestraDAL.GetHeaderTableName(HeaderTableName), "NoDoc", DoctoPago);
                    return Convert.ToInt32(SqlHelper.ExecuteScalar(strsql, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 0));
                }
                return 0;

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetEntityObject: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Creates the wait-form manager on first use, shows the form if it is hidden, and then
        /// updates its texts. It can therefore be called many times during one run just to change
        /// the progress message.
        /// </summary>
        private void MessageToSplash(string _caption, string _description)
        {
            if (splash == null)
                splash = new SplashScreenManager(this, typeof(LORVAVEX.MINETRA.WinForms.WaitForm1), false, false);

            if (!splash.IsSplashFormVisible) splash.ShowWaitForm();
            splash.SetWaitFormCaption(_caption);
            splash.SetWaitFormDescription(_description);
        }

        /// <summary>
        /// Returns the chosen folder path, or an empty string when the dialog is not confirmed.
        /// </summary>
        public string SeleccionarArchivoXlsx()
        {
            // Crear el diálogo para seleccionar la carpeta
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                Description = "Seleccione la carpeta donde se encuentra los archivos xlsx"
            };


            // Mostrar el diálogo y comprobar si el usuario seleccionó una carpeta
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the first run of four digits as the year and returns 1 December of that year when
        /// the text also contains lowercase dic. For example, a header with 2023 and dic gives
        /// 2023-12-01. With no four digits, no dic, or an empty string, it returns 1 January 1999.
        /// </summary>
        private DateTime ExtractDateFromColumnName(string columnName)
        {
            // Buscar el primer año (4 dígitos) en el nombre de la columna
            Match match = Regex.Match(columnName, @"\d{4}");

            if (match.Success && int.TryParse(match.Value, out int year))
            {
                if(columnName.Contains("dic"))
                    return new DateTime(year, 12, 1); // Día 1 del mes de diciembre
            }

            return new DateTime(1999, 1, 1);
        }

        /// <summary>
        /// Lists .xlsx files in the given folder only, not in its subfolders. A lookup error shows
        /// a message and returns an empty list, which the handler reports as no files found.
        /// </summary>
        public List<string> ObtenerArchivosXlsx(string rutaRaiz)
        {
            List<string> archivosExcel = new List<string>();
            try
            {
                string[] archivos = Directory.GetFiles(rutaRaiz, "*.xlsx");
                archivosExcel.AddRange(archivos);
            }
            catch (Exception rr)
            {
                MessageBox.Show("Error al buscar archivos: " + rr.Message);
            }
            
            return archivosExcel;
        }

        /// <summary>
        /// Single-file picker limited to .xlsx. Returns an empty string when the dialog is
        /// cancelled.
        /// </summary>
        public string SeleccionarArchivoXlsx2()
        {
            // Crear el diálogo para seleccionar el archivo .xlsx
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Archivos de Excel (*.xlsx)|*.xlsx",
                Title = "Seleccione un archivo de Excel"
            };

            // Mostrar el diálogo y comprobar si el usuario seleccionó un archivo
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the account-type table, with NombreCuenta and CuentaContable, only when
        /// INFORMATION_SCHEMA lists no table of that name. Repeated runs therefore leave existing
        /// data in place.
        /// </summary>
        private void CreateTypeCuentas()
        {
            string stmsQuitarftr = @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CuentasContablesQuavaria')
                            BEGIN
                                CREATE TABLE CuentasContablesQuavaria (
                                NombreCuenta NVARCHAR(255),
                                CuentaContable INT
                            );
                            END"; ;
            int x = SqlHelper.ExecuteNonQuery(stmsQuitarftr, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 999);
        }

        /// <summary>
        /// Creates the rate table in the same conditional way. fecha is DATE and valor is
        /// DECIMAL(10, 4), both NOT NULL, so every copied row needs a date and a value SQL Server
        /// can convert.
        /// </summary>
        private void CreateTypeTDC()
        {
            string stmsQuitarftr = @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tipos_de_cambios_quavaria')
                            BEGIN
                                CREATE TABLE tipos_de_cambios_quavaria (
                                fecha DATE NOT NULL,
                                valor DECIMAL(10, 4) NOT NULL);
                            END"; ;
            int x = SqlHelper.ExecuteNonQuery(stmsQuitarftr, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 999);
        }

        /// <summary>
        /// Reads every sheet of the workbook into one table. Column names come from the first row
        /// of the first sheet's used range, skipping blank headers. From each sheet, only the rows
        /// after its first used row and only the first two columns are copied, as trimmed text. The
        /// first row of each later sheet is skipped as a header without being checked, and empty
        /// rows are added too.
        /// </summary>
        public DataTable LeerArchivoXlsx(string rutaArchivo)
        {
            MessageToSplash("Cargando...", "Leyendo y procesando excel");
            DataTable dataTable = new DataTable();
            try
            {
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(rutaArchivo);

                

                foreach (DevExpress.Spreadsheet.Worksheet worksheet in workbook.Worksheets)
                {
                    DevExpress.Spreadsheet.CellRange usedRange = worksheet.GetUsedRange();
                    
                    // Columns are built only once, from the first sheet. With fewer than two
                    // non-blank headers, the copy below fails on dataRow[1] and lands in the
                    // catch.
                    if (dataTable.Columns.Count == 0)
                    {
                        for (int col = 0; col < usedRange.ColumnCount; col++)
                        {
                            // usedRange indexes are relative to the used range, so row 0 is the
                            // first used row even when the sheet's content starts lower down.
                            string columnName = Convert.ToString(usedRange[0, col].Value);
                            if (!string.IsNullOrEmpty(columnName))
                            {
                                dataTable.Columns.Add(columnName.Trim());
                            }
                        }
                    }
                    
                    for (int row = 1; row < usedRange.RowCount; row++)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        for (int col = 0; col < 2; col++)
                        {
                            dataRow[col] = Convert.ToString(usedRange[row, col].Value).Trim();
                        }
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                
                // The error is shown here and the rows read so far are still returned, so the
                // caller continues with a partial table.
                MessageBox.Show("LeerArchivoXlsx:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dataTable;
        }

        /// <summary>
        /// Replaces account rows. It deletes stored rows whose CuentaContable matches an incoming
        /// CUENTA CONTABLE value, then bulk-copies the table. The source headers must read exactly
        /// NOMBRE DE CUENTA and CUENTA CONTABLE for the mappings to find them.
        /// </summary>
        public void CargarDatosEnTableCuentas(DataTable dataTable)
        {
            // Verifica si el DataTable está vacío o nulo
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Unlike the ledger path, an empty table throws here, so the handler shows an
                // error message instead of a list of empty files.
                throw new ArgumentException("El DataTable está vacío o no es válido.");
            }
            MessageToSplash("Cargando...", "Verificando Cuentas existentes");
            DeleteBeforeUploadCuentas(dataTable);
            string connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.CONN_STRING_BOOK;
            MessageToSplash("Cargando...", "insertando información en Sistema");
            // Usa SqlBulkCopy para cargar el DataTable en la tabla destino
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connectionString))
            {
                // Mapea las columnas del DataTable con las columnas de la tabla SQL Server
                bulkCopy.ColumnMappings.Add("NOMBRE DE CUENTA", "NombreCuenta");
                bulkCopy.ColumnMappings.Add("CUENTA CONTABLE", "CuentaContable");
                

                // Especifica el nombre de la tabla destino
                bulkCopy.DestinationTableName = "CuentasContablesQuavaria";

                // Ajusta opciones si es necesario
                bulkCopy.BatchSize = dataTable.Rows.Count; // Tamaño del lote
                bulkCopy.BulkCopyTimeout = 9999; // Tiempo de espera (en segundos)

                try
                {
                    // Ejecuta la inserción masiva
                    bulkCopy.WriteToServer(dataTable);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error al cargar datos: " + ex.Message);
                    throw;
                }
                finally
                {
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Uses the same 500-key batching as DeleteBeforeUpload, keyed on "CUENTA CONTABLE". Null
        /// values are not filtered out here, and a deletion error is passed on.
        /// </summary>
        private void DeleteBeforeUploadCuentas(DataTable TablaTemporal)
        {
            try
            {
                if (TablaTemporal == null || TablaTemporal.Rows.Count <= 0)
                    return;
                // Values are read as strings because LeerArchivoXlsx creates every column as text.
                // Matching them against the INT CuentaContable column relies on SQL Server
                // converting the quoted values.
                var TranTable = TablaTemporal.AsEnumerable()
                    .Select(row => row.Field<string>("CUENTA CONTABLE"))
                    .Distinct();
                

                if (TranTable == null || TranTable.ToArray().Length == 0)
                    return;
                var Batch_size = 500;
                int ibatch;
                ibatch = 0;

                try
                {
                    while (ibatch < TranTable.ToArray().Length)
                    {
                        int n = TranTable.ToArray().Length;
                        int range = (ibatch + Batch_size) > n ? (n - ibatch) % Batch_size : Batch_size;

                        string[] subtable = new string[range];
                        Array.Copy(TranTable.ToArray(), ibatch, subtable, 0, range);

                        var arr = "'" + string.Join("','", subtable.Select(v => v?.Replace("'", "''"))) + "'";
                        DeleteByListNoDoctoCuentas(arr);
                        ibatch += Batch_size;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DeleteBeforeUploadTraslado: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Same statement shape as DeleteByListNoDocto, run against the account table and its
        /// CuentaContable column.
        /// </summary>
        public int DeleteByListNoDoctoCuentas(string DoctoPago)
        {
            try
            {
                if (!string.IsNullOrEmpty(DoctoPago))
                {
                    var strsql = string.Format("DELETE FROM {0} WHERE {1} in ({2});","CuentasContablesQuavaria", "CuentaContable", DoctoPago);
                    return Convert.ToInt32(SqlHelper.ExecuteScalar(strsql, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 0));
                }
                return 0;

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetEntityObject: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Works like the account load but is keyed on dates. Stored rows whose fecha matches any
        /// incoming Fecha are deleted first, then Fecha and Valor are bulk-copied into fecha and
        /// valor.
        /// </summary>
        public void CargarDatosEnTableTDC(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                throw new ArgumentException("El DataTable está vacío o no es válido.");
            }
            MessageToSplash("Cargando...", "Verificando Cuentas existentes");
            DeleteBeforeUploadTDC(dataTable);
            string connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.CONN_STRING_BOOK;
            MessageToSplash("Cargando...", "insertando información en Sistema");
            // Usa SqlBulkCopy para cargar el DataTable en la tabla destino
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connectionString))
            {
                // Mapea las columnas del DataTable con las columnas de la tabla SQL Server
                bulkCopy.ColumnMappings.Add("Fecha", "fecha");
                bulkCopy.ColumnMappings.Add("Valor", "valor");


                // Especifica el nombre de la tabla destino
                bulkCopy.DestinationTableName = "tipos_de_cambios_quavaria";

                // Ajusta opciones si es necesario
                bulkCopy.BatchSize = dataTable.Rows.Count; // Tamaño del lote
                bulkCopy.BulkCopyTimeout = 9999; // Tiempo de espera (en segundos)

                try
                {
                    // Ejecuta la inserción masiva
                    bulkCopy.WriteToServer(dataTable);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error al cargar datos: " + ex.Message);
                    throw;
                }
                finally
                {
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Converts each distinct Fecha text with Convert.ToDateTime, which uses the current
        /// culture, to yyyy-MM-dd before building the delete list. Differently written copies of
        /// one date therefore become one key; for example, 1/3/2024 and 01/03/2024 both give the
        /// same value. A text that is not a date throws before any delete is sent.
        /// </summary>
        private void DeleteBeforeUploadTDC(DataTable TablaTemporal)
        {
            try
            {
                if (TablaTemporal == null || TablaTemporal.Rows.Count <= 0)
                    return;
                var TranTable = TablaTemporal.AsEnumerable()
                    .Select(row => row.Field<string>("Fecha"))
                    .Distinct();

                DataTable FechaLimpia = new DataTable();
                FechaLimpia.Columns.Add("Fecha", typeof(string));

                foreach (var item in TranTable)
                {
                    DataRow dataRow = FechaLimpia.NewRow();
                    // A null Fecha becomes DateTime.MinValue through Convert.ToDateTime, giving
                    // 0001-01-01.
                    dataRow["Fecha"] = Convert.ToDateTime(item).ToString("yyyy-MM-dd");
                    FechaLimpia.Rows.Add(dataRow);
                }

                // Distinct runs again because different texts can turn into the same normalised
                // date.
                var TranTableUpdated = FechaLimpia.AsEnumerable()
                    .Select(row => row.Field<string>("Fecha"))
                    .Distinct();

                if (TranTableUpdated == null || TranTableUpdated.ToArray().Length == 0)
                    return;
                var Batch_size = 500;
                int ibatch;
                ibatch = 0;

                try
                {
                    while (ibatch < TranTableUpdated.ToArray().Length)
                    {
                        int n = TranTableUpdated.ToArray().Length;
                        int range = (ibatch + Batch_size) > n ? (n - ibatch) % Batch_size : Batch_size;

                        string[] subtable = new string[range];
                        Array.Copy(TranTableUpdated.ToArray(), ibatch, subtable, 0, range);

                        // Values are joined without quote escaping; they are the yyyy-MM-dd
                        // strings produced above.
                        var arr = "'" + string.Join("','", subtable) + "'";
                        DeleteByListNoDoctoTDC(arr);
                        ibatch += Batch_size;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DeleteBeforeUploadTraslado: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletes rate rows by date. The IN list holds yyyy-MM-dd literals that SQL Server
        /// converts for comparison with the DATE column.
        /// </summary>
        public int DeleteByListNoDoctoTDC(string DoctoPago)
        {
            try
            {
                if (!string.IsNullOrEmpty(DoctoPago))
                {
                    var strsql = string.Format("DELETE FROM {0} WHERE {1} in ({2});", "tipos_de_cambios_quavaria", "Fecha", DoctoPago);
                    return Convert.ToInt32(SqlHelper.ExecuteScalar(strsql, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 0));
                }
                return 0;

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetEntityObject: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Collects .xls and .xlsx files from the folder and all its subfolders. The *.xls pattern
        /// also matches .xlsx names, because Windows matches three-letter extension patterns that
        /// way. The extension filter therefore keeps only true .xls files, and each .xlsx file is
        /// added once, by the second search. Errors show a message and return whatever was found up
        /// to that point.
        /// </summary>
        public List<string> ObtenerArchivosExcel(string rutaRaiz)
        {
            List<string> archivosExcel = new List<string>();
            try
            {
                string[] archivosXls = Directory.GetFiles(rutaRaiz, "*.xls", SearchOption.AllDirectories)
                    .Where(f => string.Equals(Path.GetExtension(f), ".xls", StringComparison.OrdinalIgnoreCase))
                    .ToArray();
                archivosExcel.AddRange(archivosXls);

                string[] archivosXlsx = Directory.GetFiles(rutaRaiz, "*.xlsx", SearchOption.AllDirectories);
                archivosExcel.AddRange(archivosXlsx);
            }
            catch (Exception rr)
            {
                MessageBox.Show("Error al buscar archivos: " + rr.Message);
            }

            return archivosExcel;
        }

        /// <summary>
        /// Target layout for the client reader. The names are the sheet's own header texts plus
        /// three Moneda_ names, which the reader assigns by position to the repeated Moneda
        /// headers. RenombrarColumnasclientes later turns these into database names.
        /// </summary>
        private DataTable CreateDocumentDataTablecliente()
        {
            DataTable dataTable = new DataTable("DocumentData");
            dataTable.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("Deudor", typeof(long)),
                new DataColumn("Asignación", typeof(string)),
                new DataColumn("Texto Cab.documento", typeof(string)),
                new DataColumn("Referencia", typeof(string)),
                new DataColumn("N°documento", typeof(long)),
                new DataColumn("Clase", typeof(string)),
                new DataColumn("Fecha contab.", typeof(DateTime)),
                new DataColumn("ClvCT", typeof(long)),
                new DataColumn("Texto", typeof(string)),
                new DataColumn("Imp. Moneda Fuerte", typeof(double)),
                new DataColumn("Moneda_ImpMonFuerte", typeof(string)),
                new DataColumn("Importe Moneda Local", typeof(double)),
                new DataColumn("Moneda_ImpMonLocal", typeof(string)),
                new DataColumn("Importe Moneda Docto.", typeof(double)),
                new DataColumn("Moneda_ImpMonDocto", typeof(string)),
                new DataColumn("Tipo de cambi", typeof(double)),
                new DataColumn("Doc.comp.", typeof(long)),
                new DataColumn("Compensación", typeof(DateTime)),
                new DataColumn("Tipo de cambio", typeof(double)),
                new DataColumn("Cta Mayor Per/Gan", typeof(string)),
                new DataColumn("Descrip. Cuenta", typeof(string)),
                new DataColumn("Usuario", typeof(string))
            });
            return dataTable;
        }

        /// <summary>
        /// Supplier layout. It is identical to the client layout except for the first column,
        /// Acreedor instead of Deudor.
        /// </summary>
        private DataTable CreateDocumentDataproveedor()
        {
            DataTable dataTable = new DataTable("DocumentData");
            dataTable.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("Acreedor", typeof(long)),
                new DataColumn("Asignación", typeof(string)),
                new DataColumn("Texto Cab.documento", typeof(string)),
                new DataColumn("Referencia", typeof(string)),
                new DataColumn("N°documento", typeof(long)),
                new DataColumn("Clase", typeof(string)),
                new DataColumn("Fecha contab.", typeof(DateTime)),
                new DataColumn("ClvCT", typeof(long)),
                new DataColumn("Texto", typeof(string)),
                new DataColumn("Imp. Moneda Fuerte", typeof(double)),
                new DataColumn("Moneda_ImpMonFuerte", typeof(string)),
                new DataColumn("Importe Moneda Local", typeof(double)),
                new DataColumn("Moneda_ImpMonLocal", typeof(string)),
                new DataColumn("Importe Moneda Docto.", typeof(double)),
                new DataColumn("Moneda_ImpMonDocto", typeof(string)),
                new DataColumn("Tipo de cambi", typeof(double)),
                new DataColumn("Doc.comp.", typeof(long)),
                new DataColumn("Compensación", typeof(DateTime)),
                new DataColumn("Tipo de cambio", typeof(double)),
                new DataColumn("Cta Mayor Per/Gan", typeof(string)),
                new DataColumn("Descrip. Cuenta", typeof(string)),
                new DataColumn("Usuario", typeof(string))
            });
            return dataTable;
        }

        /// <summary>
        /// Reads the first sheet of a client workbook. Headers come from row 6 starting at column 1
        /// (zero-based) until the first blank one, and each header is mapped to the column of the
        /// same name. A row is added when any mapped cell has text. Values are converted with
        /// TryParse to the column's type; a failed parse gives DBNull for dates and 0 for numbers.
        /// Any exception returns null, which the handler lists as a file without information.
        /// </summary>
        public DataTable LeerExcelGenerarDataTablecliente(string filePath)
        {
            DataTable dataTable = CreateDocumentDataTablecliente(); // Crear tabla con encabezados predefinidos

            try
            {
                string sheetName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(filePath);

                DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                int headerRow = 6; // Fila donde están los encabezados
                int startColumn = 1; // Desde qué columna comienza el contenido


                // Mapeo de columnas basado en los encabezados de Excel
                Dictionary<string, int> columnMapping = new Dictionary<string, int>();


                // Leer encabezados (nombres de columnas en Excel)
                int colIndex = startColumn;
                int i = 1;
                while (!string.IsNullOrWhiteSpace(worksheet.Cells[headerRow, colIndex].Value.TextValue))
                {
                    string columnNameraw = worksheet.Cells[headerRow, colIndex].Value.TextValue ?? "";
                    string columnName = columnNameraw.Trim();
                    Console.WriteLine($"[{colIndex}] Columna leída: '{columnNameraw}' -> Normalizada: '{columnName}'");

                    if (dataTable.Columns.Contains(columnName))
                    {
                        columnMapping[columnName] = colIndex;
                    }
                    else
                    {
                        Console.WriteLine("'" + columnName + "' NO existe en DataTable");
                    }

                    // Three headers that read exactly Moneda map, from left to right, to
                    // Moneda_ImpMonFuerte, Moneda_ImpMonLocal and Moneda_ImpMonDocto. A fourth
                    // becomes Moneda_Extra4, which the layout lacks, so it is not read. The test
                    // uses the raw text, so a header with surrounding spaces is not renamed. The
                    // plain name Moneda has already failed the first lookup and been logged as
                    // missing.
                    if (columnNameraw == "Moneda")
                    {
                        switch (i)
                        {
                            case 1:
                                columnName = "Moneda_ImpMonFuerte";
                                break;
                            case 2:
                                columnName = "Moneda_ImpMonLocal";
                                break;
                            case 3:
                                columnName = "Moneda_ImpMonDocto";
                                break;
                            default:
                                columnName = $"Moneda_Extra{i}";
                                break;
                        }
                        i += 1;
                    }

                    // Second lookup after a possible rename. For headers that were not renamed, it
                    // repeats the first assignment with the same index.
                    if (dataTable.Columns.Contains(columnName))
                    {
                        columnMapping[columnName] = colIndex;
                    }

                    colIndex++;
                }

                // Leer filas de datos a partir de la fila siguiente a los encabezados
                for (int rowIndex = headerRow + 1; rowIndex <= worksheet.Rows.LastUsedIndex; rowIndex++)
                {
                    DataRow dataRow = dataTable.NewRow();
                    bool hasData = false;

                    // Mapear los valores de Excel a las columnas correspondientes del DataTable
                    foreach (var mapping in columnMapping)
                    {
                        string columnName = mapping.Key;
                        int excelColumnIndex = mapping.Value;

                        try
                        {
                            // Obtener el valor de la celda o cadena vacía si no tiene valor
                            string cellValue = worksheet.Cells[rowIndex, excelColumnIndex].Value != null ? worksheet.Cells[rowIndex, excelColumnIndex].Value.ToString().Trim() : "";

                            // Cells are taken as trimmed text. An empty cell leaves its column
                            // DBNull and does not count toward hasData.
                            if (!string.IsNullOrEmpty(cellValue))
                            {
                                hasData = true; // Marcar que la fila tiene al menos un dato

                                // Validar el tipo de datos del DataTable (si es posible convertir, hacerlo)
                                var columnType = dataTable.Columns[columnName].DataType;
                                if (columnType == typeof(DateTime))
                                {
                                    // Rows marked as opening balances get a derived date.
                                    // dataRow[1] is the Asignación column, and it is filled only
                                    // if that column was handled earlier in this loop. The cell is
                                    // already known to be non-empty, so only the literal
                                    // 00.00.0000 reaches the search.
                                    if (dataRow[1].ToString().ToUpper() == "SALDO INICIAL" && columnName == "Fecha contab.")
                                    {
                                        if(string.IsNullOrWhiteSpace(cellValue) || cellValue == "00.00.0000")
                                        {
                                            // Searches the whole used range for the text of
                                            // dataRow[0], the Deudor value. It takes the first
                                            // match whose sheet column 7 (zero-based) holds a date
                                            // other than 00.00.0000, and turns it into 1 December
                                            // of that date's year; for example, 15.03.2023 gives
                                            // 01.12.2023. If no match qualifies, the cell keeps
                                            // 00.00.0000 and ends up DBNull. A date not in
                                            // dd.MM.yyyy form makes ParseExact throw, and the file
                                            // returns null.
                                            foreach (var celda in worksheet.GetUsedRange().Search(dataRow[0].ToString()))
                                            {
                                                string fecha = Convert.ToString(worksheet.Cells[celda.RowIndex, 7].Value).Trim();
                                                if (!string.IsNullOrWhiteSpace(fecha) && !fecha.Equals("00.00.0000") && !string.IsNullOrWhiteSpace(fecha) && fecha != "00.00.0000")
                                                {
                                                    DateTime nuevafecha = DateTime.ParseExact(fecha, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                                                    int year = nuevafecha.Year;
                                                    cellValue = $"01.12.{year}";
                                                    break;
                                                }
                                                    
                                            }
                                        }
                                            
                                    }

                                    // TryParse uses the current culture, so how 01.12.2023 is read
                                    // depends on the machine's regional settings.
                                    if (DateTime.TryParse(cellValue, out DateTime dateValue))
                                    {
                                        dataRow[columnName] = dateValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = DBNull.Value;
                                    }
                                }
                                else if (columnType == typeof(double))
                                {
                                    if (double.TryParse(cellValue, out double doubleValue))
                                    {
                                        dataRow[columnName] = doubleValue;
                                    }
                                    else
                                    {
                                        // An amount that cannot be parsed is stored as 0 rather
                                        // than DBNull.
                                        dataRow[columnName] = 0;
                                    }
                                }
                                else if (columnType == typeof(int))
                                {
                                    if (int.TryParse(cellValue, out int intValue))
                                    {
                                        dataRow[columnName] = intValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0;
                                    }
                                }
                                else if (columnType == typeof(long))
                                {
                                    if (long.TryParse(cellValue, out long longValue))
                                    {
                                        dataRow[columnName] = longValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0L;
                                    }
                                }
                                else
                                {
                                    // Por defecto, tratar como texto
                                    dataRow[columnName] = cellValue;
                                }
                            }
                        }
                        catch (Exception cellEx)
                        {
                            throw new Exception($"Error processing column '{columnName}' in row {rowIndex}: {cellEx.Message}");
                        }
                    }

                    // Solo agregar fila si tiene al menos un valor
                    if (hasData)
                    {
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return null;
            }

            return dataTable;
        }

        /// <summary>
        /// Supplier reader. It follows the same steps as LeerExcelGenerarDataTablecliente on the
        /// supplier layout, so the opening-balance search uses the Acreedor value in column 0.
        /// </summary>
        public DataTable LeerExcelGenerarDataTableproveedores(string filePath)
        {
            DataTable dataTable = CreateDocumentDataproveedor(); // Crear tabla con encabezados predefinidos

            try
            {
                string sheetName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(filePath);

                DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                int headerRow = 6; // Fila donde están los encabezados
                int startColumn = 1; // Desde qué columna comienza el contenido


                // Mapeo de columnas basado en los encabezados de Excel
                Dictionary<string, int> columnMapping = new Dictionary<string, int>();


                // Leer encabezados (nombres de columnas en Excel)
                int colIndex = startColumn;
                int i = 1;
                while (!string.IsNullOrWhiteSpace(worksheet.Cells[headerRow, colIndex].Value.TextValue))
                {
                    string columnNameraw = worksheet.Cells[headerRow, colIndex].Value.TextValue ?? "";
                    string columnName = columnNameraw.Trim();
                    Console.WriteLine($"[{colIndex}] Columna leída: '{columnNameraw}' -> Normalizada: '{columnName}'");

                    if (dataTable.Columns.Contains(columnName))
                    {
                        columnMapping[columnName] = colIndex;
                    }
                    else
                    {
                        Console.WriteLine("'" + columnName + "' NO existe en DataTable");
                    }

                    // Same positional Moneda renaming as in the client reader, with its own
                    // counter starting at 1 for each file.
                    if (columnNameraw == "Moneda")
                    {
                        switch (i)
                        {
                            case 1:
                                columnName = "Moneda_ImpMonFuerte";
                                break;
                            case 2:
                                columnName = "Moneda_ImpMonLocal";
                                break;
                            case 3:
                                columnName = "Moneda_ImpMonDocto";
                                break;
                            default:
                                columnName = $"Moneda_Extra{i}";
                                break;
                        }
                        i += 1;
                    }

                    if (dataTable.Columns.Contains(columnName))
                    {
                        columnMapping[columnName] = colIndex;
                    }

                    colIndex++;
                }

                // Leer filas de datos a partir de la fila siguiente a los encabezados
                for (int rowIndex = headerRow + 1; rowIndex <= worksheet.Rows.LastUsedIndex; rowIndex++)
                {
                    DataRow dataRow = dataTable.NewRow();
                    bool hasData = false;

                    // Mapear los valores de Excel a las columnas correspondientes del DataTable
                    foreach (var mapping in columnMapping)
                    {
                        string columnName = mapping.Key;
                        int excelColumnIndex = mapping.Value;

                        try
                        {
                            // Obtener el valor de la celda o cadena vacía si no tiene valor
                            string cellValue = worksheet.Cells[rowIndex, excelColumnIndex].Value != null ? worksheet.Cells[rowIndex, excelColumnIndex].Value.ToString().Trim() : "";

                            if (!string.IsNullOrEmpty(cellValue))
                            {
                                hasData = true; // Marcar que la fila tiene al menos un dato

                                // Validar el tipo de datos del DataTable (si es posible convertir, hacerlo)
                                var columnType = dataTable.Columns[columnName].DataType;
                                if (columnType == typeof(DateTime))
                                {
                                    // dataRow[1] is Asignación here too, because the supplier
                                    // layout keeps the client column order after the first column.
                                    if (dataRow[1].ToString().ToUpper() == "SALDO INICIAL" && columnName == "Fecha contab.")
                                    {
                                        if (string.IsNullOrWhiteSpace(cellValue) || cellValue == "00.00.0000")
                                        {
                                            foreach (var celda in worksheet.GetUsedRange().Search(dataRow[0].ToString()))
                                            {
                                                string fecha = Convert.ToString(worksheet.Cells[celda.RowIndex, 7].Value).Trim();
                                                if (!string.IsNullOrWhiteSpace(fecha) && !fecha.Equals("00.00.0000") && !string.IsNullOrWhiteSpace(fecha) && fecha != "00.00.0000")
                                                {
                                                    DateTime nuevafecha = DateTime.ParseExact(fecha, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                                                    int year = nuevafecha.Year;
                                                    cellValue = $"01.12.{year}";
                                                    break;
                                                }

                                            }
                                        }

                                    }

                                    if (DateTime.TryParse(cellValue, out DateTime dateValue))
                                    {
                                        dataRow[columnName] = dateValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = DBNull.Value;
                                    }
                                }
                                else if (columnType == typeof(double))
                                {
                                    if (double.TryParse(cellValue, out double doubleValue))
                                    {
                                        dataRow[columnName] = doubleValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0;
                                    }
                                }
                                else if (columnType == typeof(int))
                                {
                                    if (int.TryParse(cellValue, out int intValue))
                                    {
                                        dataRow[columnName] = intValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0;
                                    }
                                }
                                else if (columnType == typeof(long))
                                {
                                    if (long.TryParse(cellValue, out long longValue))
                                    {
                                        dataRow[columnName] = longValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = 0L;
                                    }
                                }
                                else
                                {
                                    // Por defecto, tratar como texto
                                    dataRow[columnName] = cellValue;
                                }
                            }
                        }
                        catch (Exception cellEx)
                        {
                            throw new Exception($"Error processing column '{columnName}' in row {rowIndex}: {cellEx.Message}");
                        }
                    }

                    // Solo agregar fila si tiene al menos un valor
                    if (hasData)
                    {
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return null;
            }

            return dataTable;
        }

        /// <summary>
        /// Renames reader columns to the names passed to BulkIns. Entries that map a name to itself
        /// change nothing, Referencia has no entry and keeps its name, and columns that are missing
        /// are skipped. Usuario becomes UsuarioClientes, which keeps it apart from the USUARIO
        /// column the handler adds.
        /// </summary>
        private void RenombrarColumnasclientes(DataTable dt)
        {
            var columnas = new Dictionary<string, string>
        {
            { "Deudor", "Deudor" }, 
            { "Asignación", "Asignacion" },
            { "Texto Cab.documento", "TextoCabDocumento" },
            { "N°documento", "NoDocumento" },
            { "Clase", "Clase" },
            { "Fecha contab.", "FechaContab" },
            { "ClvCT", "ClvCT" },
            { "Texto", "Texto" },
            { "Imp. Moneda Fuerte", "ImpMonedaFuerte" },
            { "Moneda_ImpMonFuerte", "MonedaFuerte" },
            { "Importe Moneda Local", "ImporteMonedaLocal" },
            { "Moneda_ImpMonLocal", "MonedaLocal" },
            { "Importe Moneda Docto.", "ImporteMonedaDocto" },
            { "Moneda_ImpMonDocto", "MonedaDocto" },
            { "Tipo de cambi", "TipoDeCambioCompensacion" },
            { "Doc.comp.", "DocComp" },
            { "Compensación", "Compensacion" },
            { "Tipo de cambio", "TipoDeCambioDocto" },
            { "Cta Mayor Per/Gan", "CtaMayorPerGan" },
            { "Descrip. Cuenta", "DescripCuenta" },
            { "Usuario", "UsuarioClientes" }
        };

            // Each rename runs once. No entry's new name equals a different entry's old name, so
            // the order of entries does not change the outcome.
            foreach (var columna in columnas)
            {
                if (dt.Columns.Contains(columna.Key))
                {
                    dt.Columns[columna.Key].ColumnName = columna.Value;
                }
            }
        }

        /// <summary>
        /// Supplier counterpart of RenombrarColumnasclientes. Only the Acreedor entry and the
        /// Usuario target, UsuarioProveedores, differ from the client map.
        /// </summary>
        private void RenombrarColumnasprovedores(DataTable dt)
        {
            var columnas = new Dictionary<string, string>
        {
            { "Acreedor", "Acreedor" },
            { "Asignación", "Asignacion" },
            { "Texto Cab.documento", "TextoCabDocumento" },
            { "N°documento", "NoDocumento" },
            { "Clase", "Clase" },
            { "Fecha contab.", "FechaContab" },
            { "ClvCT", "ClvCT" },
            { "Texto", "Texto" },
            { "Imp. Moneda Fuerte", "ImpMonedaFuerte" },
            { "Moneda_ImpMonFuerte", "MonedaFuerte" },
            { "Importe Moneda Local", "ImporteMonedaLocal" },
            { "Moneda_ImpMonLocal", "MonedaLocal" },
            { "Importe Moneda Docto.", "ImporteMonedaDocto" },
            { "Moneda_ImpMonDocto", "MonedaDocto" },
            { "Tipo de cambi", "TipoDeCambioCompensacion" },
            { "Doc.comp.", "DocComp" },
            { "Compensación", "Compensacion" },
            { "Tipo de cambio", "TipoDeCambioDocto" },
            { "Cta Mayor Per/Gan", "CtaMayorPerGan" },
            { "Descrip. Cuenta", "DescripCuenta" },
            { "Usuario", "UsuarioProveedores" }
        };

            foreach (var columna in columnas)
            {
                if (dt.Columns.Contains(columna.Key))
                {
                    dt.Columns[columna.Key].ColumnName = columna.Value;
                }
            }
        }
    }

}
