using System;
using System.Globalization;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    /// <summary>The value of one field of a book record, given as text and tagged with its kind.</summary>
    public class CLS_FieldValues
    {
        public string FieldName { get; set; }
        public string Value { get; set; }
        public ModEnums.FieldType FieldType { get; set; }

        public CLS_FieldValues(string fieldName, string value)
            : this(fieldName, value, ModEnums.FieldType.text)
        {
        }

        public CLS_FieldValues(string fieldName, string value, ModEnums.FieldType fieldType)
        {
            FieldName = fieldName;
            Value = value;
            FieldType = fieldType;
        }

        /// <summary>
        /// The value as the database takes it: an empty text of a date, number or Boolean is NULL;
        /// dates and numbers are read in the current culture, as the callers wrote them.
        /// </summary>
        public object ToDbValue()
        {
            switch (FieldType)
            {
                case ModEnums.FieldType.e_datetime:
                case ModEnums.FieldType.DateValue:
                case ModEnums.FieldType.FECHA:
                    return string.IsNullOrWhiteSpace(Value) ? (object)DBNull.Value : DateTime.Parse(Value, CultureInfo.CurrentCulture);
                case ModEnums.FieldType.e_decimal:
                case ModEnums.FieldType.NumberValue:
                case ModEnums.FieldType.REAL:
                    return string.IsNullOrWhiteSpace(Value) ? (object)DBNull.Value : decimal.Parse(Value, NumberStyles.Any, CultureInfo.CurrentCulture);
                case ModEnums.FieldType.integer:
                    return string.IsNullOrWhiteSpace(Value) ? (object)DBNull.Value : int.Parse(Value, CultureInfo.CurrentCulture);
                case ModEnums.FieldType.Boolean:
                    return string.IsNullOrWhiteSpace(Value) ? (object)DBNull.Value : (Value == "1" || (Value != "0" && bool.Parse(Value)));
                default:
                    return (object)Value ?? DBNull.Value;
            }
        }
    }
}
