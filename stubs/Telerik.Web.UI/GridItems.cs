// Stand-in for Telerik's ASP.NET AJAX controls (Telerik.Web.UI), which can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class GridTableRow : TableRow
    {
    }

    /// <summary>A row of a grid: header, filter, command, data, insert or pager row.</summary>
    public class GridItem : GridTableRow, INamingContainer, IDataItemContainer
    {
        public GridItem()
        {
            ItemIndex = -1;
        }

        public GridTableView OwnerTableView { get; internal set; }

        /// <summary>Position of a data row in the grid's page (from 0).</summary>
        public int ItemIndex { get; internal set; }

        /// <summary>The row's data (a DataRowView).</summary>
        public object DataItem { get; set; }

        public bool IsInEditMode { get; internal set; }

        /// <summary>
        /// In this stub, setting Expanded has no effect. In Telerik, it shows the row's detail
        /// tables.
        /// </summary>
        public bool Expanded { get; set; }

        int IDataItemContainer.DataItemIndex
        {
            get { return ItemIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }
    }

    /// <summary>A row that holds a record: shown, or edited in its editors.</summary>
    public class GridEditableItem : GridItem
    {
        private readonly Dictionary<string, TableCell> cells = new Dictionary<string, TableCell>();
        private readonly GridEditManager editManager = new GridEditManager();

        public GridEditManager EditManager
        {
            get { return editManager; }
        }

        public TableCell this[string uniqueName]
        {
            get { return cells[uniqueName]; }
        }

        internal void AddCell(GridColumn column, TableCell cell)
        {
            cells[column.UniqueName] = cell;
        }

        /// <summary>
        /// This stub reads any column of the bound DataRowView, and gives null once DataItem is not
        /// one, for example after a postback without binding. Telerik reads only the names in the
        /// table view's DataKeyNames, from values the grid keeps.
        /// </summary>
        public object GetDataKeyValue(string keyName)
        {
            DataRowView row = DataItem as DataRowView;
            return row == null ? null : row[keyName];
        }

        /// <summary>The values of the row's columns by DataField: the editors' text while edited, else the row's data.</summary>
        public void ExtractValues(Hashtable newValues)
        {
            DataRowView row = DataItem as DataRowView;
            foreach (GridEditableColumn column in OwnerTableView.Columns.OfType<GridEditableColumn>())
            {
                GridColumnEditorBase editor = editManager.GetColumnEditor(column.UniqueName);
                // Template columns have no editor in EditManager, so in this stub they give no
                // value while the row is edited. Telerik also extracts the values of their two-way
                // Bind expressions.
                if (IsInEditMode && editor != null) newValues[column.DataField] = editor.Text;
                else if (!IsInEditMode && row != null && row.Row.Table.Columns.Contains(column.DataField)) newValues[column.DataField] = row[column.DataField];
            }
        }
    }

    public class GridDataItem : GridEditableItem
    {
    }

    public interface IGridInsertItem
    {
    }

    /// <summary>The row of a new record.</summary>
    public class GridDataInsertItem : GridDataItem, IGridInsertItem
    {
    }

    /// <summary>The pager row: page links, PageSizeComboBox and ChangePageSizeLabel.</summary>
    public class GridPagerItem : GridItem
    {
    }

    public class GridDataItemCollection : List<GridDataItem>
    {
    }

    public class GridEditManager
    {
        private readonly Dictionary<string, GridColumnEditorBase> editors = new Dictionary<string, GridColumnEditorBase>();

        internal void Add(string uniqueName, GridColumnEditorBase editor)
        {
            editors[uniqueName] = editor;
        }

        public GridColumnEditorBase GetColumnEditor(string uniqueName)
        {
            GridColumnEditorBase editor;
            return editors.TryGetValue(uniqueName, out editor) ? editor : null;
        }
    }

    public abstract class GridColumnEditorBase
    {
        internal abstract WebControl Control { get; }

        internal abstract string Text { get; set; }
    }

    public class GridTextBoxColumnEditor : GridColumnEditorBase
    {
        private readonly TextBox textBox = new TextBox();

        public TextBox TextBoxControl
        {
            get { return textBox; }
        }

        internal override WebControl Control
        {
            get { return textBox; }
        }

        internal override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
    }

    public class GridDateTimeColumnEditor : GridColumnEditorBase
    {
        private readonly RadDatePicker picker = new RadDatePicker();

        public RadDatePicker PickerControl
        {
            get { return picker; }
        }

        internal override WebControl Control
        {
            get { return picker; }
        }

        internal override string Text
        {
            get { return picker.DateInput.Text; }
            set { picker.DateInput.Text = value; }
        }
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, string commandName, object commandArgument) : base(commandName, commandArgument)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }

        /// <summary>Set by a handler: the grid keeps its state (the row stays in edit).</summary>
        public bool Canceled { get; set; }
    }

    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
}
