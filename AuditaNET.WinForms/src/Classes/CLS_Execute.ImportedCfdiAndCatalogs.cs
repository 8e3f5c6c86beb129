using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.MINETRA.WinForms.eBook.Forms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.Classes;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Crystal = CrystalDecisions.CrystalReports.Engine;
using CLS_Subset = LORVAVEX.MINETRA.WinForms.eBOOK.CLS_Subset;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {
        private void performComprobantesImportados_Generico(List<string> m_ParameterList)
        {
            try
            {
                Forms.xANC110012 frmComprobantesImportados_Generico = new Forms.xANC110012();
                // A null or empty list, or "1", selects AuditaNET. "0" selects Guardata. Any other
                // value leaves CurrentSatellite at the form's default.
                if (m_ParameterList == null) //Ejecución normal
                    frmComprobantesImportados_Generico.CurrentSatellite = Forms.xANC110012.SatelliteType.AuditaNET;
                else if (m_ParameterList.Count == 0) //Ejecución normal
                    frmComprobantesImportados_Generico.CurrentSatellite = Forms.xANC110012.SatelliteType.AuditaNET;
                else if (m_ParameterList[0] == "1") //"GAB" AuditaNET
                    frmComprobantesImportados_Generico.CurrentSatellite = Forms.xANC110012.SatelliteType.AuditaNET;
                else if (m_ParameterList[0] == "0") //"GA" Guardata
                    frmComprobantesImportados_Generico.CurrentSatellite = Forms.xANC110012.SatelliteType.Guardata;

                performForm(frmComprobantesImportados_Generico);
            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format("performComprobantesImportados_Generico:{0}", err.Message));
            }
        }

        private void performComprobantesImportados_Impuestos(List<string> m_ParameterList)
        {
            try
            {
                Forms.xANC110013 frmComprobantesImportados_Impuestos = new Forms.xANC110013();
                if (m_ParameterList == null) //Ejecución normal
                    frmComprobantesImportados_Impuestos.CurrentSatellite = Forms.xANC110013.SatelliteType.AuditaNET;
                else if (m_ParameterList.Count == 0) //Ejecución normal
                    frmComprobantesImportados_Impuestos.CurrentSatellite = Forms.xANC110013.SatelliteType.AuditaNET;
                else if (m_ParameterList[0] == "1") //"GAB" AuditaNET
                    frmComprobantesImportados_Impuestos.CurrentSatellite = Forms.xANC110013.SatelliteType.AuditaNET;
                else if (m_ParameterList[0] == "0") //"GA" Guardata
                    frmComprobantesImportados_Impuestos.CurrentSatellite = Forms.xANC110013.SatelliteType.Guardata;

                performForm(frmComprobantesImportados_Impuestos);
            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format("performComprobantesImportados_Generico:{0}", err.Message));
            }
        }

        private void performNominasImportadas_Generico(List<string> m_ParameterList)
        {
            try
            {
                Forms.xANC680010 frmNominasImportadas_Generico = new Forms.xANC680010();
                // Same parameter rule as the invoice screens: "0" selects Guardata, while null,
                // empty or "1" selects AuditaNet.
                if (m_ParameterList == null) //Ejecución normal
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680010.SatelliteId.AuditaNet;
                else if (m_ParameterList.Count == 0) //Ejecución normal
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680010.SatelliteId.AuditaNet;
                else if (m_ParameterList[0] == "1") //"GAB" AuditaNET
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680010.SatelliteId.AuditaNet;
                else if (m_ParameterList[0] == "0") //"GA" Guardata
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680010.SatelliteId.Guardata;

                performForm(frmNominasImportadas_Generico);
            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format("performComprobantesImportados_Generico:{0}", err.Message));
            }
        }
        private void performNominasImportadas_GenericoXRangoFecha(List<string> m_ParameterList)
        {          
            try
            {                
                Forms.xANC680011 frmNominasImportadas_Generico = new Forms.xANC680011();
                if (m_ParameterList == null) //Ejecución normal
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680011.SatelliteId.AuditaNet;
                else if (m_ParameterList.Count == 0) //Ejecución normal
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680011.SatelliteId.AuditaNet;
                else if (m_ParameterList[0] == "1") //"GAB" AuditaNET
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680011.SatelliteId.AuditaNet;
                else if (m_ParameterList[0] == "0") //"GA" Guardata
                    frmNominasImportadas_Generico.Satellite = Forms.xANC680011.SatelliteId.Guardata;

                performForm(frmNominasImportadas_Generico);
            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format("performComprobantesImportados_Generico:{0}", err.Message));
            }
        }
        private void performComprobantesImportados2()
        {
            Forms.xANC110011 frm = new Forms.xANC110011();
            performForm(frm);
        }

        private void PerformCompanyConfig()
        {
            CoreFoundation.eBook.EntityObjects.CLS_BookInfo book = new CoreFoundation.eBook.EntityObjects.CLS_BookInfo();
            CoreFoundation.eBOOK.BusinessLayer.CLS_Book bllBook = new CoreFoundation.eBOOK.BusinessLayer.CLS_Book();
            book = bllBook.GetBook("eFact_CompanyInfo");

            using (xEBC110014 frm = new xEBC110014())
            {
                frm.OnlyOneDocument = true;
                frm.BookId = book.Id;
                // ActualFolio is taken as the next folio to assign, so the form opens the last
                // existing document. OnlyOneDocument keeps it on that single document.
                frm.DocumentNumber = book.ActualFolio - 1;
                frm.ShowDialog();
            }
        }

        private void PerformConfigFIEL()
        {
            Forms.Certificados.xANCE100010 newFIEL = new Forms.Certificados.xANCE100010();
            newFIEL.ShowDialog();
        }

        private void PerformCorreoSellosFiel(List<string> ParameterList)
        {
            CLS_FielTemporal_BAL bll = new CLS_FielTemporal_BAL();

            // Without parameters both the FIEL and CSD checks run. One parameter sets only the
            // FIEL flag and leaves CSD off. Two or more set both flags.
            if (ParameterList == null)
            {
                bll.IsFiel = true;
                bll.IsCSD = true;
            }
            else
                if (ParameterList.Count == 1)
            {
                // Each flag parameter is a number, where "0" means false and any other value means
                // true. Text that is not a number throws a FormatException.
                bll.IsFiel = Convert.ToBoolean(Convert.ToInt16(ParameterList[0].ToString()));
                bll.IsCSD = false;
            }
            else
                    if (ParameterList.Count > 1)
            {
                bll.IsFiel = Convert.ToBoolean(Convert.ToInt16(ParameterList[0].ToString()));
                bll.IsCSD = Convert.ToBoolean(Convert.ToInt16(ParameterList[1].ToString()));
            }
            // The third parameter sets how many days ahead the warning goes out. When it is absent
            // the value is 30.
            if (ParameterList != null && ParameterList.Count > 2)
            {
                bll.DiasAvisos = Convert.ToInt16(ParameterList[2].ToString());
            }
            else{
                bll.DiasAvisos = 30;
            }
            bll.CheckAndSendMail();
        }

        public void performEstatusProyectos(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                Forms.Dalnolio.xANC750010 xanc750010 = new Forms.Dalnolio.xANC750010();
                xanc750010.tipoconsulta = ParameterList[0].ToString();
                // AUTOSTART may be in any position and may be part of a longer item, because
                // Contains is used. The first parameter is always used as the query type, so an
                // empty list throws.
                if (ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0)
                {
                    xanc750010.isAuto = true;
                }
                performForm(xanc750010);
            }
            else
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void performGeneralConfig()
        {
            Forms.xANC130010 frm = new Forms.xANC130010();
            performForm(frm);
        }

        private void performBitacora()
        {
            CLS_Bitacora_BAL bllBitacora = new CLS_Bitacora_BAL();
            // Argument 1 selects the user log, while performBitacoraCompany passes 0 for the
            // company log.
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = bllBitacora.GetOrCreateBitacoraSubset(1);
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            // The process list is loaded only when it is missing. Most of the other subset methods
            // in this class test != null, the opposite case.
            if (subsetInfo.Processes == null)
            {
                //Buscar los procesos dados de alta
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            }

            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performBitacoraCompany()
        {
            CLS_BitacoraBAL bllBitacora = new CLS_BitacoraBAL();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = bllBitacora.GetOrCreateBitacoraSubset(0);
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes == null)
            {
                //Buscar los procesos dados de alta
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            }

            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performChartForm()
        {
            Forms.xANR100011 frm = new Forms.xANR100011();
            performForm(frm);
        }

        private void performResumenAnualPagos(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                Forms.xANR140010 frmResumenAnualPagos = new Forms.xANR140010();
                // A list is required here. Its first item picks the satellite, and an empty list
                // throws at this index. A value other than "0" or "1" leaves the form default.
                if (ParameterList[0].ToString() == "1")
                    frmResumenAnualPagos.CurrentSatellite = Forms.xANR140010.SatelliteType.AuditaNET;

                if (ParameterList[0].ToString() == "0")
                    frmResumenAnualPagos.CurrentSatellite = Forms.xANR140010.SatelliteType.Guardata;
                performForm(frmResumenAnualPagos);
            }
            else
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void performResumenAnualPagos2(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                Forms.xANR140011 frmResumenAnualPagos = new Forms.xANR140011();
                if (ParameterList[0].ToString() == "1")
                    frmResumenAnualPagos.CurrentSatellite = Forms.xANR140011.SatelliteType.AuditaNET;

                if (ParameterList[0].ToString() == "0")
                    frmResumenAnualPagos.CurrentSatellite = Forms.xANR140011.SatelliteType.Guardata;
                performForm(frmResumenAnualPagos);
            }
            else
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void performImportXML(string Sucursal = null)
        {
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "Guardata.exe");
            // The login and password are passed as quoted arguments, then the mode token "GAB".
            // The trailing space lets an optional branch argument follow.
            process.StartInfo.Arguments = QuoteArgument(LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login) + " " + QuoteArgument(LORVAVEX.PROCNASA.GLOBAL.gUsuario.Password) + " GAB ";
            // With no branch the command line ends in a space. A null branch and an empty branch
            // both leave the branch argument out, since QuoteArgument returns an empty string for
            // empty input.
            if (Sucursal != null)
            {
                process.StartInfo.Arguments += QuoteArgument(Sucursal);
            }
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            process.Start();
            // Blocks the menu thread until the import program exits, so the caller resumes only
            // after the import has finished.
            process.WaitForExit();
        }

        private void performImportTXT(string Sucursal = null)
        {
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "Guardata.exe");
            // Same command line as performImportXML but with the mode token "GAV". Only this token
            // differs between the two imports.
            process.StartInfo.Arguments = QuoteArgument(LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login) + " " + QuoteArgument(LORVAVEX.PROCNASA.GLOBAL.gUsuario.Password) + " GAV ";

            if (Sucursal != null)
            {
                process.StartInfo.Arguments += QuoteArgument(Sucursal);
            }

            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// Quotes one argument so the command-line parser of the started program reads it back as a
        /// single value. Null or empty input returns an empty string, not a pair of quotes, so that
        /// argument is dropped from the line and the later ones shift position.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            // Each run of backslashes right before a quote is doubled and the quote gets its own
            // backslash. For example a\"b becomes a\\\"b, which parses back to a\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so the closing quote added below is not read as
            // escaped. For example C:\dir\ becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        private void performSuppliers()
        {
            //GetId
            CLS_IntegradorConfigBAL bll = new CLS_IntegradorConfigBAL();
            try
            {
                // A non-positive Id means the configuration was not found. The exception is
                // wrapped and rethrown to the caller rather than shown here.
                int Id = bll.GetId("eIntegradorProveedores");

                if (Id > 0)
                {
                    using (xEBC860010 frm = new xEBC860010())
                    {
                        frm.CtrL_SeguimientoEmpresas1.idConfigIntegrador = Id;
                        frm.ShowDialog();
                    }
                }
                else
                {
                    throw new Exception("No se ha encontrado el book.");
                }
            }
            catch (Exception err)
            {
                throw new Exception(String.Format("CLS_ MenuOption: {0}", err.Message));
            }
        }

        private void performClients()
        {
            //GetId
            CLS_IntegradorConfigBAL bll = new CLS_IntegradorConfigBAL();
            try
            {
                int Id = bll.GetId("eIntegradorClientes");

                if (Id > 0)
                {
                    using (xEBC860010 frm = new xEBC860010())
                    {
                        frm.CtrL_SeguimientoEmpresas1.idConfigIntegrador = Id;
                        frm.ShowDialog();
                    }
                }
                else
                {
                    throw new Exception("No se ha encontrado el book.");
                }
            }
            catch (Exception err)
            {
                throw new Exception(String.Format("CLS_ MenuOption: {0}", err.Message));
            }
        }

        private void performProducts()
        {
            CLS_AdditionalComponentsBAL.eProduct proveedorBAL = new CLS_AdditionalComponentsBAL.eProduct();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = proveedorBAL.GetOrCreateDefaultSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performSupplierProducts()
        {
            CLS_AdditionalComponentsBAL.eProductSupplier proveedorBAL = new CLS_AdditionalComponentsBAL.eProductSupplier();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = proveedorBAL.GetOrCreateDefaultSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performTrabajadorProducts()
        {
            CLS_AdditionalComponentsBAL.eProductTrabajador proveedorBAL = new CLS_AdditionalComponentsBAL.eProductTrabajador();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = proveedorBAL.GetOrCreateDefaultSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performTrabajador()
        {
            CLS_AdditionalComponentsBAL.eTrabajador trabajadorBAL = new CLS_AdditionalComponentsBAL.eTrabajador();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = trabajadorBAL.GetOrCreateDefaultSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performCube()
        {
            CLS_OLAPCube cubo = new CLS_OLAPCube();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo olapCubeInfo = new CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo();
            olapCubeInfo.Name = "ResumenAnualClientSupplier";
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_OLAPCube bll = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_OLAPCube();
            List<CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo> olaps = bll.FindBy(olapCubeInfo);
            if ((olaps != null))
            {
                if (olaps.Count > 0)
                {
                    // The first record with a positive Id is used. If none has one, the search
                    // object is kept and its Id is passed unchanged.
                    foreach (CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo cubeInfo in olaps)
                    {
                        if (cubeInfo.Id > 0)
                        {
                            olapCubeInfo = cubeInfo;
                            break;
                        }
                    }

                    cubo.OlapCubeId = olapCubeInfo.Id;
                    cubo.PerformOlapCube();
                }
            }
        }

        private void performProductsCube()
        {
            CLS_OLAPCube cubo = new CLS_OLAPCube();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo olapCubeInfo = new CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo();
            olapCubeInfo.Name = "ResumenAnualProductos";
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_OLAPCube bll = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_OLAPCube();
            List<CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo> olaps = bll.FindBy(olapCubeInfo);
            if ((olaps != null))
            {
                if (olaps.Count > 0)
                {
                    foreach (CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_OLAPCubeInfo cubeInfo in olaps)
                    {
                        if (cubeInfo.Id > 0)
                        {
                            olapCubeInfo = cubeInfo;
                            break;
                        }
                    }

                    cubo.OlapCubeId = olapCubeInfo.Id;
                    cubo.PerformOlapCube();
                }
            }
        }

        private void performReportRecibosNominasSAT()
        {
            CLS_PermissionBAL bllPermission = new CLS_PermissionBAL();
            CLS_PERMISOS permisos = bllPermission.GetUserPermissionsOverAuditaNet();
            if (permisos != null)
            {
                // Index 2 of the permission set controls viewing payroll receipts. A null
                // permission set shows no message at all.
                if (permisos[2])
                    performReport("NominasImportadasSAT");
                else
                    MessageBox.Show("No tiene los permisos para visualizar los recibos de nómina.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void performClientes8020()
        {
            performReport("GetVentasCliente80-20");
        }

        private void performProveedores8020()
        {
            performReport("GetComprasProveedor80-20");
        }

        private void performCompras()
        {
            performReport("GetComprasAnual");
        }

        private void performVentas()
        {
            performReport("GetVentasAnual");
        }

        private void performProductosAnual()
        {
            performReport("GetProductosAnual2");
        }

        private void performIngresoVsEgreso()
        {
            performReport("IngresoVsEgresoAnual");
        }

        private void performVentasProductos()
        {
            performReport("GetVentasProducto80-20");
        }

        private void performComprasProductos()
        {
            performReport("GetComprasProducto80-20");
        }

        private void performReport(string reportName)
        {
            string userName = LORVAVEX.PROCNASA.GLOBAL.CONFIG.Username;
            string password = LORVAVEX.PROCNASA.GLOBAL.CONFIG.Password;
            string connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
            // Both credentials must be empty for the connection string to be cleared. If only one
            // is empty, the configured connection string is kept.
            if (string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(password))
                connectionString = "";

            CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL bll = new CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();
            CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reportInfo = bll.GetReport(reportName);
            LORVAVEX.MINETRA.WinForms.eBook.CLS_Report report = new CLS_Report { connectionString = connectionString };
            // reportInfo is not checked for null, so an unknown report name fails here.
            report.PerformReport(reportInfo.Id, null, 0);
        }

        private void performComprobante(string id)
        {
            try
            {
                CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL bll = new CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();
                CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reportInfo = bll.GetReport("GetComprobantesSAT");
                // The id is the only positional report parameter.
                ArrayList parameters = new ArrayList();
                parameters.Add(id);
                CLS_Report report = new CLS_Report { connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString };
                report.PerformReport(reportInfo.Id, parameters, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //Methodos
        private void performClientSubset(string rfc)
        {
            CLS_Clientes_BAL clientsBAL = new CLS_Clientes_BAL();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = clientsBAL.createDefaultSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performClientProductSubset()
        {
            CLS_Clientes_BAL clientsBAL = new CLS_Clientes_BAL();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = clientsBAL.getOrCreateProductClientSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performSupplierProductSubset()
        {
            CLS_Proveedores_BAL supplierBAL = new CLS_Proveedores_BAL();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subsetInfo = supplierBAL.getOrCreateProductSupplierSubset();
            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet bllSubset = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            if (subsetInfo.Processes != null)
                subsetInfo.Processes = bllSubset.GetSubsetProcessList(subsetInfo.Id);
            CLS_Subset tmpsubset = new CLS_Subset();
            Hashtable htrequeriments = new Hashtable();
            tmpsubset.PerformSubSet(subsetInfo.Id, htrequeriments, true);
        }

        private void performImportarPolizas()
        {
            Forms.xANC210013 frm = new Forms.xANC210013();
            frm.ShowDialog();
        }

        private void PerformMenuRestricciones()
        {
            Forms.xANC220010 frm = new Forms.xANC220010();
            frm.ShowDialog();
        }

        public void PerformSavePDF(string Id, string SelectedPath, string fileName, string Origen)
        {
            // The current directory, not the application folder, is used as the RPT base, so the
            // result depends on the working directory at call time.
            SavePDF(Environment.CurrentDirectory, SelectedPath, fileName, Id, Origen);
        }

        public void SavePDF(string StartupPath, string SelectedPath, string fileName, string Id, string Origen)
        {
            CLS_gMaestraSAT_BAL bllProveedor = new CLS_gMaestraSAT_BAL();
            CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL bll = new CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();

            CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reportInfo;
            string Variable = "";

            // Any Origen containing "Recibos" uses the receipt report, and everything else uses
            // the invoice report. Both reports take the same parameter name.
            if (Origen.Contains("Recibos"))
            {
                reportInfo = bll.GetReport("GetRecibosSAT");
                Variable = "@gMaestraIds";
            }
            else
            {
                reportInfo = bll.GetReport("GetComprobantesSAT");
                Variable = "@gMaestraIds";
            }


            // The missing-report case throws to the caller, while failures after this point are
            // only shown in a message box.
            if (reportInfo == null)
            {
                throw new Exception("No se ha encontrado el reporte.");
            }

            try
            {
                Hashtable hashParametros = new Hashtable();
                hashParametros.Add(Variable, Id.ToString());

                // The RPT folder under the start path is created if absent, because the report
                // file is resolved inside it.
                if (!Directory.Exists(String.Format("{0}\\RPT\\", StartupPath)))
                {
                    Directory.CreateDirectory(String.Format("{0}\\RPT\\", StartupPath));
                }

                string rptFilePath = bll.GetRPTFilePath(String.Format("{0}\\RPT\\", StartupPath), reportInfo.Id);

                using (Crystal.ReportDocument myReportDocument = CLS_Report.LoadRPT(rptFilePath, hashParametros))
                {
                    // The output path is SelectedPath and fileName joined with a backslash, so
                    // fileName must already include its extension.
                    myReportDocument.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, String.Format("{0}\\{1}", SelectedPath, fileName));
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }
        private void PerformMenuImportacionPaper(string Automatico)
        {
            Forms.Paper.xANP100010 frm = new Forms.Paper.xANP100010();
            // With "1" the form opens modeless and starts on its own, and this method returns at
            // once. Any other value shows a modal form that starts manually.
            if (Automatico == "1")
            {
                frm.InicioAutomatico = true;
                frm.Show();
            }
            else
            {
                frm.InicioAutomatico = false;
                frm.ShowDialog();
            }
        }
    }
}
