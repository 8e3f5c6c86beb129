using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Book VisoresSATData: the dates of the data each SAT viewer query last returned.</summary>
    public class CLS_VisoresSATDataBAL
    {
        public const string BookName = "VisoresSATData";

        /// <summary>
        /// Writes the cut-off and generation dates of values to the record whose query fields
        /// equal key's (an empty field matches null), adding the record when there is none.
        /// </summary>
        public void FindAndSave(CLS_VisoresSATDataInfo key, CLS_VisoresSATDataInfo values)
        {
            var book = new CLS_BookDataset(BookName, "NUM_DOC > 0");
            DataRow row = book.HeaderTable.Rows.Cast<DataRow>().FirstOrDefault(r =>
                Text(r, "FACTURA_DIRECCION") == (key.FacturaDireccion ?? string.Empty) && Text(r, "CFDI_TIPO") == (key.CFDITipo ?? string.Empty) &&
                Text(r, "REGIMEN") == (key.Regimen ?? string.Empty) && !r.IsNull("EJERCICIO") && Convert.ToInt32(r["EJERCICIO"]) == key.Ejercicio &&
                Text(r, "VISOR_TIPO") == (key.VisorTipo ?? string.Empty) && Text(r, "METODO_DE_PAGO") == (key.MetodoDePago ?? string.Empty) &&
                Text(r, "CON_LEYENDA_FISCAL_PODEBI") == (key.ConLeyendaFiscalPODEBI ?? string.Empty));
            if (row == null)
            {
                row = book.HeaderTable.NewRow();
                row["FACTURA_DIRECCION"] = (object)key.FacturaDireccion ?? DBNull.Value;
                row["CFDI_TIPO"] = (object)key.CFDITipo ?? DBNull.Value;
                row["REGIMEN"] = (object)key.Regimen ?? DBNull.Value;
                row["EJERCICIO"] = key.Ejercicio;
                row["VISOR_TIPO"] = (object)key.VisorTipo ?? DBNull.Value;
                row["METODO_DE_PAGO"] = (object)key.MetodoDePago ?? DBNull.Value;
                row["CON_LEYENDA_FISCAL_PODEBI"] = (object)key.ConLeyendaFiscalPODEBI ?? DBNull.Value;
                book.HeaderTable.Rows.Add(row);
            }
            row["FECHA_DE_CORTE"] = (object)values.FechaDeCorte ?? DBNull.Value;
            row["FECHA_DE_GENERACION"] = (object)values.FechaDeGeneracion ?? DBNull.Value;
            book.Update();
        }

        private static string Text(DataRow row, string column)
        {
            return Convert.ToString(row[column]);
        }
    }
}
