using System.Collections.Generic;
using System.Linq;
using COMPONENTS.Data;

namespace zentatro.DataProviders
{
    /// <summary>Messages keyed by field alias (or "Error"): a key added twice keeps its last message.</summary>
    public class ErrorList : Dictionary<string, string>
    {
        public new void Add(string Key, string Message)
        {
            this[Key] = Message;
        }

        public void Add(Dictionary<string, string> Errors)
        {
            if (Errors != null) foreach (KeyValuePair<string, string> error in Errors) this[error.Key] = error.Value;
        }
    }

    /// <summary>The fields of one record, keyed by alias, and the errors found in its values.</summary>
    public class GeneralDataProviderItem
    {
        public GeneralDataProviderItem(Dictionary<string, FieldBase> Fields)
        {
            this.Fields = Fields;
            Errors = new ErrorList();
        }

        public Dictionary<string, FieldBase> Fields { get; private set; }

        public ErrorList Errors { get; private set; }

        public FieldBase this[string Alias]
        {
            get { return Fields[Alias]; }
        }

        public void SetFieldValue(FieldBase Field, object Value)
        {
            SetFieldValue(Field, Value, true);
        }

        /// <summary>Sets a field; with Validate, a value that isn't of the field's type is an error of the item.</summary>
        public void SetFieldValue(FieldBase Field, object Value, bool Validate)
        {
            if (!Field.SetValue(Value) && Validate)
                Errors.Add(GetFieldAliasByFieldName(Field.Name), Field.Name + ": valor inválido (" + Value + ").");
        }

        public string GetFieldAliasByFieldName(string FieldName)
        {
            return Fields.Where(f => f.Value.Name == FieldName).Select(f => f.Key).FirstOrDefault() ?? "";
        }
    }
}
