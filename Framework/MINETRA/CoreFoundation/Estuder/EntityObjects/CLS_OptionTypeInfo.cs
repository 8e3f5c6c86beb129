namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects
{
    /// <summary>A kind of element of Minetra that an option or a button opens.</summary>
    public class CLS_OptionTypeInfo
    {
        /// <summary>Exe: an external program; Subconjunto: a subset of the eBook; Dashboards and Reportes: an eBook dashboard or report.</summary>
        public enum eMinetraElement
        {
            Exe,
            Subconjunto,
            Dashboards,
            Reportes
        }
    }
}
