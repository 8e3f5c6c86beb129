// The SAT portal downloader (a PHP scraper run as a process) that the SAT-reconciliation screen
// (xANC720010) reaches but whose code the first commit does not hold: only the members the screen
// uses; a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace SATDownloaderCore.Entities
{
    public enum TypeDownloand { Metadata, Xml }

    public class DownloadInfo
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OutputFolder { get; set; }
        public string Rfc { get; set; }
        public string CerFolder { get; set; }
        public string Ciec { get; set; }
        public TypeDownloand TypeDownloand { get; set; }
        public bool Emited { get; set; }
        public bool Received { get; set; }
    }
}

namespace SATDownloaderCore.Classes
{
    using SATDownloaderCore.Entities;

    public static class Global
    {
        public static string EbookConnectionString { get; set; }
        public static string PasswordConnectionString { get; set; }
        public static string ProjectName { get; set; }
        public static int ProjectId { get; set; }
    }

    public static class SysFunctions
    {
        public static void ConfigureConnectionString() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }

    public static class Fiel
    {
        public static void DownloadLocal(string folder) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }

    public static class PhpProcess
    {
        public static string RunProcess(DownloadInfo info, bool showWindow, bool wait) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
