// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess
{
    public class CLS_ImportarCFDISATv2
    {
        public CLS_ImportarCFDISATv2(string connectionString) { }
        public void ImportWeb(int year, int month) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void StartImport(CLS_SolicitudInfo solicitud, string path) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_SATWSProcess
    {
        public static string FileNamePfX { get; set; }
        public static string PasswordPfx { get; set; }
        public static string GetOrCreatePFX() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public static string GetToken(string fileNamePfx, string passwordPfx) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public string CreateTagForm(string title, string projectCode) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    /// <summary>The projects of the corporate database (MinetraCorp.sys), which the first commit does not hold.</summary>
    public class CLS_Solicitud_BAL
    {
        public static string getConneccion(int projectId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public static string GetConnectionStringByProjectId(int projectId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public static string GetConnectionStringPass(int projectId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public DataTable getAllUserDBMINETRAconAuditaNet() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public DataTable GetResultBySolicitud(CLS_SolicitudInfo solicitud) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    /// <summary>The SAT's mass-download web service for a month's metadata, which the first commit does not hold.</summary>
    public class CLS_AnalisisMetadatos
    {
        public CLS_AnalisisMetadatos(string connectionString, string projectId) { }
        public string ExecutionPath { get; set; }
        public EntityObjects.SATWSProcess.CLS_SatCfdiDiarioInfo.Tipo Tipo { get; set; }
        public DataTable TablaTemporal { get; set; }
        public void StartProcess(ConnectorSATCore.EntityObjects.SATWSProcess.CLS_SolicitudInfo solicitud) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_RequestService
    {
        public XDocument CreateXML_Call(string method, Dictionary<string, string> parameters) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public XDocument GetRequestSAT(XDocument call) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public string GetValueAttrib(XDocument xml, string node, string child, string element, string attribute) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
