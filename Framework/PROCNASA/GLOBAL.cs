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
        /// <summary>Name and version of the satellite that runs, set when it starts.</summary>
        public static string SateliteProductName { get; set; }
        public static string SateliteProductVersion { get; set; }
    }
}
