// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace COMPONENTS.Data
{
    /// <summary>
    /// The records of one table or view of one database: select under the filters, in order and by pages,
    /// count, and insert, update and delete by key.
    /// </summary>
    public abstract class RecordDataProviderBase
    {
        private static readonly ConcurrentDictionary<string, List<FieldBase>> tableFields = new ConcurrentDictionary<string, List<FieldBase>>();

        protected RecordDataProviderBase(string DatabaseName, string TableName)
        {
            this.DatabaseName = DatabaseName;
            this.TableName = TableName;
            Dao = new DataAccessObject(DatabaseName);
        }

        public string DatabaseName { get; private set; }

        public string TableName { get; private set; }

        public DataAccessObject Dao { get; private set; }

        /// <summary>The filter the page starts with.</summary>
        public string StartFilter { get; set; }

        /// <summary>The filter of the current search or selection.</summary>
        public string FiltroAtual { get; set; }

        /// <summary>The filter chosen in a grid's columns.</summary>
        public string InitialFilter { get; set; }

        public string OrderBy { get; set; }

        /// <summary>SELECT and COUNT under the current filters, as PrepareSelectCountCommands last built them.</summary>
        public string SelectCommand { get; private set; }

        public string CountCommand { get; private set; }

        /// <summary>The table's columns, read once from information_schema.</summary>
        public List<FieldBase> TableFields
        {
            get { return tableFields.GetOrAdd(DatabaseName + "." + TableName, key => ReadTableFields()); }
        }

        private List<FieldBase> ReadTableFields()
        {
            DataTable columns = Dao.ExecuteTable("SELECT COLUMN_NAME, DATA_TYPE, COLUMN_KEY, EXTRA FROM information_schema.COLUMNS " +
                "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = " + Dao.ToSql(TableName) + " ORDER BY ORDINAL_POSITION");
            return columns.Rows.Cast<DataRow>().Select(column => new FieldBase((string)column["COLUMN_NAME"], TypeOf((string)column["DATA_TYPE"]))
            {
                IsKey = (string)column["COLUMN_KEY"] == "PRI",
                IsIdentity = ((string)column["EXTRA"]).Contains("auto_increment")
            }).ToList();
        }

        private static FieldType TypeOf(string dataType)
        {
            switch (dataType)
            {
                case "bigint": return FieldType.Long;
                case "int": case "mediumint": case "smallint": case "tinyint": case "year": return FieldType.Integer;
                case "decimal": case "double": case "float": return FieldType.Float;
                case "date": case "datetime": case "timestamp": return FieldType.DateTime;
                case "bit": return FieldType.Boolean;
                case "text": case "mediumtext": case "longtext": return FieldType.Memo;
                case "blob": case "mediumblob": case "longblob": case "varbinary": case "binary": return FieldType.Binary;
                default: return FieldType.Text;
            }
        }

        private string WhereClause(string Filter)
        {
            string where = string.Join(" AND ", new[] { StartFilter, FiltroAtual, InitialFilter, Filter }
                .Where(f => !string.IsNullOrEmpty(f)).Select(f => "(" + f + ")"));
            return " FROM " + Dao.PoeColAspas(TableName) + (where == "" ? "" : " WHERE " + where);
        }

        /// <summary>Builds the SELECT and COUNT commands from the current filters and order.</summary>
        public void PrepareSelectCountCommands()
        {
            CountCommand = "SELECT COUNT(*)" + WhereClause(null);
            SelectCommand = "SELECT *" + WhereClause(null) + OrderClause();
        }

        private string OrderClause()
        {
            if (!string.IsNullOrEmpty(OrderBy)) return " ORDER BY " + OrderBy;
            IEnumerable<FieldBase> keys = TableFields.Where(f => f.IsKey);
            return " ORDER BY " + string.Join(", ", (keys.Any() ? keys : TableFields.Take(1)).Select(f => Dao.PoeColAspas(f.Name)));
        }

        public int SelectCount()
        {
            PrepareSelectCountCommands();
            return Convert.ToInt32(Dao.ExecuteScalar(CountCommand), CultureInfo.InvariantCulture);
        }

        /// <summary>Count records from Start on, under the filters and, where given, Filter too.</summary>
        public DataTable SelectRecords(int Start, int Count, string Filter)
        {
            if (Filter == null) PrepareSelectCountCommands();
            string select = Filter == null ? SelectCommand : "SELECT *" + WhereClause(Filter) + OrderClause();
            return Dao.ExecuteTable(select + " LIMIT " + Count + " OFFSET " + Start);
        }

        /// <summary>The condition "key = value AND …" for the given column values.</summary>
        public string KeyFilter(IDictionary<string, object> Keys)
        {
            return string.Join(" AND ", Keys.Select(key => Dao.PoeColAspas(key.Key) + " = " +
                Dao.ToSql(key.Value, TableFields.Where(f => f.Name == key.Key).Select(f => f.FieldType).FirstOrDefault())));
        }

        /// <summary>Inserts the fields that hold a value; returns the key the database gave the row.</summary>
        public long InsertRecord(IEnumerable<FieldBase> Fields)
        {
            List<FieldBase> values = Fields.Where(f => f.GetValue() != null).ToList();
            return Dao.ExecuteNonQuery("INSERT INTO " + Dao.PoeColAspas(TableName) +
                " (" + string.Join(", ", values.Select(f => Dao.PoeColAspas(f.Name))) + ") VALUES (" +
                string.Join(", ", values.Select(f => Dao.ToSql(f.GetValue(), f.FieldType))) + ")");
        }

        public void UpdateRecord(IEnumerable<FieldBase> Fields, string KeyFilter)
        {
            Dao.ExecuteNonQuery("UPDATE " + Dao.PoeColAspas(TableName) + " SET " +
                string.Join(", ", Fields.Where(f => !f.IsKey).Select(f => Dao.PoeColAspas(f.Name) + " = " + Dao.ToSql(f.GetValue(), f.FieldType))) +
                " WHERE " + KeyFilter);
        }

        public void DeleteRecord(string KeyFilter)
        {
            Dao.ExecuteNonQuery("DELETE FROM " + Dao.PoeColAspas(TableName) + " WHERE " + KeyFilter);
        }
    }
}
