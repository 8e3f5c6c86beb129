/*
 * Imports a spreadsheet of RFC records into a database table and shows them in a read-only grid.
 * The import button handler first makes sure the destination table exists. It then reads the
 * chosen .xlsx workbook into a string DataTable, drops rows with an empty RFC and binds the rest
 * to the grid. Finally it replaces, inside one transaction, the stored rows for every RFC in the
 * file: the old rows are deleted in batches of 500 and the new ones are bulk-copied. The shared
 * `splash` field holds one wait form: `MessageToSplash` creates or updates it while work runs, and
 * `CloseSplash` disposes it on success or failure.
 */
using LORVAVEX.MINETRA.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ClosedXML.Excel;
using DevExpress.XtraLayout.Utils;
using DevExpress.Spreadsheet;
using System.Text.RegularExpressions;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.PROCNASA.DataAccess;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.WinForms;
using DevExpress.XtraEditors.Repository;
namespace DrataNo.Forms.Transportistas
{
    /// <summary>
    /// Ribbon form whose single "Importar tipos de operación" button drives the whole import; the
    /// grid and ribbon controls come from InitializeComponent.
    /// </summary>
    public class xGRC100010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Null whenever no wait form is open; MessageToSplash creates it lazily and CloseSplash
        /// disposes it and resets it to null.
        /// </summary>
        private SplashScreenManager splash;

        /// <summary>
        /// InitializeComponent also hooks the Load and ItemClick handlers, so both depend on this
        /// call.
        /// </summary>
        public xGRC100010()
        {
            InitializeComponent();
        }
        private void ImportbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Runs before the file dialog, so the table is created even when the user then
                // cancels.
                CreateTypeOperation();
                string rutaArchivo = SeleccionarArchivoXlsx();

                // No wait form has been shown yet at this point (LeerArchivoXlsx shows the first
                // one), so returning without CloseSplash leaves nothing open.
                if (string.IsNullOrEmpty(rutaArchivo))
                {
                    return; // El usuario canceló la selección
                }

                // Field<string>("RFC") needs a column named exactly RFC in the first sheet's
                // header row. If no row has an RFC, CopyToDataTable throws on the empty sequence,
                // and the catch below closes the wait form and rethrows.
                DataTable dataTable = LeerArchivoXlsx(rutaArchivo)
                                     .AsEnumerable()
                                     .Where(row => !string.IsNullOrEmpty(row.Field<string>("RFC")))
                                     .CopyToDataTable();
                // Clearing the source and the columns first stops the previous import's column
                // layout from carrying over to a file with different headers.
                TipogridControl.DataSource = null;

                TipogridView.Columns.Clear();

                TipogridView.OptionsBehavior.AutoPopulateColumns = true;
                TipogridView.OptionsView.ColumnAutoWidth = true;


                TipogridControl.DataSource = dataTable;
                // Columns are rebuilt from the new table, so the read-only loop below must run
                // after this point to reach them.
                TipogridView.PopulateColumns();
                //OPcionalmente mejorar visibilidad
                TipogridView.BestFitColumns();

                // Opcional: Ajustar la altura de las filas para ver contenido completo
                if (TipogridControl.MainView is GridView gridView)
                {
                    gridView.OptionsView.RowAutoHeight = true;

                    // Bloquear edición de celdas después de establecer el origen de datos
                    foreach (GridColumn column in gridView.Columns)
                    {
                        column.OptionsColumn.AllowEdit = false; // Deshabilitar la edición
                        column.OptionsColumn.ReadOnly = true;  // Marcar como de solo lectura
                    }
                }


                // Cargar los datos en la tabla correspondiente
                CargarDatosEnTable(dataTable);

                // Cerrar el SplashScreen
                CloseSplash();

                // Reached only after the transaction in CargarDatosEnTable has committed; any
                // exception there skips this message.
                MessageBox.Show("Proceso finalizado correctamente", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                // Closes the wait form before rethrowing, so a failed import does not leave it on
                // screen.
                CloseSplash();
                throw;
            }
        }

        /// <summary>
        /// Shows the form's designer Name ("xGRC100010") in the base form's status item.
        /// </summary>
        private void xGRC100010_Load(object sender, EventArgs e)
        {
            FormNameBarStaticItem.Caption = this.Name;
        }
        /// <summary>
        /// Returns the full path of the chosen .xlsx file, or an empty string on cancel, which the
        /// caller treats as "stop".
        /// </summary>
        public string SeleccionarArchivoXlsx()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Archivos de Excel (*.xlsx)|*.xlsx",
                Title = "Seleccione un archivo de Excel"
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }

            return string.Empty; // El usuario canceló la selección
        }

        public static string CleanAndExtractEmails(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            // Expresión regular para extraer correos electrónicos
            string emailPattern = @"[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}";

            // Buscar correos en el texto
            MatchCollection matches = Regex.Matches(input, emailPattern);

            // Usar HashSet para eliminar duplicados automáticamente (ignorando mayúsculas/minúsculas)
            HashSet<string> uniqueEmails = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Add returns false for a duplicate and keeps the first spelling, so the casing in the
            // result comes from the first occurrence.
            foreach (Match match in matches)
            {
                uniqueEmails.Add(match.Value);
            }

            // Unir los correos en una cadena separados por "; "
            return string.Join("; ", uniqueEmails);
        }

        /// <summary>
        /// Reads every worksheet into one string table. Column names come only from the first
        /// sheet's header row, and each sheet's first row is skipped as a header. On any error it
        /// shows a message box and returns whatever rows were read so far instead of throwing.
        /// </summary>
        public DataTable LeerArchivoXlsx(string rutaArchivo)
        {
            MessageToSplash("Cargando...", "Leyendo y procesando excel");
            DataTable dataTable = new DataTable();

            try
            {
                Workbook workbook = new Workbook();
                workbook.LoadDocument(rutaArchivo);

                foreach (Worksheet worksheet in workbook.Worksheets)
                {
                    CellRange usedRange = worksheet.GetUsedRange();

                    // Columns are added only while the table is still empty, so later sheets must
                    // use the same column order as the first one.
                    if (dataTable.Columns.Count == 0)
                    {
                        for (int col = 0; col < usedRange.ColumnCount; col++)
                        {
                            // Blank header cells are skipped, so a blank header in the middle
                            // shifts the columns after it one position to the left.
                            string columnName = usedRange[0, col].Value.ToString();

                            // Asegurarnos de que el nombre de la columna no sea vacío
                            if (!string.IsNullOrEmpty(columnName))
                            {
                                dataTable.Columns.Add(columnName);
                            }
                        }
                    }

                    // Starts at 1 to skip each sheet's header row; row indexes are relative to the
                    // used range, not to the sheet.
                    for (int row = 1; row < usedRange.RowCount; row++)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        // Copies exactly the first five cells by position into the first five
                        // columns, whatever their headers say. The header row therefore needs at
                        // least five non-blank names, or the indexer throws and the catch below
                        // ends the read.
                        for (int col = 0; col < 5; col++)
                        {
                            // Limpiar las celdas de datos también
                            dataRow[col] = usedRange[row, col].Value.ToString().Trim();
                        }

                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"LeerArchivoXlsx:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // Columns were added without a type and so hold strings, which is what the
            // Field<string> calls in the caller and in the delete step expect.
            return dataTable;
        }

        /// <summary>
        /// Replaces the stored rows for each RFC in the table with the table's rows. It throws
        /// ArgumentException on a null or empty table before it opens any connection.
        /// </summary>
        public void CargarDatosEnTable(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                throw new ArgumentException("El DataTable está vacío o no es válido.");
            }

            MessageToSplash("Cargando...", "Verificando RFCS Existentes");

            // Obtener la cadena de conexión
            string connectionString = CONFIG.CONN_STRING_BOOK;

            // The deletes and the bulk copy run in one transaction, so a copy that fails leaves
            // the RFCs' earlier rows in place.
            using SqlConnection connection = new SqlConnection(connectionString);
            // The connection and transaction are using declarations, so they are disposed when the
            // method returns. If Commit has not run by then, the deletes are rolled back.
            connection.Open();
            using SqlTransaction transaction = connection.BeginTransaction();

            //Borrar antes de insertar
            DeleteBeforeUpload(dataTable, connection, transaction);

            MessageToSplash("Cargando...", "insertando información en Sistema");

            // Passing the transaction makes the copy part of the same unit of work as the deletes
            // done just above.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction))
            {
                // Configurar el mapeo de columnas
                bulkCopy.ColumnMappings.Add("Nombre", "Nombre");
                // Source names must match the spreadsheet headers exactly, including the accent.
                // If a mapped source column is missing, WriteToServer throws and nothing commits.
                bulkCopy.ColumnMappings.Add("Dirección de correo electrónico", "CorreoElectronico");
                bulkCopy.ColumnMappings.Add("RFC", "RFC");
                bulkCopy.ColumnMappings.Add("Clasificacion", "Clasificacion");
                bulkCopy.ColumnMappings.Add("Clave Sociedad", "clavesociedad");

                // Establecer la tabla destino
                bulkCopy.DestinationTableName = "TipoOperacionQuavaria";

                // Configuración opcional para mejorar rendimiento
                bulkCopy.BatchSize = dataTable.Rows.Count;
                // BatchSize equals the row count, so all rows go to the server as one batch; the
                // timeout is in seconds.
                bulkCopy.BulkCopyTimeout = 9999;

                try
                {
                    // Escribir los datos en el servidor
                    bulkCopy.WriteToServer(dataTable);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error al cargar datos: " + ex.Message);
                    // Rethrowing skips the Commit below, so the earlier deletes are undone when
                    // the transaction is disposed.
                    throw; // Relanzar la excepción para que el llamador pueda manejarla
                }
                finally
                {
                    bulkCopy.Close();
                }
            }

            // Commit must stay after the bulk copy; moving it before the copy would keep the
            // deletes even if the copy failed.
            transaction.Commit();
        }

        /// <summary>
        /// Deletes the existing rows for every distinct RFC in the table, 500 RFCs per DELETE, on
        /// the caller's connection and transaction. Any failure comes back as a plain Exception
        /// whose message starts with "DeleteBeforeUploadTraslado:".
        /// </summary>
        private void DeleteBeforeUpload(DataTable TablaTemporal, SqlConnection connection, SqlTransaction transaction)
        {
            try
            {
                if (TablaTemporal == null || TablaTemporal.Rows.Count <= 0) return;

                // Distinct uses ordinary case-sensitive string equality, so "ABC" and "abc" count
                // as two RFCs.
                IEnumerable<string> RFCRFCsDistintos = TablaTemporal.AsEnumerable().Select(row => row.Field<string>("RFC")).Distinct();

                if (RFCRFCsDistintos == null || RFCRFCsDistintos.ToArray().Length == 0) return;

                // Lote pequeño de 500 registros
                const int batchSize = 500;
                int i = 0;

                try
                {
                    while (i < RFCRFCsDistintos.ToArray().Length)
                    {
                        // Tomar el rango deseado
                        int totalDistinctRows = RFCRFCsDistintos.ToArray().Length;
                        // With 1200 distinct RFCs the batches are i=0 → 500, i=500 → 500, and
                        // i=1000 → (1200-1000)%500 = 200; the loop then ends at i=1500.
                        int rowsToTake = (i + batchSize > totalDistinctRows) ? (totalDistinctRows - i) % batchSize : batchSize;
                        string[] range = new string[rowsToTake];

                        // Usar Array.Copy para tomar las filas del rango
                        Array.Copy(RFCRFCsDistintos.ToArray(), i, range, 0, rowsToTake);

                        // Transformar el range en una lista separada por comas con comillas simples
                        string rfcList = "'" + string.Join("','", range.Select(rfc => rfc?.Replace("'", "''"))) + "'";
                        // Single quotes inside each RFC were doubled just above so that each value
                        // stays inside its quoted literal; the count returned is discarded.
                        _ = DeleteByListNoDocto(rfcList, connection, transaction);

                        // Incrementar el índice para el próximo lote
                        i += batchSize;
                    }
                }
                catch (Exception e)
                {
                    // A failed batch is written to the console and passed on, so the remaining
                    // batches and the bulk insert are skipped.
                    Console.WriteLine(e.Message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DeleteBeforeUploadTraslado: {0}", ex.Message));
            }
        }


        /// <summary>
        /// Runs one DELETE with the given text inserted as the IN list, so the caller must pass
        /// already quoted and escaped values. An empty or null list returns 0 without touching the
        /// database.
        /// </summary>
        public int DeleteByListNoDocto(string DoctoPago, SqlConnection connection, SqlTransaction transaction)
        {
            try
            {
                // Solo realizar la consulta si DoctoPago no es nulo o vacío
                if (!string.IsNullOrEmpty(DoctoPago))
                {
                    var iValor = SqlHelper.ExecuteScalar(string.Format("DELETE FROM {0} WHERE {1} in ({2});",
                                                                      "tipooperacionQuavaria", "RFC", DoctoPago
                                                                      ),
                                                                            connection, transaction, 0);
                    // Convert.ToInt32 turns a null scalar into 0, so the result is whatever value
                    // SqlHelper.ExecuteScalar returns, converted to int.
                    return Convert.ToInt32(iValor);

                }
                return 0; // Retorna 0 si el parámetro es nulo o vacío
            }
            catch (Exception ex)
            {
                // Errors are rethrown with the "GetEntityObject:" prefix, and the original
                // exception type is not kept.
                throw new Exception(string.Format("GetEntityObject: {0}", ex.Message));
            }
        }
        /// <summary>
        /// Safe to call when no wait form exists. It disposes and nulls the manager so that the
        /// next MessageToSplash builds a fresh one.
        /// </summary>
        private void CloseSplash()
        {
            if (splash != null)
            {
                if (splash.IsSplashFormVisible)
                {
                    splash.CloseWaitForm();
                }
                splash.Dispose();  // Liberar los recursos del SplashScreen
                splash = null;
            }
        }

        /// <summary>
        /// Creates the wait form on first use, shows it if hidden, and then updates its two text
        /// lines; later calls only change the text.
        /// </summary>
        private void MessageToSplash(string _caption, string _description)
        {
            // Verifica si el SplashScreen ya está inicializado
            if (splash == null)
            {
                splash = new SplashScreenManager(
                    this,
                    typeof(LORVAVEX.MINETRA.WinForms.WaitForm1),
                    false,
                    false);
            }

            // Muestra el SplashScreen si no está visible
            if (!splash.IsSplashFormVisible)
            {
                splash.ShowWaitForm();
            }

            // Actualiza el mensaje del SplashScreen
            splash.SetWaitFormCaption(_caption);
            splash.SetWaitFormDescription(_description);
        }

        /// <summary>
        /// Creates the destination table if no table with that name is listed in
        /// INFORMATION_SCHEMA.TABLES. Its five text columns are the destinations of the bulk-copy
        /// mappings, and Id is filled by the identity.
        /// </summary>
        private void CreateTypeOperation()
        {
            // Runs on CONFIG.SystemConnectionString, while the import itself uses
            // CONFIG.CONN_STRING_BOOK.
            var iValor = SqlHelper.ExecuteNonQuery(string.Format(@"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'TipoOperacionQuavaria')
                            BEGIN
                                CREATE TABLE tipooperacionQuavaria (
                                    Id INT IDENTITY(1,1) PRIMARY KEY,
                                    Nombre VARCHAR(max),
                                    CorreoElectronico VARCHAR(max),
                                    RFC VARCHAR(max),
                                    Clasificacion VARCHAR(max),
                                    clavesociedad VARCHAR(max)
                                );
                            END")
                                                   , CONFIG.SystemConnectionString, 999);
        }

        /// <summary>
        /// Deletes rows matching (RFC, TipoTransportista) pairs, 500 pairs per statement, outside
        /// any transaction. For example, a row with RFC O'X and type A becomes ('O''X', 'A').
        /// Errors are wrapped with this method's name.
        /// </summary>
        private void DeleteBeforeUploadTrasladoPorTipo(DataTable TablaTemporal)
        {

            try
            {


                // Extraer pares (RFC, TipoTransportista)
                var rfcTipoPares = TablaTemporal.AsEnumerable()
                 .Select(row => new
                 {
                     RFC = row.Field<string>("RFC"),
                     TipoTransportista = row.Field<string>("TipoTransportista")
                 });

                const int batchSize = 500; // Número máximo de registros por lote
                // rfcTipoPares is a deferred query, so Count here and each Skip/Take below
                // enumerate the table again.
                int totalRows = rfcTipoPares.Count();

                // With 1200 rows the batches take 500, 500 and Math.Min(500, 200) = 200 pairs.
                for (int i = 0; i < totalRows; i += batchSize)
                {
                    // Obtener el rango del lote actual
                    var minibatch = rfcTipoPares
                        .Skip(i)
                        .Take(Math.Min(batchSize, totalRows - i))
                        .ToList();


                    // Transformar el minibatch en una lista separada por comas con paréntesis
                    string rfcAndTipoList = string.Join(",", minibatch.Select(item => $"('{item.RFC?.Replace("'", "''")}', '{item.TipoTransportista?.Replace("'", "''")}')"));

                    // Construir la consulta
                    DeleteByRFCAndTipoTransportista(rfcAndTipoList);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DeleteBeforeUploadTrasladoPorTipo: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Inserts the pair list into a row-value IN clause and runs it on its own connection
        /// string, not the import transaction; an empty list returns 0.
        /// </summary>
        public int DeleteByRFCAndTipoTransportista(string rfcAndTipoList)
        {
            try
            {
                if (!string.IsNullOrEmpty(rfcAndTipoList))
                {
                    // Construir la consulta
                    string query = $"DELETE FROM {"tipooperacionQuavaria"} WHERE (RFC, TipoTransportista) IN ({rfcAndTipoList});";

                    // Ejecutar la consulta
                    var result = SqlHelper.ExecuteScalar(query, CONFIG.SystemConnectionString, 0);

                    // Convert.ToInt32 gives 0 when the scalar is null.
                    return Convert.ToInt32(result);
                }
                return 0; // Retorna 0 si la lista de pares está vacía
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DeleteByRFCAndTipoTransportista: {0}", ex.Message));
            }
        }


        #region Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up all resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xGRC100010));
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ImportbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.TipogridControl = new DevExpress.XtraGrid.GridControl();
            this.TipogridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipogridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipogridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl.ApplicationButtonImageOptions
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            // 
            // RibbonControl
            // 
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ImportbarButtonItem});
            this.RibbonControl.MaxItemId = 11;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.RibbonControl.Size = new System.Drawing.Size(800, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Size = new System.Drawing.Size(800, 289);
            // 
            // GeneralSmallImageCollection.ImageStream
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "General";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.ImportbarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "herramientas";
            // 
            // ImportbarButtonItem
            // 
            this.ImportbarButtonItem.Caption = "Importar tipos de operación";
            this.ImportbarButtonItem.Id = 10;
            this.ImportbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ImportbarButtonItem.ImageOptions.Image")));
            this.ImportbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ImportbarButtonItem.ImageOptions.LargeImage")));
            this.ImportbarButtonItem.Name = "ImportbarButtonItem";
            this.ImportbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportbarButtonItem_ItemClick);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.TipogridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(800, 289);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(800, 289);
            this.Root.TextVisible = false;
            // 
            // TipogridControl
            // 
            this.TipogridControl.Location = new System.Drawing.Point(12, 12);
            this.TipogridControl.MainView = this.TipogridView;
            this.TipogridControl.MenuManager = this.RibbonControl;
            this.TipogridControl.Name = "TipogridControl";
            this.TipogridControl.Size = new System.Drawing.Size(776, 265);
            this.TipogridControl.TabIndex = 4;
            this.TipogridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.TipogridView});
            // 
            // TipogridView
            // 
            this.TipogridView.GridControl = this.TipogridControl;
            this.TipogridView.Name = "TipogridView";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.TipogridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(780, 269);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // xGRC100010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xGRC100010.IconOptions.Icon")));
            this.Name = "xGRC100010";
            this.Text = "xGRC100010";
            this.Load += new System.EventHandler(this.xGRC100010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipogridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipogridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraBars.BarButtonItem ImportbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Its columns are cleared and regenerated on each import, so the designer does not define
        /// any.
        /// </summary>
        private DevExpress.XtraGrid.GridControl TipogridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView TipogridView;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        #endregion Designer Generated Code
    }
}
