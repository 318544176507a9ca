using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using COMPONENTS.Data;

namespace zentatro.DataProviders
{
    /// <summary>One table or view of one database, read as items; the current one is Item.</summary>
    public class GeneralDataProvider : RecordDataProviderBase
    {
        public GeneralDataProvider(string DatabaseName, string TableName) : base(DatabaseName, TableName)
        {
        }

        private GeneralDataProviderItem item;

        /// <summary>The current record; a new, empty one where none is selected.</summary>
        public GeneralDataProviderItem Item
        {
            get { return item ?? (item = new GeneralDataProviderItem(CreateItemFields())); }
            set { item = value; }
        }

        /// <summary>Position of Item among the records (from 1; 0 when there is none).</summary>
        public int PageNumber { get; private set; }

        /// <summary>How many records there are under the filters.</summary>
        public int PageCount { get; private set; }

        public Dictionary<string, FieldBase> CreateItemFields()
        {
            return TableFields.ToDictionary(f => f.Name, f => f.Clone());
        }

        public FieldBase GetFieldByName(Dictionary<string, FieldBase> Fields, string Name)
        {
            return Fields.Values.FirstOrDefault(f => f.Name == Name);
        }

        private GeneralDataProviderItem CreateItem(DataRow Row)
        {
            GeneralDataProviderItem item = new GeneralDataProviderItem(CreateItemFields());
            foreach (FieldBase field in item.Fields.Values)
                if (Row.Table.Columns.Contains(field.Name)) field.SetValue(Row[field.Name]);
            return item;
        }

        /// <summary>Moves from the record at PageNumber to the given position; Item is null where there are no records.</summary>
        public GeneralDataProviderItem SelectItem(int PageNumber, FormPositioningEnum Position)
        {
            PageCount = SelectCount();
            int index = PageNumber - 1;
            switch (Position)
            {
                case FormPositioningEnum.First: index = 0; break;
                case FormPositioningEnum.Previous: index--; break;
                case FormPositioningEnum.Next: index++; break;
                case FormPositioningEnum.Last: index = PageCount - 1; break;
            }
            index = Math.Max(0, Math.Min(index, PageCount - 1));
            DataTable rows = SelectRecords(index, 1, null);
            this.PageNumber = rows.Rows.Count > 0 ? index + 1 : 0;
            Item = rows.Rows.Count > 0 ? CreateItem(rows.Rows[0]) : null;
            return Item;
        }

        /// <summary>The rows of one page (from 0), and how many rows there are in all.</summary>
        public DataTable SelectItems(int PageIndex, int PageSize, out int RowCount)
        {
            RowCount = SelectCount();
            return SelectRecords(PageIndex * PageSize, PageSize, null);
        }

        public void LocateRecordByRow(DataRow Row)
        {
            Item = CreateItem(Row);
        }

        /// <summary>Makes Item the record holding the given column values (null when none does).</summary>
        public void FindRecord(Dictionary<string, object> Values)
        {
            DataTable rows = SelectRecords(0, 1, KeyFilter(Values));
            Item = rows.Rows.Count > 0 ? CreateItem(rows.Rows[0]) : null;
        }

        /// <summary>The item's key columns and their values.</summary>
        public static Dictionary<string, object> KeysOf(GeneralDataProviderItem Item)
        {
            return Item.Fields.Values.Where(f => f.IsKey).ToDictionary(f => f.Name, f => f.GetValue());
        }

        public void InsertItem(GeneralDataProviderItem Item)
        {
            long key = InsertRecord(Item.Fields.Values);
            foreach (FieldBase field in Item.Fields.Values.Where(f => f.IsIdentity)) field.SetValue(key);
        }

        /// <summary>Stores the item's fields in the record that Keys (column names and values) name.</summary>
        public void UpdateItem(GeneralDataProviderItem Item, Dictionary<string, object> Keys)
        {
            UpdateRecord(Item.Fields.Values, KeyFilter(Keys));
        }

        public void DeleteItem(GeneralDataProviderItem Item)
        {
            DeleteRecord(KeyFilter(KeysOf(Item)));
        }
    }
}
