// Stand-in for Telerik's ASP.NET AJAX controls (Telerik.Web.UI), which can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridCommandItemDisplay
    {
        None, Top, Bottom, TopAndBottom
    }

    public enum GridSortOrder
    {
        None, Ascending, Descending
    }

    public class GridSortExpression
    {
        public string FieldName { get; set; }

        public GridSortOrder SortOrder { get; set; }

        public string SortOrderAsString()
        {
            return SortOrder == GridSortOrder.Descending ? "DESC" : "ASC";
        }
    }

    public class RadMenuItem
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }

    /// <summary>The filter functions offered in the grid's filter row.</summary>
    public class GridFilterMenu
    {
        private readonly List<RadMenuItem> items = Enum.GetNames(typeof(GridKnownFunction))
            .Select(name => new RadMenuItem { Text = name, Value = name }).ToList();

        public List<RadMenuItem> Items
        {
            get { return items; }
        }
    }

    public class GridExportSettings
    {
        public bool IgnorePaging { get; set; }

        public bool OpenInNewWindow { get; set; }
    }

    /// <summary>The table of a grid: its columns, rows, keys, sort and edit state.</summary>
    [ParseChildren(true)]
    public class GridTableView
    {
        private readonly RadGrid owner;
        private readonly GridColumnCollection columns = new GridColumnCollection();
        private readonly GridDataItemCollection items = new GridDataItemCollection();
        private readonly List<GridSortExpression> sortExpressions = new List<GridSortExpression>();

        internal GridTableView(RadGrid owner)
        {
            this.owner = owner;
            DataKeyNames = new string[0];
            // CommandItemDisplay starts as Top in this stub, so the command row with its add
            // button is shown by default; Telerik's RadGrid defaults to None, which shows no
            // command row.
            CommandItemDisplay = GridCommandItemDisplay.Top;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridDataItemCollection Items
        {
            get { return items; }
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }

        public List<GridSortExpression> SortExpressions
        {
            get { return sortExpressions; }
        }

        /// <summary>
        /// This stub never writes FilterExpression; Telerik's RadGrid builds it from the columns'
        /// current filter functions and values.
        /// </summary>
        public string FilterExpression { get; set; }

        public GridCommandItemDisplay CommandItemDisplay { get; set; }

        /// <summary>The new record's row is open.</summary>
        public bool IsItemInserted
        {
            get { return owner.State["IsItemInserted"] != null && (bool)owner.State["IsItemInserted"]; }
            set { owner.State["IsItemInserted"] = value; }
        }

        internal int EditIndex
        {
            get { return owner.State["EditIndex"] == null ? -1 : (int)owner.State["EditIndex"]; }
            set { owner.State["EditIndex"] = value; }
        }

        public void ClearEditItems()
        {
            EditIndex = -1;
        }

        public void ExtractValuesFromItem(Hashtable newValues, GridEditableItem editedItem)
        {
            editedItem.ExtractValues(newValues);
        }
    }

    /// <summary>
    /// A grid of records. It asks NeedDataSource for the rows of its page whenever it has no DataSource (first
    /// load, Rebind(), page, sort and filter changes) and counts the pages from VirtualItemCount. Its rows are
    /// made again from the data at each request, so their buttons and editors post back; header clicks sort,
    /// the filter row's functions filter, rows are edited in place, and the command row adds a record.
    /// Page, sort, filters, the edited row and the insert row are kept in the view state.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer
    {
        public const string InitInsertCommandName = "InitInsert";
        public const string EditCommandName = "Edit";
        public const string UpdateCommandName = "Update";
        public const string CancelCommandName = "Cancel";
        public const string InsertCommandName = "PerformInsert";
        public const string DeleteCommandName = "Delete";
        public const string ExpandCollapseCommandName = "ExpandCollapse";
        public const string ExportToWordCommandName = "ExportToWord";
        public const string ExportToPdfCommandName = "ExportToPdf";
        public const string ExportToExcelCommandName = "ExportToExcel";
        public const string ExportToCsvCommandName = "ExportToCsv";
        public const string SortCommandName = "Sort";
        public const string PageCommandName = "Page";
        public const string FilterCommandName = "Filter";

        private readonly GridTableView masterTableView;
        private readonly Table table = new Table { CssClass = "grid", EnableViewState = false };
        private readonly GridFilterMenu filterMenu = new GridFilterMenu();
        private readonly GridExportSettings exportSettings = new GridExportSettings();
        private int bindings;

        public RadGrid() : base(HtmlTextWriterTag.Div)
        {
            masterTableView = new GridTableView(this);
            // AllowPaging starts true in this stub; Telerik's RadGrid defaults it to false.
            AllowPaging = true;
        }

        internal StateBag State
        {
            get { return ViewState; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return masterTableView; }
        }

        public GridColumnCollection Columns
        {
            get { return masterTableView.Columns; }
        }

        public GridDataItemCollection Items
        {
            get { return masterTableView.Items; }
        }

        public int CurrentPageIndex
        {
            get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
            set { ViewState["PageSize"] = value; }
        }

        public bool AllowPaging { get; set; }

        public bool AllowSorting { get; set; }

        public bool AllowFilteringByColumn { get; set; }

        public int VirtualItemCount
        {
            get { return ViewState["VirtualItemCount"] == null ? 0 : (int)ViewState["VirtualItemCount"]; }
            set { ViewState["VirtualItemCount"] = value; }
        }

        public object DataSource { get; set; }

        public GridFilterMenu FilterMenu
        {
            get { return filterMenu; }
        }

        public GridExportSettings ExportSettings
        {
            get { return exportSettings; }
        }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;

        protected override void OnInit(EventArgs e)
        {
            Controls.Add(table);
            base.OnInit(e);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            foreach (string[] filter in (ViewState["Filters"] as string) == null ? new string[0][] :
                ((string)ViewState["Filters"]).Split('\n').Select(line => line.Split('\t')))
            {
                GridColumn column = Columns.FindByUniqueName(filter[0]);
                column.CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), filter[1]);
                column.CurrentFilterValue = filter[2];
            }
            string sort = ViewState["Sort"] as string;
            if (!string.IsNullOrEmpty(sort))
                masterTableView.SortExpressions.Add(new GridSortExpression { FieldName = sort.Split('\t')[0], SortOrder = (GridSortOrder)Enum.Parse(typeof(GridSortOrder), sort.Split('\t')[1]) });
        }

        protected override object SaveViewState()
        {
            List<GridColumn> filtered = Columns.Where(c => c.CurrentFilterFunction != GridKnownFunction.NoFilter).ToList();
            ViewState["Filters"] = filtered.Count == 0 ? null : string.Join("\n", filtered.Select(c => c.UniqueName + "\t" + c.CurrentFilterFunction + "\t" + c.CurrentFilterValue));
            GridSortExpression sort = masterTableView.SortExpressions.FirstOrDefault();
            ViewState["Sort"] = sort == null ? null : sort.FieldName + "\t" + sort.SortOrder;
            ViewState["Rows"] = Rows == null ? null : Pack(Rows.ToTable());
            return base.SaveViewState();
        }

        /// <summary>Makes the rows again: from NeedDataSource when DataSource is null, else from DataSource.</summary>
        public void Rebind()
        {
            if (DataSource == null && NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            CreateItems();
            bindings++;
        }

        /// <summary>After a postback the rows are made again from the data they showed.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (bindings > 0) return;
            if (DataSource == null && ViewState["Rows"] != null) DataSource = Unpack((object[])ViewState["Rows"]);
            Rebind();
        }

        /// <summary>The shown rows as the view state keeps them: column names, column types, values.</summary>
        private static object[] Pack(DataTable rows)
        {
            return new object[]
            {
                rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray(),
                rows.Columns.Cast<DataColumn>().Select(c => c.DataType.FullName).ToArray(),
                rows.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v is DBNull ? null : v).ToArray()).ToArray()
            };
        }

        private static DataTable Unpack(object[] packed)
        {
            DataTable rows = new DataTable();
            string[] names = (string[])packed[0], types = (string[])packed[1];
            for (int i = 0; i < names.Length; i++) rows.Columns.Add(names[i], Type.GetType(types[i]));
            foreach (object[] values in (object[][])packed[2]) rows.Rows.Add(values.Select(v => v ?? DBNull.Value).ToArray());
            return rows;
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (bindings == 0) Rebind();
            foreach (TableRow row in table.Rows)
                if (row.Cells.Count == Columns.Count)
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        row.Cells[i].Visible = Columns[i].Visible;
                        if (row.Cells[i] is TableHeaderCell) row.Cells[i].Width = Columns[i].HeaderStyle.Width;
                    }
            base.OnPreRender(e);
        }

        private DataView Rows
        {
            get { return DataSource as DataView ?? (DataSource is DataTable ? ((DataTable)DataSource).DefaultView : null); }
        }

        private void CreateItems()
        {
            table.Rows.Clear();
            masterTableView.Items.Clear();
            DataView rows = Rows;
            if (rows != null)
                foreach (GridEditableColumn column in Columns.OfType<GridEditableColumn>().Where(c => rows.Table.Columns.Contains(c.DataField)))
                    column.DataType = rows.Table.Columns[column.DataField].DataType;

            if (masterTableView.CommandItemDisplay != GridCommandItemDisplay.None)
                AddItem(SpanningItem(new GridItem { ID = "Command" }, new LinkButton { ID = "InitInsertButton", Text = "Adicionar novo registro", CommandName = InitInsertCommandName }));
            AddItem(HeaderItem());
            if (AllowFilteringByColumn) AddItem(FilterItem());
            if (masterTableView.IsItemInserted) AddItem(new GridDataInsertItem { ID = "Insert", IsInEditMode = true });
            // Every row of the data source becomes a grid row, because this stub neither pages,
            // sorts nor filters the data. Telerik's RadGrid does these itself unless custom
            // paging, sorting or filtering is turned on. With this stub, the NeedDataSource
            // handler must hand over only the current page, already sorted and filtered.
            for (int i = 0; rows != null && i < rows.Count; i++)
                AddItem(new GridDataItem { ID = "Item" + i, ItemIndex = i, DataItem = rows[i], IsInEditMode = i == masterTableView.EditIndex });
            if (rows == null || rows.Count == 0)
                table.Rows.Add(new TableRow { Cells = { new TableCell { Text = "Nenhum registro.", ColumnSpan = Columns.Count } } });
            AddItem(PagerItem());
        }

        private void AddItem(GridItem item)
        {
            item.OwnerTableView = masterTableView;
            GridEditableItem record = item as GridEditableItem;
            if (record != null)
                foreach (GridColumn column in Columns)
                {
                    TableCell cell = new TableCell();
                    column.InitializeCell(cell, record);
                    record.Cells.Add(cell);
                    record.AddCell(column, cell);
                }
            if (ItemCreated != null) ItemCreated(this, new GridItemEventArgs(item));
            table.Rows.Add(item);
            if (item.DataItem != null)
            {
                for (int i = 0; i < Columns.Count; i++) Columns[i].BindCell(record.Cells[i], record, (DataRowView)item.DataItem);
                item.DataBind();
            }
            if (item is GridDataItem) masterTableView.Items.Add((GridDataItem)item);
            if (ItemDataBound != null) ItemDataBound(this, new GridItemEventArgs(item));
        }

        private GridItem SpanningItem(GridItem item, params Control[] controls)
        {
            TableCell cell = new TableCell { ColumnSpan = Columns.Count };
            foreach (Control control in controls) cell.Controls.Add(control);
            item.Cells.Add(cell);
            return item;
        }

        private GridItem HeaderItem()
        {
            GridItem header = new GridItem { ID = "Header" };
            foreach (GridColumn column in Columns)
            {
                TableHeaderCell cell = new TableHeaderCell();
                if (AllowSorting && column is GridEditableColumn)
                {
                    GridSortExpression sort = masterTableView.SortExpressions.FirstOrDefault(s => s.FieldName == ((GridEditableColumn)column).DataField);
                    cell.Controls.Add(new LinkButton
                    {
                        ID = column.UniqueName + "_Sort",
                        Text = column.HeaderText + (sort == null ? "" : sort.SortOrder == GridSortOrder.Ascending ? " ▲" : " ▼"),
                        CommandName = SortCommandName,
                        CommandArgument = column.UniqueName
                    });
                }
                else cell.Text = column.HeaderText;
                header.Cells.Add(cell);
            }
            return header;
        }

        private GridItem FilterItem()
        {
            GridItem filters = new GridItem { ID = "Filter" };
            foreach (GridColumn column in Columns)
            {
                TableCell cell = new TableCell();
                GridEditableColumn editable = column as GridEditableColumn;
                if (editable != null)
                {
                    TextBox value = new TextBox { ID = column.UniqueName + "_FilterValue", Text = column.CurrentFilterValue, AutoPostBack = true };
                    DropDownList functions = new DropDownList { ID = column.UniqueName + "_FilterFunction", AutoPostBack = true };
                    foreach (RadMenuItem function in filterMenu.Items) functions.Items.Add(new ListItem(function.Text, function.Value));
                    functions.SelectedValue = column.CurrentFilterFunction.ToString();
                    value.TextChanged += (sender, e) => Filter(editable, value.Text, functions.SelectedValue);
                    functions.SelectedIndexChanged += (sender, e) => Filter(editable, value.Text, functions.SelectedValue);
                    cell.Controls.Add(value);
                    cell.Controls.Add(functions);
                }
                filters.Cells.Add(cell);
            }
            return filters;
        }

        private GridPagerItem PagerItem()
        {
            // The page count always comes from VirtualItemCount, as Telerik does only with custom
            // paging; without it, Telerik counts the bound rows. For example, VirtualItemCount 25
            // with PageSize 10 gives (25 + 9) / 10 = 3 pages, and 0 still gives one page.
            int pageCount = Math.Max(1, (VirtualItemCount + PageSize - 1) / PageSize);
            // No handler listens to this page-size box, and it is made again on each bind, so
            // choosing 10, 20 or 50 leaves PageSize unchanged. In Telerik's pager, choosing a size
            // changes the grid's page size.
            RadComboBox pageSizes = new RadComboBox { ID = "PageSizeComboBox", SelectedValue = PageSize.ToString(CultureInfo.InvariantCulture) };
            foreach (string size in new[] { "10", "20", "50" }) pageSizes.Items.Add(new RadComboBoxItem(size));
            List<Control> controls = new List<Control> { new Label { ID = "ChangePageSizeLabel", Text = "Tamanho da página: " }, pageSizes };
            controls.Add(new LiteralControl(" Página " + (CurrentPageIndex + 1) + " de " + pageCount + ": "));
            for (int page = 0; AllowPaging && page < pageCount; page++)
                controls.AddRange(new Control[] { new LiteralControl(" "), new LinkButton
                {
                    ID = "Page" + page,
                    Text = (page + 1).ToString(CultureInfo.InvariantCulture),
                    CommandName = PageCommandName,
                    CommandArgument = page.ToString(CultureInfo.InvariantCulture),
                    Enabled = page != CurrentPageIndex
                } });
            return (GridPagerItem)SpanningItem(new GridPagerItem { ID = "Pager" }, controls.ToArray());
        }

        /// <summary>A filter's value or function changed: ItemCommand "Filter" with Pair(function, column), then the rows again.</summary>
        private void Filter(GridEditableColumn column, string value, string function)
        {
            if (column.CurrentFilterValue == value && column.CurrentFilterFunction.ToString() == function) return;
            column.CurrentFilterValue = value;
            GridCommandEventArgs e = new GridCommandEventArgs(table.Rows.OfType<GridItem>().First(item => item.ID == "Filter"), FilterCommandName, new Pair(function, column.UniqueName));
            if (ItemCommand != null) ItemCommand(this, e);
            if (e.Canceled) return;
            CurrentPageIndex = 0;
            DataSource = null;
            Rebind();
        }

        /// <summary>The commands of the grid's buttons (CommandName and CommandArgument) reach the grid here.</summary>
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null) return false;
            Control control = (Control)source;
            while (!(control is GridItem)) control = control.Parent;
            GridItem item = (GridItem)control;
            GridCommandEventArgs e = new GridCommandEventArgs(item, command.CommandName, command.CommandArgument);
            if (ItemCommand != null) ItemCommand(this, e);
            if (e.Canceled) return true;
            switch (command.CommandName)
            {
                case SortCommandName:
                    Sort(((GridEditableColumn)Columns.FindByUniqueName((string)command.CommandArgument)).DataField);
                    DataSource = null;
                    break;
                case PageCommandName:
                    CurrentPageIndex = int.Parse((string)command.CommandArgument, CultureInfo.InvariantCulture);
                    DataSource = null;
                    break;
                case InitInsertCommandName:
                    masterTableView.IsItemInserted = true;
                    break;
                case EditCommandName:
                    masterTableView.EditIndex = item.ItemIndex;
                    break;
                case CancelCommandName:
                    if (item is IGridInsertItem) masterTableView.IsItemInserted = false;
                    else masterTableView.EditIndex = -1;
                    break;
                case UpdateCommandName:
                    Change(UpdateCommand, e, () => masterTableView.EditIndex = -1, () => masterTableView.EditIndex = item.ItemIndex);
                    return true;
                case InsertCommandName:
                    Change(InsertCommand, e, () => masterTableView.IsItemInserted = false, () => masterTableView.IsItemInserted = true);
                    return true;
                case DeleteCommandName:
                    Change(DeleteCommand, e, () => { }, () => { });
                    return true;
                // Export and ExpandCollapse commands only reach ItemCommand in this stub.
                // Telerik's RadGrid exports the grid on the export commands and follows
                // ExportSettings, which this stub never reads.
                default:
                    return true;
            }
            Rebind();
            return true;
        }

        /// <summary>Raises a command that changes the data; unless a handler cancels it, the rows are read again.</summary>
        private void Change(GridCommandEventHandler handler, GridCommandEventArgs e, Action leave, Action stay)
        {
            leave();
            int before = bindings;
            if (handler != null) handler(this, e);
            if (e.Canceled) stay();
            else if (bindings == before)
            {
                DataSource = null;
                Rebind();
            }
        }

        /// <summary>A header click sorts by its field ascending, then descending, then not.</summary>
        private void Sort(string field)
        {
            GridSortExpression current = masterTableView.SortExpressions.FirstOrDefault();
            masterTableView.SortExpressions.Clear();
            if (current == null || current.FieldName != field)
                masterTableView.SortExpressions.Add(new GridSortExpression { FieldName = field, SortOrder = GridSortOrder.Ascending });
            else if (current.SortOrder == GridSortOrder.Ascending)
                masterTableView.SortExpressions.Add(new GridSortExpression { FieldName = field, SortOrder = GridSortOrder.Descending });
        }
    }
}
