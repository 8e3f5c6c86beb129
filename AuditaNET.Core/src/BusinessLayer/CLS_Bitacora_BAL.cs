using System;
using System.Collections.Generic;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// The log of what the users did to the CFDI imported from the SAT, book BitacoraSAT: one record
    /// per action (Proceso), file (Archivo), path (Ruta), record count (Registros), result
    /// (Resultado), origin (Origen) and error (Error).
    /// </summary>
    public class CLS_Bitacora_BAL : CLS_BitacoraBAL
    {
        public const string BookName = "BitacoraSAT";

        public static void pushBitacoraSAT(string proceso, string archivo, string ruta, int registros, string resultado, string origen, string error)
        {
            Functions.InsertinBook(BookName, new List<CLS_FieldValues>
            {
                new CLS_FieldValues("Proceso", proceso), new CLS_FieldValues("Archivo", archivo), new CLS_FieldValues("Ruta", ruta),
                new CLS_FieldValues("Registros", registros.ToString(), ModEnums.FieldType.integer), new CLS_FieldValues("Resultado", resultado),
                new CLS_FieldValues("Origen", origen), new CLS_FieldValues("Error", error)
            }, null, GLOBAL.CONFIG.SystemConnectionString);
        }

        /// <summary>The clean-up of old log records; not in the first commit.</summary>
        public int CountOldRegisters(DateTime date) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public DataTable SpaceUsed() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void CleanOldFromDate(DateTime date) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
