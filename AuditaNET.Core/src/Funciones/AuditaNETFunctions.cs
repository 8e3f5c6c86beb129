using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones
{
    /// <summary>The company's SAT portal password (CIEC), whose store the first commit does not hold.</summary>
    public static class AuditaNETFunctions
    {
        public static string GetCiec() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
