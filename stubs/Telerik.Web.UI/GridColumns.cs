// Stand-in for Telerik's ASP.NET AJAX controls (Telerik.Web.UI), which can't be had.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridKnownFunction
    {
        NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan,
        GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull
    }

    /// <summary>A column of a grid, declared in the markup.</summary>
    public abstract class GridColumn
    {
        private readonly TableItemStyle headerStyle = new TableItemStyle();

        protected GridColumn()
        {
            Visible = true;
            HeaderText = "";
            CurrentFilterValue = "";
            DataType = typeof(string);
        }

        public string UniqueName { get; set; }

        public string HeaderText { get; set; }

        public bool Visible { get; set; }

        public TableItemStyle HeaderStyle
        {
            get { return headerStyle; }
        }

        public string ColumnType
        {
            get { return GetType().Name; }
        }

        public GridKnownFunction CurrentFilterFunction { get; set; }

        public string CurrentFilterValue { get; set; }

        /// <summary>The type of the column's data, taken from the data source when the grid binds.</summary>
        public Type DataType { get; set; }

        /// <summary>Creates the column's controls in its cell of a data or insert row.</summary>
        internal abstract void InitializeCell(TableCell cell, GridEditableItem item);

        /// <summary>Shows the row's data in the cell.</summary>
        internal virtual void BindCell(TableCell cell, GridEditableItem item, DataRowView row)
        {
        }
    }

    /// <summary>A column of one data field, which the grid can sort, filter and edit.</summary>
    public abstract class GridEditableColumn : GridColumn
    {
        public string DataField { get; set; }

        public string GetActiveDataField()
        {
            return DataField;
        }
    }

    public class GridBoundColumn : GridEditableColumn
    {
        /// <summary>How the value is shown, as in string.Format ("{0:dd/MM/yyyy}").</summary>
        public string DataFormatString { get; set; }

        internal virtual GridColumnEditorBase CreateEditor()
        {
            return new GridTextBoxColumnEditor();
        }

        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            if (!item.IsInEditMode) return;
            GridColumnEditorBase editor = CreateEditor();
            editor.Control.ID = UniqueName;
            cell.Controls.Add(editor.Control);
            item.EditManager.Add(UniqueName, editor);
        }

        internal override void BindCell(TableCell cell, GridEditableItem item, DataRowView row)
        {
            object value = row.Row.Table.Columns.Contains(DataField) ? row[DataField] : null;
            if (value is DBNull) value = null;
            if (item.IsInEditMode)
                item.EditManager.GetColumnEditor(UniqueName).Text = value is DateTime
                    ? ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "d" : "G", CultureInfo.CurrentCulture)
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
            else
                cell.Text = HttpUtility.HtmlEncode(value == null ? "" : string.IsNullOrEmpty(DataFormatString)
                    ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, DataFormatString, value));
        }
    }

    /// <summary>A date column: it is edited in a RadDatePicker.</summary>
    public class GridDateTimeColumn : GridBoundColumn
    {
        internal override GridColumnEditorBase CreateEditor()
        {
            return new GridDateTimeColumnEditor();
        }
    }

    /// <summary>A column shown by ItemTemplate and edited in EditItemTemplate.</summary>
    public class GridTemplateColumn : GridEditableColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            ITemplate template = item.IsInEditMode && EditItemTemplate != null ? EditItemTemplate : ItemTemplate;
            if (template != null) template.InstantiateIn(cell);
        }
    }

    /// <summary>Edit in a shown row; Update (Insert in the new row) and Cancel in an edited one.</summary>
    public class GridEditCommandColumn : GridColumn
    {
        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            if (!item.IsInEditMode)
            {
                cell.Controls.Add(new LinkButton { ID = "EditButton", Text = "Editar", CommandName = RadGrid.EditCommandName });
                return;
            }
            bool insert = item is IGridInsertItem;
            cell.Controls.Add(new Button
            {
                ID = insert ? "PerformInsertButton" : "UpdateButton",
                Text = insert ? "Inserir" : "Atualizar",
                CommandName = insert ? RadGrid.InsertCommandName : RadGrid.UpdateCommandName
            });
            Button cancel = new Button { ID = "CancelButton", Text = "Cancelar", CommandName = RadGrid.CancelCommandName };
            cancel.Attributes["formnovalidate"] = "formnovalidate";
            cell.Controls.Add(cancel);
        }
    }

    /// <summary>A button in each shown row that raises the grid's ItemCommand with CommandName (Delete deletes).</summary>
    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }

        public string Text { get; set; }

        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            if (!item.IsInEditMode) cell.Controls.Add(new LinkButton { ID = UniqueName, Text = Text, CommandName = CommandName });
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn FindByUniqueName(string uniqueName)
        {
            return Find(column => column.UniqueName == uniqueName);
        }
    }
}
