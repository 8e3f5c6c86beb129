using System;
using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>
    /// The log of what the users did to the imported CFDI, book Bitacora: one record per action
    /// (Proceso), file (Archivo), path (Ruta), record count (Registros), result (Resultado), origin
    /// (Origen) and error (Error).
    /// </summary>
    public class CLS_BitacoraBAL
    {
        public const string BookName = "Bitacora";

        public static void PushBitacora(string proceso, string archivo, string ruta, int registros, string resultado, string origen, string error)
        {
            Functions.InsertinBook(BookName, new List<CLS_FieldValues>
            {
                new CLS_FieldValues("Proceso", proceso), new CLS_FieldValues("Archivo", archivo), new CLS_FieldValues("Ruta", ruta),
                new CLS_FieldValues("Registros", registros.ToString(), ModEnums.FieldType.integer), new CLS_FieldValues("Resultado", resultado),
                new CLS_FieldValues("Origen", origen), new CLS_FieldValues("Error", error)
            }, null, GLOBAL.CONFIG.SystemConnectionString);
        }

        /// <summary>The subset of the log (1 the user's, 0 the company's); not in the first commit.</summary>
        public CLS_SubsetInfo GetOrCreateBitacoraSubset(int type) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
