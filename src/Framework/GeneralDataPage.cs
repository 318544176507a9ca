using System;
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

    /// <summary>
    /// The base of every data page. OnInit creates the providers and the masks; the first request shows the
    /// first record; every request refreshes the current item from the controls before OnLoadComplete;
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
            get { return ViewState["PageState"] == null ? FormStateEnum.Normal : (FormStateEnum)ViewState["PageState"]; }
            set { ViewState["PageState"] = value; }
        }

        /// <summary>Position of the current record (from 1).</summary>
        public int PageNumber
        {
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
            CreateProvider();
            SetStartFilter();
            DefineMask();
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack) PageShow(FormPositioningEnum.First);
            DefineStartScripts();
            base.OnLoad(e);
            UpdateItemFromControl(DataProvider.Item ?? new GeneralDataProviderItem(DataProvider.CreateItemFields()));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ShowErrors();
        }

        public void ShowErrors()
        {
            if (ErrorLabel != null) ErrorLabel.Text = string.Join("<br />", PageErrors.Values.Select(HttpUtility.HtmlEncode));
        }

        /// <summary>Formats a control's text with the mask that Mask.SetMask gave it.</summary>
        public void ApplyMasks(WebControl Control)
        {
            ITextControl text = Control as ITextControl;
            string mask = Control.Attributes["Mask"];
            if (text != null && !string.IsNullOrEmpty(mask)) text.Text = Mask.ApplyMask(text.Text, mask, Control.Attributes["MaskType"]);
        }

        public void PageShow(FormPositioningEnum Position)
        {
            PageShow(Position, true, Position != FormPositioningEnum.Current, Position != FormPositioningEnum.Current);
        }

        /// <summary>Moves to a record and shows it; a move to another record starts the page's lists over.</summary>
        public void PageShow(FormPositioningEnum Position, bool ShowContent, bool ResetLists, bool RefreshGrids)
        {
            GeneralDataProviderItem item = DataProvider.SelectItem(PageNumber, Position);
            PageNumber = DataProvider.PageNumber;
            if (ResetLists) ResetRepeaterList();
            if (!ShowContent) return;
            ClearFields(false);
            DefinePageContent(item);
            ShowFormulas();
        }

        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            FormPositioningEnum position;
            if (Enum.TryParse(CommandName, out position))
            {
                PageState = FormStateEnum.Normal;
                PageShow(position);
            }
        }
    }
}
