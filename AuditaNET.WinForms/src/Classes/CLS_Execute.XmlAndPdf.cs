/*
 * Opens AuditaNET screens, reports and subsets, and shows or exports SAT vouchers as XML or PDF.
 * The report and subset entry points first read the user's AuditaNET permissions and check one
 * flag each. The voucher methods take one UUID or a comma-separated list. The export methods can
 * instead read that list from the session variable "EXE.&UUID". Each UUID is looked up through
 * CLS_gMaestraSAT_BAL, and files are written to the folder picked in a save dialog, named by
 * GetMaestraOutputFileName with the general config's FormatOutputName.
 */
using LORVAVEX.MINETRA.CoreFoundation.eBook;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.Complementos;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.MINETRA.WinForms.eBOOK;
using LORVAVEX.MINETRA.WinForms.eBOOK.Forms;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
  public partial class CLS_Execute : CLS_BaseWinFormsExecute
  {


    /// <summary>
    /// A null ParameterList does nothing, and an empty list throws ArgumentOutOfRangeException when
    /// element 0 is read. Only "1" (AuditaNET) and "0" (Guardata) set CurrentSatellite; any other
    /// value leaves the form's own default.
    /// </summary>
    private void performComprobantesCancelados(List<string> ParameterList)
    {
      if (ParameterList != null)
      {
        var form = new xANC280010();
        if (ParameterList[0].ToString() == "1")
          form.CurrentSatellite = xANC280010.SatelliteType.AuditaNET;
        if (ParameterList[0].ToString() == "0")
          form.CurrentSatellite = xANC280010.SatelliteType.Guardata;

        performForm(form);
      }
    }

    /// <summary>
    /// Permission flag 2 gates this report and the NomiExcel one below. If the permission object is
    /// null, nothing is shown and no message appears.
    /// </summary>
    private void performReporteRecibosDuplicados()
    {
      CLS_PermissionBAL oPermissionBAL = new CLS_PermissionBAL();
      PROCNASA.Classes.CLS_PERMISOS oPermisos = oPermissionBAL.GetUserPermissionsOverAuditaNet();
      if (oPermisos != null)
      {
        if (oPermisos[2])
          performReport("AuditaNET_RecibosDuplicados");
        else
          MessageBox.Show("No tiene los permisos para visualizar los recibos de nómina.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Same gate as the duplicate-receipts report, flag 2, with only the report name changed.
    /// </summary>
    private void performReporteNomiExcel()
    {
      CLS_PermissionBAL oPermissionBAL = new CLS_PermissionBAL();
      PROCNASA.Classes.CLS_PERMISOS oPermisos = oPermissionBAL.GetUserPermissionsOverAuditaNet();
      if (oPermisos != null)
      {
        if (oPermisos[2])
          performReport("AuditaNET_NomiExcel");
        else
          MessageBox.Show("No tiene los permisos para visualizar los recibos de nómina.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }


    /// <summary>
    /// Flag 1 gates the supplier payments subset and flag 0 the customer one below. Both fetch or
    /// create the generic subset with the same arguments apart from the "Proveedores"/"Clientes"
    /// name.
    /// </summary>
    private void performPagosProveedoresSubset()
    {
      CLS_PermissionBAL oPermissionBAL = new CLS_PermissionBAL();
      PROCNASA.Classes.CLS_PERMISOS oPermisos = oPermissionBAL.GetUserPermissionsOverAuditaNet();
      if (oPermisos != null)
      {
        if (oPermisos[1])
        {
          CLS_RecepcionPagosBAL oRecepcionPagosBAL = new CLS_RecepcionPagosBAL();
          CLS_SubsetInfo oSubsetInfo = oRecepcionPagosBAL.GetOrCreateSubsetGenericPagosProveedoresClientes(1, "Proveedores");

          CLS_SubSet oBookSubSet = new CLS_SubSet();
          if (oSubsetInfo.Processes != null)
            oSubsetInfo.Processes = oBookSubSet.GetSubsetProcessList(oSubsetInfo.Id);

          // The supplier subset is run directly by id with an empty parameter table, while the
          // customer subset below opens the xEBC560013 form with the subset info instead.
          new LORVAVEX.MINETRA.WinForms.eBOOK.CLS_Subset().PerformSubSet(oSubsetInfo.Id, new System.Collections.Hashtable(), true);
        }
        else
        {
          System.Windows.Forms.MessageBox.Show("No posee permisos para Proveedores", "Sub-conjunto", MessageBoxButtons.OK);
        }
      }
    }
    /// <summary>
    /// Mirrors performPagosProveedoresSubset but checks permission flag 0. It shows the subset in a
    /// modal form rather than executing it.
    /// </summary>
    private void performPagosClientesSubset()
    {
      CLS_PermissionBAL oPermissionBAL = new CLS_PermissionBAL();
      PROCNASA.Classes.CLS_PERMISOS oPermisos = oPermissionBAL.GetUserPermissionsOverAuditaNet();
      if (oPermisos != null)
      {
        if (oPermisos[0])
        {
          CLS_RecepcionPagosBAL oRecepcionPagosBAL = new CLS_RecepcionPagosBAL();
          CLS_SubsetInfo oSubsetInfo = oRecepcionPagosBAL.GetOrCreateSubsetGenericPagosProveedoresClientes(1, "Clientes");

          CLS_SubSet oBookSubSet = new CLS_SubSet();
          if (oSubsetInfo.Processes != null)
            oSubsetInfo.Processes = oBookSubSet.GetSubsetProcessList(oSubsetInfo.Id);

          xEBC560013 form = new xEBC560013(oSubsetInfo);
          form.ShowDialog();
        }
        else
        {
          System.Windows.Forms.MessageBox.Show("No posee permisos para Clientes", "Sub-conjunto", MessageBoxButtons.OK);
        }
      }
    }

    /// <summary>
    /// Views one voucher's XML by UUID. A comma in the argument means several rows were selected,
    /// so only a message is shown. Lookup failures are thrown, not caught, so the caller receives
    /// them.
    /// </summary>
    private void PerformViewXMLByUuid(string Uuid)
    {
      CLS_gMaestraSAT_BAL oBALSAT = new CLS_gMaestraSAT_BAL();
      if (Uuid.Contains(",") == false)
      {
        // The using block disposes the viewer only after ShowDialog returns. It also disposes it
        // when a lookup exception leaves the block early.
        using (var form = new xANV100010())
        {
          CLS_gMaestraInfo oEntityObject = new CLS_gMaestraInfo();
          oEntityObject = oBALSAT.GetEntityObjectByUUID(Uuid, CONFIG.SystemConnectionString);
          if (oEntityObject == null)
            throw new Exception("XML no encontrado. Favor de intentar la descarga de comprobantes");

          oEntityObject.XML = oBALSAT.GetGenericXML(oEntityObject.uuid);
          // The second test catches XML that is only whitespace, since Trim reduces it to an empty
          // string.
          if (string.IsNullOrEmpty(oEntityObject.XML) || string.Compare(oEntityObject.XML.Trim(), string.Empty, true) == 0)
            throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verique el UUID seleccionado en el portal de contribuyente del SAT.");

          form.gMaestraInfo = oEntityObject;
          form.ShowDialog();
        }
      }
      else
      {
        MessageBox.Show("Solo debe seleccionar un xml para poder visualizarlo.", "PerformViewXMLByUuid", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
    }
    /// <summary>
    /// Like PerformViewXMLByUuid, but the record is found by numeric ID, and the UUID it holds is
    /// then used to fetch the XML.
    /// </summary>
    private void PerformVerXMLPago(string ID)
    {
      CLS_gMaestraSAT_BAL oBALSAT = new CLS_gMaestraSAT_BAL();
      if (ID.Contains(",") == false)
      {
        using (var form = new xANV100010())
        {
          CLS_gMaestraInfo oEntityObject = new CLS_gMaestraInfo();
          // Convert.ToInt32 throws FormatException for a non-numeric ID, which is not caught in
          // this method.
          oEntityObject = oBALSAT.GetEntityObjects(Convert.ToInt32(ID));

          oEntityObject.XML = oBALSAT.GetGenericXML(oEntityObject.uuid);
          if (string.IsNullOrEmpty(oEntityObject.XML) || string.Compare(oEntityObject.XML.Trim(), string.Empty, true) == 0)
            throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verique el UUID seleccionado en el portal de contribuyente del SAT.");

          form.gMaestraInfo = oEntityObject;
          form.ShowDialog();
        }
      }
      else
      {
        MessageBox.Show("Solo debe seleccionar un xml para poder visualizarlo.", "VerXML", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
    }
    /// <summary>
    /// Builds one report run covering every selected voucher. All the record IDs go into a single
    /// filter value rather than one report per voucher. Any exception is shown with its stack trace
    /// and then swallowed.
    /// </summary>
    private void PerformVerPDFPago(string UUID)
    {
      try
      {

        CLS_gMaestraSAT_BAL oBALSAT = new CLS_gMaestraSAT_BAL();
        string[] PdfsToExport = null;
        // Splitting by hand gives the same array as the single-UUID branch for the no-comma case.
        // For example "A,B" becomes ["A","B"] and "A" becomes ["A"].
        if (UUID.Contains(",") == true)
        {
          char split = ',';
          string[] A_PdfsToExport = UUID.Split(split);
          PdfsToExport = new string[A_PdfsToExport.Length];
          for (int i = 0; i < A_PdfsToExport.Length; i++)
          {
            PdfsToExport[i] = A_PdfsToExport[i];
          }
        }
        else
        {
          PdfsToExport = new string[1];
          PdfsToExport[0] = UUID;
        }

        CLS_gMaestraSATFieldNames fieldsName = new CLS_gMaestraSATFieldNames();
        CLS_gMaestraInfo entityObject = new CLS_gMaestraInfo();
        // The first UUID alone decides whether the whole batch uses the payroll receipt report or
        // the general voucher report, so it has to be imported; a later UUID that is not is left
        // out of the list.
        entityObject = oBALSAT.GetEntityObjectsByUUID(PdfsToExport[0].ToString(), fieldsName);
        if (entityObject == null)
          throw new Exception("El comprobante relacionado no está importado");

        CLS_ReportBAL reportBAL = new CLS_ReportBAL();
        CLS_ReportInfo reportInfo = null;
        // The Origen text "Recibos de Nómina" selects the payroll receipt report GetRecibosSAT.
        // Every other origin uses GetComprobantesSAT.
        if (entityObject.Origen.Trim().Equals("Recibos de Nómina".Trim()))
        {
          reportInfo = reportBAL.GetReport("GetRecibosSAT");
        }
        else
        {
          reportInfo = reportBAL.GetReport("GetComprobantesSAT");
        }

        if (reportInfo == null)
        {
          throw new Exception("No se ha encontrado el reporte.");
        }

        ArrayList alFilterValues = new ArrayList();
        string filterValues = string.Empty;

        // The loop starts again at index 0, so the first record is fetched a second time and
        // included here.
        for (int index = 0; index < PdfsToExport.Length; index++)
        {
          entityObject = oBALSAT.GetEntityObjectsByUUID(PdfsToExport[index], fieldsName);
          if (entityObject == null)
            continue;

          if (string.IsNullOrEmpty(filterValues))
          {
            filterValues = entityObject.ID.ToString();
          }
          else
          {
            // IDs are joined with commas in input order; IDs 15 and 22 give "15,22".
            filterValues = string.Format("{0},{1}", filterValues, entityObject.ID);
          }
        }

        // The whole comma-joined string is added as the single element of alFilterValues.
        alFilterValues.Add(filterValues);

        // With no UsernameEstuder set, the report uses CLS_Report's default connection. Otherwise
        // it is pointed at CONFIG.SystemConnectionString.
        if (string.IsNullOrWhiteSpace(CONFIG.UsernameEstuder))
        {
          var report = new CLS_Report();
          report.PerformReport(reportInfo.Id, alFilterValues, 0);
        }
        else
        {
          var report = new CLS_Report() { connectionString = CONFIG.SystemConnectionString };
          report.PerformReport(reportInfo.Id, alFilterValues, 0);
        }

      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      finally
      {
      }
    }
    /// <summary>
    /// Exports the selected vouchers' XML, one file each, after a Yes/No confirmation. All errors
    /// end in a plain message box. Answering No does nothing further.
    /// </summary>
    private void PeformDescargarXML(string UUID, string SessionID)
    {
      try
      {
        CLS_gMaestraSAT_BAL oBALSAT = new CLS_gMaestraSAT_BAL();

        if (MessageBox.Show("¿Desea exportar los XMLs seleccionados?.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          string sError = "";
          string OutputFileName = string.Empty;

          // A non-empty SessionID replaces the UUID argument with the session variable's value, so
          // the argument is then ignored.
          if (SessionID != "")
          {
            bool bError = true;
            UUID = new CLS_SESS_VARS(SessionID).getVar("EXE.&UUID", ref bError);
          }

          CLS_GeneralConfig_Info oGneralConfig = new CLS_GeneralConfig_BAL().GetGeneralConfigInfo();
          OutputFileName = oGneralConfig.FormatOutputName;

          string[] XMLsToExport = null;
          if (UUID.Contains(",") == true)
          {
            char split = ',';
            string[] A_XMLsToExport = UUID.Split(split);
            XMLsToExport = new string[A_XMLsToExport.Length];
            for (int i = 0; i < A_XMLsToExport.Length; i++)
            {
              XMLsToExport[i] = A_XMLsToExport[i];
            }
          }
          else
          {
            XMLsToExport = new string[1];
            XMLsToExport[0] = UUID;
          }

          CLS_gMaestraSATFieldNames fieldsName = new CLS_gMaestraSATFieldNames();
          CLS_gMaestraSAT_BAL oGMaestraSAT_BAL = new CLS_gMaestraSAT_BAL();
          string sFile = "";
          string sXmlFile = "";

          // The save dialog only serves to pick a folder: just the directory of the chosen path is
          // kept. The typed file name, "Save Here" by default, is discarded.
          SaveFileDialog folderDlg = new SaveFileDialog();
          folderDlg.FileName = "Save Here";
          if (folderDlg.ShowDialog() == DialogResult.OK)
          {
            sFile = Path.GetDirectoryName(folderDlg.FileName);
            if (!string.IsNullOrEmpty(sFile))
            {
              for (int index = 0; index < XMLsToExport.Length; index++)
              {
                // A textual UUID is 36 characters, so a longer entry has a trailing "-" plus 1 to
                // 5 digits removed before lookup. For example a UUID followed by "-2" (38
                // characters) becomes the bare 36-character UUID.
                if (XMLsToExport[index].Length > 36) XMLsToExport[index] = Regex.Replace(XMLsToExport[index], @"-[0-9]{1,5}$", "");

                // UUIDs with no matching record are skipped without any message.
                CLS_gMaestraInfo oCGMaestraInfo = oBALSAT.GetEntityObjectsByUUID(XMLsToExport[index], fieldsName);
                if (oCGMaestraInfo != null)
                {
                  try
                  {
                    oCGMaestraInfo.XML = oBALSAT.GetXML(oCGMaestraInfo.ID);
                    XmlDocument doc = new XmlDocument();
                    string XML = oCGMaestraInfo.XML.Trim();
                    // Whitespace between a closing and an opening tag is removed, so "<a>\n  <b>"
                    // is written as "<a><b>". Text inside elements is not touched.
                    XML = Regex.Replace(XML, @">\s+<", @"><");
                    sXmlFile = oBALSAT.GetMaestraOutputFileName(oCGMaestraInfo, OutputFileName);

                    // Each file is named by GetMaestraOutputFileName for the record and the
                    // configured format, with ".xml" appended. A repeated name overwrites the
                    // earlier file.
                    StreamWriter writetext = new StreamWriter(Path.Combine(sFile, string.Format("{0}.xml", sXmlFile)));
                    writetext.Write(XML);
                    writetext.Close();
                  }
                  catch (Exception ex)
                  {
                    sError = string.Format("La factura con UUID [{0}] no contiene XML. Algunas veces el SAT no devuelve el XML de las facturas. Favor de revisar en el portal de contribuyente del SAT. {1}", oCGMaestraInfo.uuid, ex.Message);
                  }
                }
              }

              // Throwing here sends the error text to the outer catch. As a result the success
              // message is not shown when any record failed.
              if (!string.IsNullOrEmpty(sError))
                throw new Exception(sError);

              MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
            }

          }
          else
          {
            MessageBox.Show("Descargar XML Cancelado", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return;
      }
      finally
      {
      }

    }
    /// <summary>
    /// Exports each selected voucher to its own PDF by loading its Crystal Reports RPT file with
    /// that single record's ID. Unlike PerformVerPDFPago, the report is chosen for each record.
    /// </summary>
    private void PeformDescargarPDF(string UUID, string SessionID)
    {
      try
      {
        if (MessageBox.Show("¿Desea exportar los PDFs seleccionados?.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          CLS_gMaestraSAT_BAL oBALSAT = new CLS_gMaestraSAT_BAL();
          string[] PdfsToExport = null;
          string OutputFileName = string.Empty;
          CLS_GeneralConfig_Info oGneralConfig = new CLS_GeneralConfig_BAL().GetGeneralConfigInfo();
          OutputFileName = oGneralConfig.FormatOutputName;

          // Same session override as in PeformDescargarXML. Here it happens after the general
          // config is read, which does not depend on it.
          if (SessionID != "")
          {
            bool bError = true;
            UUID = new CLS_SESS_VARS(SessionID).getVar("EXE.&UUID", ref bError);
          }

          if (UUID.Contains(",") == true)
          {
            char split = ',';
            string[] A_PdfsToExport = UUID.Split(split);
            PdfsToExport = new string[A_PdfsToExport.Length];
            for (int i = 0; i < A_PdfsToExport.Length; i++)
            {
              PdfsToExport[i] = A_PdfsToExport[i];
            }
          }
          else
          {
            PdfsToExport = new string[1];
            PdfsToExport[0] = UUID;
          }

          string sFile = "";
          SaveFileDialog folderDlg = new SaveFileDialog();
          folderDlg.FileName = "Save Here";
          folderDlg.RestoreDirectory = true;
          if (folderDlg.ShowDialog() == DialogResult.OK)
          {
            sFile = Path.GetDirectoryName(folderDlg.FileName);
            if (!string.IsNullOrEmpty(sFile))
            {
              // Records not found are skipped. A missing report definition throws and stops the
              // loop, and PDFs already exported stay on disk.
              for (int index = 0; index < PdfsToExport.Length; index++)
              {
                CLS_gMaestraSATFieldNames fieldsName = new CLS_gMaestraSATFieldNames();
                CLS_gMaestraInfo entityObject = oBALSAT.GetEntityObjectsByUUID(PdfsToExport[index], fieldsName);
                if (entityObject == null)
                  continue;

                CLS_ReportBAL reportBAL = new CLS_ReportBAL();
                CLS_ReportInfo reportInfo = null;
                if (entityObject.Origen.Trim().Equals("Recibos de Nómina".Trim()))
                {
                  reportInfo = reportBAL.GetReport("GetRecibosSAT");
                }
                else
                {
                  reportInfo = reportBAL.GetReport("GetComprobantesSAT");
                }

                if (reportInfo == null)
                {
                  throw new Exception("No se ha encontrado el reporte.");
                }

                string output = string.Format("{0}.PDF", oBALSAT.GetMaestraOutputFileName(entityObject, OutputFileName));

                string sPdfFileDst = Path.Combine(sFile, output);
                // The RPT file is resolved under an "RPT" folder in the current working directory.
                // A working directory other than the application folder changes which files are
                // found.
                string RPTFilePath = reportBAL.GetRPTFilePath(Path.Combine(System.Environment.CurrentDirectory, "RPT"), reportInfo.Id);

                Hashtable parameters = new Hashtable();
                // The report receives only this record's ID through the @gMaestraIds parameter, so
                // each PDF holds one voucher.
                parameters.Add("@gMaestraIds", entityObject.ID.ToString());

                // As in PerformVerPDFPago, a blank UsernameEstuder loads the RPT with its default
                // connection. Otherwise CONFIG.SystemConnectionString is passed in.
                if (string.IsNullOrWhiteSpace(CONFIG.UsernameEstuder))
                {
                  using (var report = CLS_Report.LoadRPT(RPTFilePath, parameters))
                  {
                    {
                      // The using block disposes the loaded report after each export, before the
                      // next record is loaded.
                      report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, sPdfFileDst);
                    }
                  }
                }
                else
                {
                  using (var report = CLS_Report.LoadRPT(RPTFilePath, parameters, CONFIG.SystemConnectionString))
                  {
                    {
                      report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, sPdfFileDst);
                    }
                  }
                }
              }

              MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
            }

          }
          else
          {
            MessageBox.Show("Descargar PDF Cancelado", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
          }
        }
      }
      catch (Exception ex)
      {
        // The method name is prefixed to the message so the error's source is visible along with
        // its stack trace.
        MessageBox.Show("PeformDescargarPDF : " + ex.Message + Environment.NewLine + ex.StackTrace);
        return;
      }
    }
  }
}
