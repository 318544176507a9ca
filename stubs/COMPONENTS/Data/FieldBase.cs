// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
using System;
using System.Globalization;

namespace COMPONENTS.Data
{
    /// <summary>One column of a record: its name, its type and its value.</summary>
    public class FieldBase
    {
        private object value;

        public FieldBase(string Name, FieldType FieldType)
        {
            this.Name = Name;
            this.FieldType = FieldType;
        }

        public string Name { get; private set; }

        public FieldType FieldType { get; private set; }

        /// <summary>Part of the table's primary key.</summary>
        public bool IsKey { get; set; }

        /// <summary>Filled in by the database (AUTO_INCREMENT).</summary>
        public bool IsIdentity { get; set; }

        public object GetValue()
        {
            return value;
        }

        public string GetFormattedValue()
        {
            if (value == null) return "";
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>Sets the value converted to the field's type. A value that doesn't convert is kept as given, and false is returned.</summary>
        public bool SetValue(object Value)
        {
            string text = Value as string;
            if (Value == null || Value is DBNull || (text != null && text.Trim() == "" && FieldType != FieldType.Text && FieldType != FieldType.Memo))
            {
                value = null;
                return true;
            }
            try
            {
                value = ConvertValue(Value, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                value = Value;
                return false;
            }
        }

        private object ConvertValue(object Value, CultureInfo culture)
        {
            switch (FieldType)
            {
                case FieldType.Integer: return Convert.ToInt32(Value, culture);
                case FieldType.Long: return Convert.ToInt64(Value, culture);
                case FieldType.Float: return Convert.ToDouble(Value, culture);
                case FieldType.DateTime: return Convert.ToDateTime(Value, culture);
                case FieldType.Boolean: return Convert.ToBoolean(Value, culture);
                case FieldType.Binary: return Value is string ? Convert.FromBase64String((string)Value) : (byte[])Value;
                default: return Convert.ToString(Value, culture);
            }
        }

        public FieldBase Clone()
        {
            return new FieldBase(Name, FieldType) { IsKey = IsKey, IsIdentity = IsIdentity };
        }
    }

    /// <summary>A date and time field, shown in a given format.</summary>
    public class DateField : FieldBase
    {
        public DateField(string Name, object Value) : base(Name, FieldType.DateTime)
        {
            SetValue(Value);
        }

        public string GetFormattedValue(string Format)
        {
            return GetValue() is DateTime ? ((DateTime)GetValue()).ToString(Format, CultureInfo.CurrentCulture) : "";
        }
    }
}
