using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks
{
    /// <summary>
    /// A button (book Botones) that a program section shows, e.g. on a subset: it runs an external
    /// program or opens another subset.
    /// </summary>
    public class CLS_ButtonInfo
    {
        public enum eType
        {
            Ejecutable,
            Subconjunto,
            Process
        }

        /// <summary>The programs and sections whose buttons the satellites create themselves.</summary>
        public enum eProgramName { AuditaNEt }
        public enum eSectionProgramName { Bitacora }

        public int Id { get; set; }
        /// <summary>The Id of the configuration that shows it (the subset's Id).</summary>
        public int IdConfiguracion { get; set; }
        public string ProgramName { get; set; }
        public string ProgramSectionName { get; set; }
        public string Prompt { get; set; }
        public string Description { get; set; }
        public CLS_OptionTypeInfo.eMinetraElement MinetraOptionType { get; set; }
        public eType ProcessType { get; set; }
        /// <summary>For a subset button, the Id of the subset it opens.</summary>
        public string OptionTypeId { get; set; }
        public string ExeFullPath { get; set; }
        /// <summary>The program's arguments: &amp;USR, &amp;PASS and &amp;Column are replaced by the user's login, password and the chosen row's column.</summary>
        public string ExeParameters { get; set; }
        public string MinetraParameters { get; set; }
        public int Order { get; set; }
        public bool Enabled { get; set; }
        public string IconPath { get; set; }
    }
}
