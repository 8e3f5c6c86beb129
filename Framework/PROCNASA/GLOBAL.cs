using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.Classes;

namespace LORVAVEX.PROCNASA
{
    /// <summary>
    /// Process-wide state of a satellite: the settings read at sign-in and the signed-in user.
    /// </summary>
    public static class GLOBAL
    {
        public static CLS_Config99 CONFIG { get; set; }
        public static CLS_USUARIO gUsuario { get; set; }
        /// <summary>The corporate settings (MinetraCorp.sys), read when first needed.</summary>
        public static CLS_ConfigCorp CONFIG_CORP { get; set; } = new CLS_ConfigCorp("MinetraCorp", System.AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>Name and version of the satellite that runs, set when it starts.</summary>
        public static string SateliteProductName { get; set; }
        public static string SateliteProductVersion { get; set; }
    }
}
