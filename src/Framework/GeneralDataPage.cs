using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro.DataProviders;

namespace zentatro
{
    /// <summary>The states of a data page's record.</summary>
    public enum FormStateEnum
    {
        Normal,
        Insert,
        Update
    }

    /// <summary>What the page lets its grids do.</summary>
    public class FormOperations
    {
        public bool AllowInsert { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
    }

    /// <summary>
    /// The base of every data page. OnInit creates the providers and the masks; the first request shows the
    /// first record (a new one, for a page that opens inserting; in edit, for one that opens editing); every request refreshes the current item from the controls before OnLoadComplete;
    /// commands reach ExecuteServerCommandRequest, and the page's errors are shown in ErrorLabel.
    /// </summary>
    public abstract class GeneralDataPage : Page, IGeneralDataProvider
    {
        private readonly ErrorList pageErrors = new ErrorList();

        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        public abstract void CreateProvider();
        public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public abstract void DefineMask();
        public abstract void DefineStartScripts();
        public abstract void DisableEnableContros(bool Action);
        public abstract void ClearFields(bool ShouldClearFields);
        public abstract void ShowInitialValues();
        public abstract void ShowFormulas();
        public abstract void InitializeAlias(GeneralDataProviderItem Item);
        public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

        public RadAjaxPanel AjaxPanel { get; set; }

        public Label ErrorLabel { get; set; }

        public GeneralDataProvider DataProvider { get; set; }

        public DataAccessObject Dao
        {
            get { return DataProvider.Dao; }
        }

        public ErrorList PageErrors
        {
            get { return pageErrors; }
        }

        public FormStateEnum PageState
        {
            // With no ViewState entry the state is Normal, so every first request starts in
            // Normal.
            get { return ViewState["PageState"] == null ? FormStateEnum.Normal : (FormStateEnum)ViewState["PageState"]; }
            set { ViewState["PageState"] = value; }
        }

        /// <summary>Position of the current record (from 1).</summary>
        public int PageNumber
        {
            // 0 means no record has been shown yet; Edit requires a value above 0.
            get { return ViewState["PageNumber"] == null ? 0 : (int)ViewState["PageNumber"]; }
            set { ViewState["PageNumber"] = value; }
        }

        public virtual void SetStartFilter()
        {
        }

        public virtual void DefinePageContent(GeneralDataProviderItem Item)
        {
        }

        public virtual void PageEdit()
        {
            PageState = FormStateEnum.Update;
        }

        public virtual void ResetRepeaterList()
        {
        }

        public FormOperations PageOperations
        {
            // A new object on every read: setting its properties does not change the page.
            get { return new FormOperations { AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete }; }
        }

        public virtual GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            return null;
        }

        public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            return null;
        }

        /// <summary>Shows or hides the grids' insert, edit and delete buttons by PageOperations.</summary>
        public virtual void setGridPerm()
        {
        }

        public virtual void GridRebind()
        {
        }

        /// <summary>Closes the grids' edited and new rows when the page moves to another record.</summary>
        public virtual void RefreshOnNavigation()
        {
        }

        /// <summary>Deletes the records of the grids that belong to the page's record; these pages have none.</summary>
        public virtual void DeleteChildItens()
        {
        }

        /// <summary>The values a new grid record takes, beyond those of its row (none: no grid here relates to the page's record).</summary>
        public virtual Hashtable DefineGridInsertValues(string GridId, Hashtable Values)
        {
            return Values;
        }

        /// <summary>After a page has set up an edited grid row: Enter moves from field to field.</summary>
        public void GridItemCreatedFinished(object sender, GridItemEventArgs e)
        {
            foreach (TextBox box in Descendants(e.Item).OfType<TextBox>()) Utility.SetControlTabOnEnter(box);
        }

        private static IEnumerable<Control> Descendants(Control Parent)
        {
            // Depth-first, parents before their children, so text boxes at any depth are found.
            return Parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        /// <summary>Sends the browser to the first target.</summary>
        public void PageNavigate(string[] Targets)
        {
            // With false the response does not end, so the rest of the page's cycle still runs; an
            // empty array throws.
            Response.Redirect(Targets[0], false);
        }

        /// <summary>Fills the lookup tables of an insert; these pages have none.</summary>
        public virtual void FillAuxiliarTables()
        {
        }

        // No rule restricts these pages: there is no login in this program.
        public virtual bool UpdateValidation() { return true; }
        public virtual bool InsertValidation() { return true; }
        public virtual bool DeleteValidation() { return true; }

        protected override void OnInit(EventArgs e)
        {
            // CreateProvider comes first because DataProvider, and Dao through it, are null until
            // it runs.
            CreateProvider();
            SetStartFilter();
            DefineMask();
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // A page that opens inserting skips PageShow, so PageNumber stays 0 and Edit is
            // ignored until a move.
            if (!IsPostBack && PageInsert) ExecuteLocalCommandRequest("Insert", "", new string[0]);
            else if (!IsPostBack)
            {
                PageShow(FormPositioningEnum.First);
                if (OpenInEditMode) ExecuteLocalCommandRequest("Edit", "", new string[0]);
            }
            DefineStartScripts();
            base.OnLoad(e);
            // Runs on every request after the Load event and before postback events, so command
            // handlers see the item as the controls hold it.
            UpdateItemFromControl(DataProvider.Item);
            setGridPerm();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Called after base.OnPreRender so errors added by PreRender handlers are shown too.
            ShowErrors();
        }

        public void ShowErrors()
        {
            // Each message is encoded before joining, so the break tags render but the messages'
            // text does not; an empty list clears the label.
            if (ErrorLabel != null) ErrorLabel.Text = string.Join("<br />", PageErrors.Values.Select(HttpUtility.HtmlEncode));
        }

        /// <summary>Formats a control's text with the mask that Mask.SetMask gave it.</summary>
        public void ApplyMasks(WebControl Control)
        {
            ITextControl text = Control as ITextControl;
            string mask = Control.Attributes["Mask"];
            // Controls without text or without a Mask attribute are left unchanged.
            if (text != null && !string.IsNullOrEmpty(mask)) text.Text = Mask.ApplyMask(text.Text, mask, Control.Attributes["MaskType"]);
        }

        public void PageShow(FormPositioningEnum Position)
        {
            // Only Current keeps the lists and the grids; every other position resets both.
            PageShow(Position, true, Position != FormPositioningEnum.Current, Position != FormPositioningEnum.Current);
        }

        /// <summary>Moves to a record and shows it; a move to another record starts the page's lists over.</summary>
        public void PageShow(FormPositioningEnum Position, bool ShowContent, bool ResetLists, bool RefreshGrids)
        {
            GeneralDataProviderItem item = DataProvider.SelectItem(PageNumber, Position);
            // Kept in ViewState, so the next postback moves from the record now shown.
            PageNumber = DataProvider.PageNumber;
            if (ResetLists) ResetRepeaterList();
            if (RefreshGrids)
            {
                RefreshOnNavigation();
                GridRebind();
            }
            // Without content, the move and the grid refresh still happen.
            if (!ShowContent) return;
            ClearFields(false);
            DefinePageContent(item);
            ShowFormulas();
        }

        private static readonly string[] FormCommands = { "First", "Previous", "Next", "Last", "Insert", "Edit", "Save", "Cancel", "Delete" };

        /// <summary>The page's command buttons (CommandName First, Previous, Next, Last, Insert, Edit, Save, Cancel or Delete) reach it here.</summary>
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            // Other bubbled events, such as grid commands, go on to the base handling.
            if (command == null || !FormCommands.Contains(command.CommandName)) return base.OnBubbleEvent(source, args);
            // A null CommandArgument becomes an empty string; the button's ID is the target.
            ExecuteServerCommandRequest(command.CommandName, ((Control)source).ID, new[] { Convert.ToString(command.CommandArgument) });
            return true;
        }

        /// <summary>The form's commands: move to a record, insert, edit, save, cancel or delete it.</summary>
        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            FormPositioningEnum position;
            // Any command that parses as a position leaves insert or edit without saving.
            if (Enum.TryParse(CommandName, out position))
            {
                PageState = FormStateEnum.Normal;
                PageShow(position);
            }
            else if (CommandName == "Insert")
            {
                PageState = FormStateEnum.Insert;
                ClearFields(true);
                ShowInitialValues();
            }
            else if (CommandName == "Edit" && PageNumber > 0) PageEdit();
            else if (CommandName == "Save" && PageState != FormStateEnum.Normal) SaveItem();
            else if (CommandName == "Cancel")
            {
                PageState = FormStateEnum.Normal;
                PageShow(FormPositioningEnum.Current);
            }
            else if (CommandName == "Delete" && PageState == FormStateEnum.Normal) DeleteItem();
        }

        /// <summary>
        /// Stores the controls' item, a new record or the current one, in a transaction; OnCommiting runs before
        /// it commits, OnRollbacking when it fails, and the error is shown.
        /// </summary>
        private void SaveItem()
        {
            bool inserting = PageState == FormStateEnum.Insert;
            GeneralDataProviderItem item = LoadItemFromControl(true);
            // Validation errors stop the save and leave PageState unchanged, so the user can
            // correct the fields and save again.
            if (PageErrors.Count > 0) return;
            // The record is read again only for its keys, so an update targets the record at
            // PageNumber even if the controls changed key fields.
            GeneralDataProviderItem current = inserting ? null : DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            if (!Transaction(() =>
            {
                if (inserting) DataProvider.InsertItem(item);
                else DataProvider.UpdateItem(item, GeneralDataProvider.KeysOf(current));
                // Runs inside the transaction: an exception here also rolls back the insert or
                // update.
                OnCommiting();
            }, OnRollbacking)) return;
            PageState = FormStateEnum.Normal;
            PageShow(inserting ? FormPositioningEnum.Last : FormPositioningEnum.Current);
        }

        private void DeleteItem()
        {
            GeneralDataProviderItem current = DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            // With no current record nothing is deleted and no transaction starts.
            if (current != null && Transaction(() =>
            {
                // Child records go first, in the same transaction, so a failure keeps both the
                // children and the record.
                DeleteChildItens();
                DataProvider.DeleteItem(current);
            }, () => { })) PageShow(FormPositioningEnum.Current);
        }

        private bool Transaction(Action Work, Action Rollback)
        {
            Dao.BeginTransaction();
            try
            {
                Work();
                Dao.Commit();
                return true;
            }
            catch (Exception e)
            {
                // The database rollback runs before the page's rollback hook; the exception is not
                // rethrown and its message is shown.
                Dao.Rollback();
                Rollback();
                PageErrors.Add("Error", e.Message);
                return false;
            }
        }

        public virtual void OnCommiting()
        {
        }

        public virtual void OnRollbacking()
        {
        }
    }
}
