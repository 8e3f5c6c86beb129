namespace JaldeTec.EntityObjects
{
    public class CLS_Enums
    {
        /// <summary>Kind of process, which names the daily log file of LOGFile.</summary>
        public enum TipoProceso
        {
            Ejecutador = 0,
            Auxilair = 1,
            Base0 = 2,
            Integracion = 3
        }
    }
}
