namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>A record of the invoice master gMaestra.</summary>
    public class CLS_gMaestraInfo
    {
        /// <summary>The column names of the invoice master.</summary>
        public class FieldNames
        {
        }
    }
}
