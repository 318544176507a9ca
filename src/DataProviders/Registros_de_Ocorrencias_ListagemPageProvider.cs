using System.Data;
using System.Linq;
using COMPONENTS.Data;
using Telerik.Web.UI;

namespace zentatro.DataProviders
{
    public class Registros_de_Ocorrencias_ListagemPageProvider : GeneralPageProvider
    {
        private const int ComboPageSize = 50;
        private const string Vehicles = "SELECT VIA_ID, CAST(VIA_ID AS CHAR) AS DISPLAY_FIELD FROM tb_viaturas";
        private const string Natures = "SELECT OCO_CODIGO, OCO_CODIGO AS DISPLAY_FIELD FROM tb_ocorrencias";

        public Registros_de_Ocorrencias_ListagemPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Registros_de_Ocorrencias_Listagem_Grid1Provider = new Grid1Provider(new GeneralDataProvider(Page.DatabaseName, "tb_registro_ocorrencias"));
        }

        public GeneralGridProvider Registros_de_Ocorrencias_Listagem_Grid1Provider { get; private set; }

        private DataAccessObject Dao
        {
            get { return MainProvider.DataProvider.Dao; }
        }

        /// <summary>The vehicle VIA_ID, with its DISPLAY_FIELD; null where there is none.</summary>
        public DataRow Grid1_GridColumn3_ComboBox_GetComboItem(string Value)
        {
            return ComboItem(Vehicles, "VIA_ID", Value, FieldType.Long);
        }

        public bool FillGrid1_GridColumn3_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            return FillCombo(Combo, Vehicles, "VIA_ID", NumberOfItems, Text);
        }

        /// <summary>The occurrence code OCO_CODIGO, with its DISPLAY_FIELD; null where there is none.</summary>
        public DataRow Grid1_GridColumn8_ComboBox_GetComboItem(string Value)
        {
            return ComboItem(Natures, "OCO_CODIGO", Value, FieldType.Text);
        }

        public bool FillGrid1_GridColumn8_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            return FillCombo(Combo, Natures, "OCO_CODIGO", NumberOfItems, Text);
        }

        private DataRow ComboItem(string Select, string ValueColumn, string Value, FieldType Type)
        {
            DataTable rows = Dao.ExecuteTable(Select + " WHERE " + Dao.PoeColAspas(ValueColumn) + " = " + Dao.ToSql(Value, Type));
            return rows.Rows.Count > 0 ? rows.Rows[0] : null;
        }

        /// <summary>
        /// Adds to the combo the items whose text holds Text, from the NumberOfItems-th on, a page at a time;
        /// true when no more follow. (AllowFilter marks a combo that filters a column, whose "Todos" item the page adds.)
        /// </summary>
        private bool FillCombo(RadComboBox Combo, string Select, string ValueColumn, int NumberOfItems, string Text)
        {
            DataTable rows = Dao.ExecuteTable("SELECT * FROM (" + Select + ") c WHERE DISPLAY_FIELD LIKE " + Dao.ToSql("%" + Text + "%") +
                " ORDER BY " + Dao.PoeColAspas(ValueColumn) + " LIMIT " + (ComboPageSize + 1) + " OFFSET " + NumberOfItems);
            foreach (DataRow row in rows.Rows.Cast<DataRow>().Take(ComboPageSize))
                Combo.Items.Add(new RadComboBoxItem(row["DISPLAY_FIELD"].ToString(), row[ValueColumn].ToString()));
            return rows.Rows.Count <= ComboPageSize;
        }

        /// <summary>The records' grid: talão, attendant, priority, caller and status can't be empty.</summary>
        private class Grid1Provider : GeneralGridProvider
        {
            private static readonly string[] Required = { "REG_NUM_TALAO", "REG_ATENDENTE", "REG_PRIORIDADE", "REG_SOLICITANTE", "REG_STATUS" };

            public Grid1Provider(GeneralDataProvider DataProvider) : base(DataProvider)
            {
            }

            public override void Validate(GeneralDataProviderItem Item)
            {
                foreach (string alias in Required.Where(alias => Item[alias].GetFormattedValue().Trim() == ""))
                    Item.Errors.Add(alias, alias.Substring(4) + " não pode ser vazio!");
            }
        }
    }
}
