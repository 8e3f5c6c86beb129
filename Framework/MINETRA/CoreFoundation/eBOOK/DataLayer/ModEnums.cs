namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    public static class ModEnums
    {
        /// <summary>
        /// How the text of a CLS_FieldValues is stored. The satellites name the same four kinds in
        /// several ways: text (e_varchar, CADENA, text), dates (e_datetime, DateValue, FECHA),
        /// numbers (e_decimal, NumberValue, REAL, integer) and Boolean.
        /// </summary>
        public enum FieldType
        {
            e_varchar,
            CADENA,
            text,
            e_datetime,
            DateValue,
            FECHA,
            e_decimal,
            NumberValue,
            REAL,
            integer,
            Boolean
        }
    }
}
