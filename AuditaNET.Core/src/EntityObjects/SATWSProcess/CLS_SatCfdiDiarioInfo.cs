namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess
{
    /// <summary>The SAT's count of CFDI of one day (table CFDIDiario), issued or received.</summary>
    public class CLS_SatCfdiDiarioInfo
    {
        public enum Tipo { Emitidos, Recibidos }
    }
}
