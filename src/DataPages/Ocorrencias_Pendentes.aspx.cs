/*
 * Backs a page that shows the current record of table tb_bol_ocorrencia and two paged RadGrid
 * lists, Grid1 and Grid2, each served by its own grid provider inside PageProvider. CreateProvider
 * must run first, because nearly every method reads PageProvider or one of its two grid providers,
 * which GetGridProvider picks by grid ID. When a record is loaded, InitializeAlias copies its
 * columns into the public BOL_ fields and into PageProvider.AliasVariables for validation.
 * Grid_NeedDataSource turns each column's filter function and the grid's sort order into SQL text
 * on the grid's data provider, then fetches one page and gives the grid the total row count. Row
 * commands build a key filter, select the clicked row in its provider and, for one link column per
 * grid, open an editing page in a client window; update, insert and delete handlers report
 * provider errors to the page or refresh the form.
 */
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro.DataProviders;
using System;
using System.Collections;
using System.Linq;

namespace zentatro.DataPages
{
    #region Classe de DataPage (Ocorrencias_Pendentes)
    /// <summary>
    /// Summary description for Ocorrencias_Pendentes.
    /// </summary>
    public class Ocorrencias_Pendentes : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
    #region Métodos da Interface de Desenvolvimento
        //Controles da Tela
        protected HtmlHead Head1;
        /// <summary>
        /// Script manager for the page's partial-update requests; OnInit uses MainAjaxPanel below,
        /// not this control, for queued client scripts.
        /// </summary>
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected Label labModuleTitle;
        protected HtmlGenericControl Div1;
        /// <summary>
        /// Set as ErrorLabel in OnInit, so the base page has a place to show page errors.
        /// </summary>
        protected Label labError;
        /// <summary>
        /// Lists ID_REG_OCOR and REG_ columns through
        /// PageProvider.Ocorrencias_Pendentes_Grid1Provider; GetGridProvider finds that provider by
        /// the ID "Grid1".
        /// </summary>
        protected RadGrid Grid1;
        /// <summary>
        /// Label1 and Label2 have their angle brackets escaped in ShowFormulas, so markup in their
        /// text is shown as literal text.
        /// </summary>
        protected RadLabel Label1;
        /// <summary>
        /// Lists BOL_ columns, including BOL_NUMERO, through
        /// PageProvider.Ocorrencias_Pendentes_Grid2Provider, found by the ID "Grid2".
        /// </summary>
        protected RadGrid Grid2;
        protected RadLabel Label2;
        /// <summary>
        /// Loading panel used by MainAjaxPanel while a partial update is running.
        /// </summary>
        protected RadAjaxLoadingPanel ___Form1_AjaxLoading;
        /// <summary>
        /// Becomes the base page's AjaxPanel in OnInit; client scripts queued during postbacks,
        /// such as the window openers in the ItemCommand handlers, go into its ResponseScripts.
        /// </summary>
        protected RadAjaxPanel MainAjaxPanel;
        protected HtmlForm Form1;

        //Campos Visíveis na Tela
        public long BOL_OCOR_IDField = 0;
        /// <summary>
        /// With BOL_OCOR_IDField above, these fields hold the current record's values after
        /// InitializeAlias, which copies each one into PageProvider.AliasVariables under its own
        /// name. A column that is missing or does not parse resets its field to the default shown
        /// here: 0 for numbers, an empty string for text and null for dates.
        /// </summary>
        public string BOL_NUMEROField = "";
        public long BOL_NUM_TALAOField = 0;
        public string BOL_ATENDENTEField = "";
        public long BOL_PRIORIDADEField = 0;
        /// <summary>
        /// Nullable, so a date that is missing or cannot be parsed stays null rather than turning
        /// into DateTime.MinValue; the two dates are the only fields that can hold null.
        /// </summary>
        public DateTime? BOL_DATAField = null;
        public DateTime? BOL_DATA_FIMField = null;
        public long BOL_VIATURAField = 0;
        public long BOL_STATUSField = 0;
        public string BOL_SOLICITANTEField = "";
        public string BOL_TELEFONEField = "";
        public string BOL_TIPO_LOGRADOUROField = "";
        public string BOL_LOGRADOUROField = "";
        public string BOL_BAIRROField = "";
        public string BOL_CIDADEField = "";
        public string BOL_UFField = "";
        public string BOL_CEPField = "";
        public string BOL_REFERENCIAField = "";
        public string BOL_NATUREZAField = "";
        public string BOL_NATUREZA_FINALField = "";
        public string BOL_RESUMOField = "";
        public string BOL_HISTORICOField = "";
        public string BOL_HISTORICO_FINALField = "";
        
        /// <summary>
        /// Hard cast of the request's profile; if the profile object is not a DefaultProfile,
        /// reading this property throws InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
        }
        /// <summary>
        /// Hard cast of the running application object to the site's global_asax type, throwing
        /// InvalidCastException if the types differ.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }
        #endregion
        #region Property
        /// <summary>
        /// The Page Provider
        /// </summary>
        protected zentatro.DataProviders.Ocorrencias_PendentesPageProvider PageProvider;

        /// <summary>
        /// Form ID.
        /// </summary>
        public override string FormID
        {
            get
            {
                // Fixed identifier returned as text, with no lookup.
                return "28517";
            }
        }
        /// <summary>
        /// Table name that data will be showed.
        /// </summary>
        public override string TableName
        {
            get
            {
                // Table the page's main provider reads its current record from.
                return "tb_bol_ocorrencia";
            }
        }
        /// <summary>
        /// Database that form's table belongs.
        /// </summary>
        public override string DatabaseName
        {
            get
            {
                // Database name returned as fixed text, next to TableName.
                return "gcm";
            }
        }
        public override string PageName
        {
            get
            {
                // File name of this page returned as fixed text.
                return "Ocorrencias_Pendentes.aspx";
            }
        }
        public override string ProjectID
        {
            get
            {
                // Fixed project identifier returned as text.
                return "1E7059CF";
            }
        }
        public override string TableParameters
        {
            // Returned as the string "false", not as a bool.
            get { return "false"; }
        }
        /// <summary>
        /// Set if can insert new data on page.
        /// </summary>
        public override bool PageInsert
        {
            get
            {
                // With inserts off, OnInit disables the page controls, and ClearFields enables
                // them only when the page leaves the Normal state.
                return false;
            }
        }
        #endregion
        #region Operations
        /// <summary>
        /// Validation to Edit
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                // Recomputed on every read by calling the base UpdateValidation; nothing is cached
                // here.
                return UpdateValidation();
            }
            }
        /// <summary>
        /// Validation to Insert
        /// </summary>
        public override bool CanInsert
        {
            get
            {
                // Each read calls InsertValidation, separate from PageInsert above, which is fixed
                // to false.
                return InsertValidation();
            }
        }
        /// <summary>
        /// Validation to Delete
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // Each read runs DeleteValidation, so the answer can change between reads.
                return DeleteValidation();
            }
        }
        public override bool CanView
        {
            get
            {
                // Viewing is allowed with no check.
                return true;
            }
        }
        #endregion
        /// <summary>
        /// Method that create the Provider
        /// </summary>
        public override void CreateProvider()
        {
            // PageProvider stays null until this runs, and every member that reads PageProvider or
            // its grid providers depends on it. The page is passed in, so the provider is tied to
            // this instance.
            PageProvider = new zentatro.DataProviders.Ocorrencias_PendentesPageProvider(this);
        }

        /// <summary>
        /// Has no body; DefinePageContent calls it before the base content setup.
        /// </summary>
        private void InitializePageContent()
        {
        }
        public override bool OpenInEditMode
        {
            get
            {
                // The page opens read-only, not in edit mode.
                return false;
            }
        }
        #region DataPage_Methods
        /// <summary>
        /// Method that rebind grids when form is loaded with no data
        /// </summary>
        public override void GridRebind()
        {
            // Resetting the page index and clearing DataSource before Rebind makes each grid fire
            // Grid_NeedDataSource again. Each grid then fetches its first page with the current
            // filter and sort rather than reusing rows it already had.
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
            Grid2.CurrentPageIndex = 0;
            Grid2.DataSource = null;
            Grid2.Rebind();
        }
        
        /// <summary>
        /// Method action when PAGE INIT EVENT happens
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            
            // AjaxPanel and ErrorLabel are set before base.OnInit(e) runs, so they are ready by
            // the time the base initialization executes.
            AjaxPanel = MainAjaxPanel;
            if (IsPostBack)
            {
                // On postbacks, queues a client call to InitializeClient that runs 100
                // milliseconds after the partial response is applied.
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            
            ErrorLabel = labError;
            // PageInsert returns false, so controls start disabled on every request and are
            // enabled only through PageEdit or ClearFields.
            if (PageInsert == false)
                DisableEnableContros(false);

            base.OnInit(e);
        }
        /// <summary>
        /// Overrides the UpdateFromControl() method from ReportsLib/PageDataBase
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // The state check has no body, so the method's only effect is refreshing the alias
            // values from the item.
            if ((PageState != FormStateEnum.Normal) && (IsPostBack == true))
            {
            }

            InitializeAlias(Item);
        }
        /// <summary>
        /// Method that read data from properties and fill the data provider object
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            // Starts with a blank item from the page provider; only in the Normal state is it
            // replaced by the main provider's record at PageNumber. In any other state, such as
            // Update, the blank item is what gets validated.
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            if (PageState != FormStateEnum.Normal)
            {
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }
            // Aliases are refreshed before Validate so the provider's rules see the item's values;
            // in the Update state the auxiliary tables are filled first as well.
            if (EnableValidation == true)
            {
                this.InitializeAlias(Item);
                if (PageState == FormStateEnum.Update)
                {
                    this.FillAuxiliarTables();
                }
                PageProvider.Validate(Item);
            }
            // The item's errors are appended to PageErrors whether or not validation ran; a null
            // item from SelectItem is skipped and returned as null.
            if (Item != null)
                PageErrors.Add(Item.Errors);

            return Item;
        }
        /// <summary>
        /// Defines the Masks to be applied on the properties controls
        /// </summary>
        public override void DefineMask()
        {
        }
        /// <summary>
        /// Defines scripts and behaviors from the moment the page loads
        /// </summary>
        public override void DefineStartScripts()
        {
        }
        /// <summary>
        /// Disables or Enables Page Controls
        /// </summary>
        public override void DisableEnableContros(bool Action)
        {
        }
        /// <summary>
        /// When the page is on insert, clear it's fields.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            // The branch for clearing fields has no body. The only effect is the toggle below:
            // controls stay disabled when inserts are off and the page is in the Normal state, and
            // are enabled otherwise. Since PageInsert is false, the result depends on PageState
            // alone.
            if (ShouldClearFields == true)
            {
            }
            if ((PageInsert == false) && (PageState == FormStateEnum.Normal))
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
        }

        /// <summary>
        /// When the user request the page to Insert before navigate to the date
        /// the page will be fill with initial values
        /// </summary>
        public override void ShowInitialValues()
        {
        }
        /// <summary>
        /// Overrides the PageEdit() method from Reportslib/PageDataBase
        /// </summary>
        public override void PageEdit()
        {
            // Controls are enabled before base.PageEdit() runs, so any state the base sets up
            // applies to controls that are already enabled.
            DisableEnableContros(true);
            base.PageEdit();
        }
        /// <summary>
        /// Implemantation of fill formula labels routines
        /// </summary>
        public override void ShowFormulas()
        {
            // Replaces the angle brackets in both labels so markup shows as literal text: a label
            // reading "<b>" becomes "&lt;b&gt;". Ampersands are not replaced, so running this
            // again on the result changes nothing.
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
            Label2.Text = Label2.Text.Replace("<", "&lt;");
            Label2.Text = Label2.Text.Replace(">", "&gt;");
        }
        /// <summary>
        /// Method that defines the initial page content
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            // The local content setup, which has no body, runs before the base content setup.
            this.InitializePageContent();
            base.DefinePageContent(Item);
        }
        /// <summary>
        /// Initializes alias values
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary is made on every call, so values from a previously loaded item
            // never carry over into the next validation.
            PageProvider.AliasVariables = new Dictionary<string, Object>();
            PageProvider.AliasVariables.Clear();
            #region Declarations of Descriptograph Values
            // Each column is read in its own try block, so a missing or unparsable column resets
            // only its own field. If Item itself is null, every block fails and all fields take
            // their defaults.
            try
            {
                // The formatted text is parsed with the current culture: "12" gives 12, while an
                // empty, non-numeric or too-large value falls to 0.
                BOL_OCOR_IDField = Int64.Parse(Item["BOL_OCOR_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_OCOR_IDField = 0;
            }
            try
            {
                // Text columns are copied as formatted; only a failed lookup or read sends the
                // field to "".
                BOL_NUMEROField = Item["BOL_NUMERO"].GetFormattedValue();
            }
            catch
            {
                BOL_NUMEROField = "";
            }
            try
            {
                // Parsed the same way as BOL_OCOR_IDField, with 0 as the fallback.
                BOL_NUM_TALAOField = Int64.Parse(Item["BOL_NUM_TALAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_NUM_TALAOField = 0;
            }
            try
            {
                BOL_ATENDENTEField = Item["BOL_ATENDENTE"].GetFormattedValue();
            }
            catch
            {
                BOL_ATENDENTEField = "";
            }
            try
            {
                // A priority that does not parse as a whole number, such as "1.5", also ends up as
                // 0.
                BOL_PRIORIDADEField = Int64.Parse(Item["BOL_PRIORIDADE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_PRIORIDADEField = 0;
            }
            try
            {
                // Parsed with the current culture's date format, so the same text can parse under
                // one culture and fail under another; a failure leaves null.
                BOL_DATAField = DateTime.Parse(Item["BOL_DATA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_DATAField = null;
            }
            try
            {
                // Same culture-bound parsing as BOL_DATAField; a missing end date stays null
                // rather than a default date.
                BOL_DATA_FIMField = DateTime.Parse(Item["BOL_DATA_FIM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_DATA_FIMField = null;
            }
            try
            {
                // Parsed as a whole number with the current culture; any failure gives 0.
                BOL_VIATURAField = Int64.Parse(Item["BOL_VIATURA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_VIATURAField = 0;
            }
            try
            {
                // Same whole-number parse; a missing or non-numeric status gives 0.
                BOL_STATUSField = Int64.Parse(Item["BOL_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                BOL_STATUSField = 0;
            }
            try
            {
                // From here to the end of the region, every column is plain text, copied as
                // formatted or reset to "".
                BOL_SOLICITANTEField = Item["BOL_SOLICITANTE"].GetFormattedValue();
            }
            catch
            {
                BOL_SOLICITANTEField = "";
            }
            try
            {
                BOL_TELEFONEField = Item["BOL_TELEFONE"].GetFormattedValue();
            }
            catch
            {
                BOL_TELEFONEField = "";
            }
            try
            {
                BOL_TIPO_LOGRADOUROField = Item["BOL_TIPO_LOGRADOURO"].GetFormattedValue();
            }
            catch
            {
                BOL_TIPO_LOGRADOUROField = "";
            }
            try
            {
                BOL_LOGRADOUROField = Item["BOL_LOGRADOURO"].GetFormattedValue();
            }
            catch
            {
                BOL_LOGRADOUROField = "";
            }
            try
            {
                BOL_BAIRROField = Item["BOL_BAIRRO"].GetFormattedValue();
            }
            catch
            {
                BOL_BAIRROField = "";
            }
            try
            {
                BOL_CIDADEField = Item["BOL_CIDADE"].GetFormattedValue();
            }
            catch
            {
                BOL_CIDADEField = "";
            }
            try
            {
                BOL_UFField = Item["BOL_UF"].GetFormattedValue();
            }
            catch
            {
                BOL_UFField = "";
            }
            try
            {
                BOL_CEPField = Item["BOL_CEP"].GetFormattedValue();
            }
            catch
            {
                BOL_CEPField = "";
            }
            try
            {
                BOL_REFERENCIAField = Item["BOL_REFERENCIA"].GetFormattedValue();
            }
            catch
            {
                BOL_REFERENCIAField = "";
            }
            try
            {
                BOL_NATUREZAField = Item["BOL_NATUREZA"].GetFormattedValue();
            }
            catch
            {
                BOL_NATUREZAField = "";
            }
            try
            {
                BOL_NATUREZA_FINALField = Item["BOL_NATUREZA_FINAL"].GetFormattedValue();
            }
            catch
            {
                BOL_NATUREZA_FINALField = "";
            }
            try
            {
                BOL_RESUMOField = Item["BOL_RESUMO"].GetFormattedValue();
            }
            catch
            {
                BOL_RESUMOField = "";
            }
            try
            {
                BOL_HISTORICOField = Item["BOL_HISTORICO"].GetFormattedValue();
            }
            catch
            {
                BOL_HISTORICOField = "";
            }
            try
            {
                BOL_HISTORICO_FINALField = Item["BOL_HISTORICO_FINAL"].GetFormattedValue();
            }
            catch
            {
                BOL_HISTORICO_FINALField = "";
            }
            #endregion
            #region Alias Assign

            // The keys match the field names exactly, and the dictionary was made fresh above, so
            // each Add meets an empty key and cannot throw on a duplicate.
            PageProvider.AliasVariables.Add("BOL_OCOR_IDField", this.BOL_OCOR_IDField);
            PageProvider.AliasVariables.Add("BOL_NUMEROField", this.BOL_NUMEROField);
            PageProvider.AliasVariables.Add("BOL_NUM_TALAOField", this.BOL_NUM_TALAOField);
            PageProvider.AliasVariables.Add("BOL_ATENDENTEField", this.BOL_ATENDENTEField);
            PageProvider.AliasVariables.Add("BOL_PRIORIDADEField", this.BOL_PRIORIDADEField);
            PageProvider.AliasVariables.Add("BOL_DATAField", this.BOL_DATAField);
            PageProvider.AliasVariables.Add("BOL_DATA_FIMField", this.BOL_DATA_FIMField);
            PageProvider.AliasVariables.Add("BOL_VIATURAField", this.BOL_VIATURAField);
            PageProvider.AliasVariables.Add("BOL_STATUSField", this.BOL_STATUSField);
            PageProvider.AliasVariables.Add("BOL_SOLICITANTEField", this.BOL_SOLICITANTEField);
            PageProvider.AliasVariables.Add("BOL_TELEFONEField", this.BOL_TELEFONEField);
            PageProvider.AliasVariables.Add("BOL_TIPO_LOGRADOUROField", this.BOL_TIPO_LOGRADOUROField);
            PageProvider.AliasVariables.Add("BOL_LOGRADOUROField", this.BOL_LOGRADOUROField);
            PageProvider.AliasVariables.Add("BOL_BAIRROField", this.BOL_BAIRROField);
            PageProvider.AliasVariables.Add("BOL_CIDADEField", this.BOL_CIDADEField);
            PageProvider.AliasVariables.Add("BOL_UFField", this.BOL_UFField);
            PageProvider.AliasVariables.Add("BOL_CEPField", this.BOL_CEPField);
            PageProvider.AliasVariables.Add("BOL_REFERENCIAField", this.BOL_REFERENCIAField);
            PageProvider.AliasVariables.Add("BOL_NATUREZAField", this.BOL_NATUREZAField);
            PageProvider.AliasVariables.Add("BOL_NATUREZA_FINALField", this.BOL_NATUREZA_FINALField);
            PageProvider.AliasVariables.Add("BOL_RESUMOField", this.BOL_RESUMOField);
            PageProvider.AliasVariables.Add("BOL_HISTORICOField", this.BOL_HISTORICOField);
            PageProvider.AliasVariables.Add("BOL_HISTORICO_FINALField", this.BOL_HISTORICO_FINALField);
            // The page itself is exposed under "BasePage", so code working from the alias
            // dictionary can reach this instance.
            PageProvider.AliasVariables.Add("BasePage", this);

            #endregion
        }
        /// <summary>
        /// Executes the events sent by the client with the recieved parameters
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Every client command is handed to the base local handler unchanged; no command names
            // are handled here.
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        /// <summary>
        /// Loads the item of the given grid from its current data
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            // Stays null for any grid ID other than "Grid1" or "Grid2", and is returned as null in
            // that case.
            GeneralDataProviderItem Item = null;
            switch (GridId)
            {
                case "Grid1":
                    // Reuses the grid provider's current item when there is one, such as after a
                    // row was selected in an ItemCommand handler; otherwise a new item is created.
                    if(PageProvider.Ocorrencias_Pendentes_Grid1Provider.DataProvider.Item == null)
                        Item = PageProvider.Ocorrencias_Pendentes_Grid1Provider.GetDataProviderItem();
                    else
                        Item = PageProvider.Ocorrencias_Pendentes_Grid1Provider.DataProvider.Item;
                    // Relation fields are set before the row values are copied, so the copied
                    // values below win for any field both touch.
                    PageProvider.Ocorrencias_Pendentes_Grid1Provider.RaiseSetRelationFields(PageProvider.Ocorrencias_Pendentes_Grid1Provider, Item);

                    // Copies the row's stored GridData values into the item's fields one by one;
                    // only these seven REG_ and ID columns are carried over.
                    Item.SetFieldValue(Item["ID_REG_OCOR"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["ID_REG_OCOR"]);
                    Item.SetFieldValue(Item["REG_NUM_TALAO"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_NUM_TALAO"]);
                    Item.SetFieldValue(Item["REG_VIATURA"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_VIATURA"]);
                    Item.SetFieldValue(Item["REG_DATA"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_DATA"]);
                    Item.SetFieldValue(Item["REG_NATUREZA"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_NATUREZA"]);
                    Item.SetFieldValue(Item["REG_PRIORIDADE"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_PRIORIDADE"]);
                    Item.SetFieldValue(Item["REG_TELEFONE"], PageProvider.Ocorrencias_Pendentes_Grid1Provider.GridData["REG_TELEFONE"]);
                    // Aliases are set before validation so the grid provider's rules can read
                    // them.
                    PageProvider.Ocorrencias_Pendentes_Grid1Provider.InitializeAlias(Item);
                    if (EnableValidation == true)
                    {
                        PageProvider.Ocorrencias_Pendentes_Grid1Provider.Validate(Item);
                    }
                    break;
                case "Grid2":
                    if(PageProvider.Ocorrencias_Pendentes_Grid2Provider.DataProvider.Item == null)
                        Item = PageProvider.Ocorrencias_Pendentes_Grid2Provider.GetDataProviderItem();
                    else
                        Item = PageProvider.Ocorrencias_Pendentes_Grid2Provider.DataProvider.Item;
                    // Same steps as Grid1, against the Grid2 provider.
                    PageProvider.Ocorrencias_Pendentes_Grid2Provider.RaiseSetRelationFields(PageProvider.Ocorrencias_Pendentes_Grid2Provider, Item);

                    // Eight BOL_ columns are copied here, including BOL_NUMERO, which has no match
                    // in Grid1.
                    Item.SetFieldValue(Item["BOL_OCOR_ID"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_OCOR_ID"]);
                    Item.SetFieldValue(Item["BOL_NUMERO"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_NUMERO"]);
                    Item.SetFieldValue(Item["BOL_NUM_TALAO"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_NUM_TALAO"]);
                    Item.SetFieldValue(Item["BOL_VIATURA"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_VIATURA"]);
                    Item.SetFieldValue(Item["BOL_DATA"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_DATA"]);
                    Item.SetFieldValue(Item["BOL_PRIORIDADE"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_PRIORIDADE"]);
                    Item.SetFieldValue(Item["BOL_NATUREZA"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_NATUREZA"]);
                    Item.SetFieldValue(Item["BOL_TELEFONE"], PageProvider.Ocorrencias_Pendentes_Grid2Provider.GridData["BOL_TELEFONE"]);
                    PageProvider.Ocorrencias_Pendentes_Grid2Provider.InitializeAlias(Item);
                    if (EnableValidation == true)
                    {
                        PageProvider.Ocorrencias_Pendentes_Grid2Provider.Validate(Item);
                    }
                    break;
                default:
                    break;
            }

            return Item;
        }
        /// <summary>
        /// Both grids use the same PageOperations flags. Inserts off hides each grid's command bar;
        /// updates off hides the first column when it is an edit column; deletes off hides the last
        /// column when it is a button column whose command is "Delete".
        /// </summary>
        public override void setGridPerm()
        {
            if (PageOperations.AllowInsert == false)
            {
                Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }
            if ((Grid1.Columns[0] is GridEditCommandColumn) && (PageOperations.AllowUpdate == false))
            {
                Grid1.Columns[0].Visible = false;
            }
            // The Count check guards the last-column index, so a grid with no columns skips this
            // test.
            if (Grid1.Columns.Count != 0 && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn && (Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && PageOperations.AllowDelete == false)
            {
                Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
            }
            if (PageOperations.AllowInsert == false)
            {
                Grid2.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }
            if ((Grid2.Columns[0] is GridEditCommandColumn) && (PageOperations.AllowUpdate == false))
            {
                Grid2.Columns[0].Visible = false;
            }
            if (Grid2.Columns.Count != 0 && Grid2.Columns[Grid2.Columns.Count - 1] is GridButtonColumn && (Grid2.Columns[Grid2.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && PageOperations.AllowDelete == false)
            {
                Grid2.Columns[Grid2.Columns.Count - 1].Visible = false;
            }
        }

        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Only items opening in edit mode are configured; plain data rows and headers pass
            // through untouched.
            if (e.Item is GridEditableItem && (e.Item.IsInEditMode))
            {
                #region ResizeEditColumn
                // The first column's header width toggles: at 20 and visible it becomes 70,
                // otherwise it becomes 20. Traced: the first edit item created sets 20 to 70, and
                // the next one sets it back to 20.
                if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
                {
                    if (Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible)
                    {
                        Grid1.Columns[0].HeaderStyle.Width = 70;
                    }
                    else
                    {
                        Grid1.Columns[0].HeaderStyle.Width = 20;
                    }
                }
                #endregion
                // Every editor lookup below uses a column's unique name; each masked editor also
                // gets OnMaskBlur on blur, an isGrid attribute, and a final ApplyMasks call.
                GridEditableItem item = e.Item as GridEditableItem;
                

                // The mask length matches the pattern length: "9999999999" has ten characters and
                // is passed with 10.
                TextBox TxtBox = (item.EditManager.GetColumnEditor("GridColumn91") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 31;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn92") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 78;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn93") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 78;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                // The date editor masks its inner DateInput, not the picker; "dd/MM/yyyy HH:mm:ss"
                // has 19 characters, matching the 19 passed.
                RadDatePicker DateControl = (item.EditManager.GetColumnEditor("GridColumn94") as GridDateTimeColumnEditor).PickerControl;
                DateControl.Width = 78;
                zentatro.Mask.SetMask(DateControl.DateInput, "dd/MM/yyyy HH:mm:ss", 19, false);
                DateControl.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
                DateControl.DateInput.Attributes.Add("isGrid", "true");
                ApplyMasks(DateControl.DateInput);

                // This column only gets a width; it has no mask or blur handler.
                TxtBox = (item.EditManager.GetColumnEditor("GridColumn95") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 78;

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn97") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 78;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn100") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 78;
                // "(99) 99999-9999" has 15 characters, matching the length 15 passed.
                zentatro.Mask.SetMask(TxtBox, "(99) 99999-9999", 15, false);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                // Called last, after every editor is set up.
                GridItemCreatedFinished(sender, e);
            }
        }

        /// <summary>
        /// Same setup as Grid1_ItemCreated, with Grid2's column names and widths.
        /// </summary>
        protected void Grid2_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridEditableItem && (e.Item.IsInEditMode))
            {
                #region ResizeEditColumn
                if (Grid2.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
                {
                    if (Grid2.Columns[0].HeaderStyle.Width == 20 && Grid2.Columns[0].Visible)
                    {
                        Grid2.Columns[0].HeaderStyle.Width = 70;
                    }
                    else
                    {
                        Grid2.Columns[0].HeaderStyle.Width = 20;
                    }
                }
                #endregion
                GridEditableItem item = e.Item as GridEditableItem;
                

                // Ten-character numeric mask, the same as most numeric editors in Grid1.
                TextBox TxtBox = (item.EditManager.GetColumnEditor("GridColumn67") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 28;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn85") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 68;
                // Passed the pattern "@!" with a length of 14, unlike the numeric masks, whose
                // length equals their pattern length.
                zentatro.Mask.SetMask(TxtBox, "@!", 14, false);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn87") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 58;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn89") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 58;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                RadDatePicker DateControl = (item.EditManager.GetColumnEditor("GridColumn86") as GridDateTimeColumnEditor).PickerControl;
                DateControl.Width = 78;
                zentatro.Mask.SetMask(DateControl.DateInput, "dd/MM/yyyy HH:mm:ss", 19, false);
                DateControl.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
                DateControl.DateInput.Attributes.Add("isGrid", "true");
                ApplyMasks(DateControl.DateInput);

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn69") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 58;
                zentatro.Mask.SetMask(TxtBox, "9999999999", 10, true);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                // Like GridColumn95 in Grid1, this editor only gets a width and no mask.
                TxtBox = (item.EditManager.GetColumnEditor("GridColumn80") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 58;

                TxtBox = (item.EditManager.GetColumnEditor("GridColumn72") as GridTextBoxColumnEditor).TextBoxControl;
                TxtBox.Width = 58;
                zentatro.Mask.SetMask(TxtBox, "(99) 99999-9999", 15, false);
                TxtBox.Attributes.Add("onblur", "OnMaskBlur();");
                TxtBox.Attributes.Add("isGrid", "true");
                ApplyMasks(TxtBox);

                GridItemCreatedFinished(sender, e);
            }
        }

        protected void Grid1_ItemDataBound(Object sender, GridItemEventArgs e)
        {
            // On the pager row, the page-size picker and its label are hidden, so users cannot
            // change the grid's PageSize.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem pager = (GridPagerItem)e.Item;
                RadComboBox PageSizeComboBox = (RadComboBox)pager.FindControl("PageSizeComboBox");
                PageSizeComboBox.Visible = false;
                Label ChangePageSizeLabel = (Label)pager.FindControl("ChangePageSizeLabel");
                ChangePageSizeLabel.Visible = false;
            }
        }

        protected void Grid2_ItemDataBound(Object sender, GridItemEventArgs e)
        {
            // Same pager change as Grid1_ItemDataBound, for Grid2.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem pager = (GridPagerItem)e.Item;
                RadComboBox PageSizeComboBox = (RadComboBox)pager.FindControl("PageSizeComboBox");
                PageSizeComboBox.Visible = false;
                Label ChangePageSizeLabel = (Label)pager.FindControl("ChangePageSizeLabel");
                ChangePageSizeLabel.Visible = false;
            }
        }

        /// <summary>
        /// Handles Grid1's commands in one pass: built-in commands adjust the grid first, then row
        /// commands select the row in the provider, and a "Filter" command records the chosen
        /// filter function.
        /// </summary>
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid grid = (RadGrid)source;
            
            #region ItemCommands

            #region InitInsert
            // Closing open edit forms when the insert form opens keeps only one form open in the
            // table.
            if (e.CommandName == RadGrid.InitInsertCommandName)
            {
                grid.MasterTableView.ClearEditItems();
            }
            #endregion

            #region Edit
            if (e.CommandName == RadGrid.EditCommandName)
            {
                // Closes the insert form when a row goes into edit mode, the reverse of the
                // InitInsert case.
                e.Item.OwnerTableView.IsItemInserted = false;
            }
            #endregion

            #region ExpandCollapse
            if (e.CommandName == RadGrid.ExpandCollapseCommandName)
            {
                // Collapses every other expanded row, so at most one row stays expanded after the
                // clicked row toggles.
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                {
                    if (item.Expanded && item != e.Item)
                    {
                        item.Expanded = false;
                    }
                }
            }
            #endregion

            #region ExportToWord // ExportToPdf // ExportToExcel // ExportToCsv
            if (e.CommandName == RadGrid.ExportToWordCommandName ||
                e.CommandName == RadGrid.ExportToPdfCommandName ||
                e.CommandName == RadGrid.ExportToExcelCommandName ||
                e.CommandName == RadGrid.ExportToCsvCommandName)
            {
                // Turning paging off and ignoring paging makes the export include every row, not
                // just the page on screen, and the file opens in a new window.
                grid.AllowPaging = false;
                grid.ExportSettings.IgnorePaging = true;
                grid.ExportSettings.OpenInNewWindow = true;
            }
            #endregion

            #endregion
            #region OnCommand
            // Runs for commands on existing data rows, including the link column's command;
            // Cancel, Update, Insert and the insert row are left to the grid's own handlers.
            if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && e.CommandName != RadGrid.CancelCommandName && e.CommandName != RadGrid.UpdateCommandName && e.CommandName != RadGrid.InsertCommandName)
            {
                GeneralGridProvider Provider = GetGridProvider(grid);
                System.Collections.Hashtable Values = new System.Collections.Hashtable();
                GridDataItem Item = (GridDataItem)e.Item;
                // A numeric CommandArgument picks the row at that index in the table's Items
                // instead of the clicked row; a non-numeric argument is ignored.
                if (e.CommandArgument != null && e.CommandArgument.ToString() != "")
                {
                    int Index = 0;
                    if (int.TryParse(e.CommandArgument.ToString(), out Index))
                        Item = e.Item.OwnerTableView.Items[Index];
                }
                Item.ExtractValues(Values);
                string Filter = "";
                Dictionary<string, FieldBase> Fields = Provider.DataProvider.CreateItemFields();
                // Each key value is stored under the field alias when the column has one,
                // otherwise under the column name. It also adds one "column = value AND " clause,
                // typed by the matching field or as text when no field matches.
                foreach (string s in Item.OwnerTableView.DataKeyNames)
                {
                    if (Provider.DataProvider.Item.GetFieldAliasByFieldName(s) != "")
                        Values[Provider.DataProvider.Item.GetFieldAliasByFieldName(s)] = Item.GetDataKeyValue(s);
                    else
                        Values[s] = Item.GetDataKeyValue(s);
                    FieldBase Field = Provider.DataProvider.GetFieldByName(Fields, s);
                    var type = Field != null ? Field.FieldType : FieldType.Text;
                    if (Provider.DataProvider.Item.GetFieldAliasByFieldName(s) != "")
                        Filter += string.Format("{0} = {1} AND ", Dao.PoeColAspas(s), Dao.ToSql(Values[Provider.DataProvider.Item.GetFieldAliasByFieldName(s)].ToString(), type));
                    else
                        Filter += string.Format("{0} = {1} AND ", Dao.PoeColAspas(s), Dao.ToSql(Values[s].ToString(), type));
                }
                // The last five characters, " AND ", are cut off. With keys A and B, "A = 1 AND B
                // = 2 AND " becomes "A = 1 AND B = 2". That is either the whole filter or appended
                // as "(previous) AND A = 1 AND B = 2".
                if (Filter.Length > 0)
                {
                    //Verify if GridProvider has already a Filtro que deve ser concatenado
                    if (string.IsNullOrEmpty(Provider.DataProvider.FiltroAtual))
                        Provider.DataProvider.FiltroAtual = Filter.Substring(0, Filter.Length - 5);
                    else
                        Provider.DataProvider.FiltroAtual = string.Format("({0}) AND {1}", Provider.DataProvider.FiltroAtual, Filter.Substring(0, Filter.Length - 5));
                }
                // Loads the row into the provider, so Provider.DataProvider.Item holds that row
                // for the command switch below.
                Provider.SelectItem(this, grid.ID, Values);
                
                #region Commands
                switch (e.CommandName)
                {
                    // The link column's command opens the closing-edit page for the selected row's
                    // ID_REG_OCOR, converted to an int. A first request registers a startup
                    // script, while a postback queues the call on the ajax panel. Any exception,
                    // such as an ID that cannot be converted, is swallowed, and then no window
                    // opens.
                    case "GridColumn107":
                        try
                        {
                            string[] OpenTargets = {
				                                        "Registros_Em_Editar_Encerrar.aspx?Param_id=" + Convert.ToInt32(Provider.DataProvider.Item["ID_REG_OCOR"].GetValue()).ToString()
                                                        };
                            foreach (String OpenTarget in OpenTargets)
                            {
                                if (!IsPostBack)
                                {
                                    this.ClientScript.RegisterStartupScript(GetType(), "OnLinkClick_WindowHome", "<script>NavigateTargetByReference('" + OpenTarget + "','WindowHome', { Modal: false, Center: false });</script>");
                                }
                                else
                                {
                                    AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + OpenTarget + "','WindowHome', { Modal: false, Center: false });");
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;        
                }
                #endregion
                }
            #endregion
            #region Filter
            // The argument is a Pair of filter function name and column unique name. Only the
            // column's filter function is set here; Grid_NeedDataSource turns it into SQL on the
            // next bind.
            if (e.CommandName == "Filter")
            {
                System.Web.UI.Pair Arguments = (System.Web.UI.Pair)e.CommandArgument;
                grid.MasterTableView.Columns.FindByUniqueName(Arguments.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), Arguments.First.ToString());
            }
            #endregion
            

        }

        /// <summary>
        /// Same command flow as Grid1_ItemCommand, for Grid2's rows and its own link column.
        /// </summary>
        protected void Grid2_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid grid = (RadGrid)source;
            
            #region ItemCommands

            #region InitInsert
            if (e.CommandName == RadGrid.InitInsertCommandName)
            {
                grid.MasterTableView.ClearEditItems();
            }
            #endregion

            #region Edit
            if (e.CommandName == RadGrid.EditCommandName)
            {
                e.Item.OwnerTableView.IsItemInserted = false;
            }
            #endregion

            #region ExpandCollapse
            if (e.CommandName == RadGrid.ExpandCollapseCommandName)
            {
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                {
                    if (item.Expanded && item != e.Item)
                    {
                        item.Expanded = false;
                    }
                }
            }
            #endregion

            #region ExportToWord // ExportToPdf // ExportToExcel // ExportToCsv
            if (e.CommandName == RadGrid.ExportToWordCommandName ||
                e.CommandName == RadGrid.ExportToPdfCommandName ||
                e.CommandName == RadGrid.ExportToExcelCommandName ||
                e.CommandName == RadGrid.ExportToCsvCommandName)
            {
                grid.AllowPaging = false;
                grid.ExportSettings.IgnorePaging = true;
                grid.ExportSettings.OpenInNewWindow = true;
            }
            #endregion

            #endregion
            #region OnCommand
            if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && e.CommandName != RadGrid.CancelCommandName && e.CommandName != RadGrid.UpdateCommandName && e.CommandName != RadGrid.InsertCommandName)
            {
                GeneralGridProvider Provider = GetGridProvider(grid);
                System.Collections.Hashtable Values = new System.Collections.Hashtable();
                GridDataItem Item = (GridDataItem)e.Item;
                if (e.CommandArgument != null && e.CommandArgument.ToString() != "")
                {
                    int Index = 0;
                    if (int.TryParse(e.CommandArgument.ToString(), out Index))
                        Item = e.Item.OwnerTableView.Items[Index];
                }
                Item.ExtractValues(Values);
                string Filter = "";
                Dictionary<string, FieldBase> Fields = Provider.DataProvider.CreateItemFields();
                foreach (string s in Item.OwnerTableView.DataKeyNames)
                {
                    if (Provider.DataProvider.Item.GetFieldAliasByFieldName(s) != "")
                        Values[Provider.DataProvider.Item.GetFieldAliasByFieldName(s)] = Item.GetDataKeyValue(s);
                    else
                        Values[s] = Item.GetDataKeyValue(s);
                    FieldBase Field = Provider.DataProvider.GetFieldByName(Fields, s);
                    var type = Field != null ? Field.FieldType : FieldType.Text;
                    if (Provider.DataProvider.Item.GetFieldAliasByFieldName(s) != "")
                        Filter += string.Format("{0} = {1} AND ", Dao.PoeColAspas(s), Dao.ToSql(Values[Provider.DataProvider.Item.GetFieldAliasByFieldName(s)].ToString(), type));
                    else
                        Filter += string.Format("{0} = {1} AND ", Dao.PoeColAspas(s), Dao.ToSql(Values[s].ToString(), type));
                }
                if (Filter.Length > 0)
                {
                    //Verify if GridProvider has already a Filtro que deve ser concatenado
                    if (string.IsNullOrEmpty(Provider.DataProvider.FiltroAtual))
                        Provider.DataProvider.FiltroAtual = Filter.Substring(0, Filter.Length - 5);
                    else
                        Provider.DataProvider.FiltroAtual = string.Format("({0}) AND {1}", Provider.DataProvider.FiltroAtual, Filter.Substring(0, Filter.Length - 5));
                }
                Provider.SelectItem(this, grid.ID, Values);
                
                #region Commands
                switch (e.CommandName)
                {
                    // Opens the closing-edit page for the selected row's BOL_OCOR_ID, centered,
                    // unlike Grid1's window. Errors are swallowed the same way.
                    case "GridColumn90":
                        try
                        {
                            string[] OpenTargets = {
				                                        "Boletins_Em_Editar_Encerrar.aspx?Param_id=" + Convert.ToInt32(Provider.DataProvider.Item["BOL_OCOR_ID"].GetValue()).ToString()
                                                        };
                            foreach (String OpenTarget in OpenTargets)
                            {
                                if (!IsPostBack)
                                {
                                    this.ClientScript.RegisterStartupScript(GetType(), "OnLinkClick_WindowHome", "<script>NavigateTargetByReference('" + OpenTarget + "','WindowHome', { Modal: false, Center: true });</script>");
                                }
                                else
                                {
                                    AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + OpenTarget + "','WindowHome', { Modal: false, Center: true });");
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;        
                }
                #endregion
                }
            #endregion
            #region Filter
            if (e.CommandName == "Filter")
            {
                System.Web.UI.Pair Arguments = (System.Web.UI.Pair)e.CommandArgument;
                grid.MasterTableView.Columns.FindByUniqueName(Arguments.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), Arguments.First.ToString());
            }
            #endregion
            

        }
        /// <summary>
        /// Maps a grid column data type name to the matching field type
        /// </summary>
        protected FieldType ReplaceDataType(string dataType)
        {
            // Turns a column data type name into the FieldType that Dao.ToSql uses. "Int64" and
            // "Long" give Long, "Decimal" and "Double" give Float, and any name not listed, such
            // as "String" or "Int16", gives Text.
            switch (dataType)
            {
                case "Binary":
                    return FieldType.Binary;
                case "Boolean":
                    return FieldType.Boolean;
                case "DateTime":
                    return FieldType.DateTime;
                case "Decimal":
                case "Double":
                    return FieldType.Float;
                case "Int32":
                    return FieldType.Integer;
                case "Long":
                case "Int64":
                    return FieldType.Long;
                case "Memo":
                    return FieldType.Memo;
                default:
                    return FieldType.Text;
            }
        }

        /// <summary>
        /// When the form moves to another record, both grids drop their edit and insert forms, so
        /// no form stays open over rows from the previous record.
        /// </summary>
        public override void RefreshOnNavigation()
        {
            Grid1.MasterTableView.ClearEditItems();
            Grid2.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
            Grid2.MasterTableView.IsItemInserted = false;

        }

        /// <summary>
        /// Removes the "Between" and "NotBetween" entries from the grid's filter menu.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid Grid = (RadGrid)sender;
            GridFilterMenu filterMenu = Grid.FilterMenu;
            int i = 0;
            // The index only advances when nothing is removed, because RemoveAt shifts later
            // entries down. For [EqualTo, Between, NotBetween, Contains], i=1 removes Between,
            // NotBetween moves to index 1 and is removed, and Contains is kept.
            while (i < filterMenu.Items.Count)
            {
                if (filterMenu.Items[i].Value == "Between" || filterMenu.Items[i].Value == "NotBetween")
                {
                    filterMenu.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Shared data source for both grids: each column's filter becomes SQL on the grid's
        /// provider, then one page is fetched.
        /// </summary>
        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            int virtualItemCount = 0;
            string Filter = "";
            RadGrid Grid = (RadGrid)source;
            foreach (GridColumn Column in Grid.MasterTableView.Columns)
            {
                // One clause per filtered column, joined with " AND "; "NoFilter" and any function
                // not listed add nothing. For example, Contains "ab" on a text column gives the
                // quoted column, LIKE, and ToSql("%ab%", Text).
                switch (Column.CurrentFilterFunction.ToString())
                {
                    case "Contains":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += Dao.PoeColAspas(((Column as GridEditableColumn).GetActiveDataField())) + " LIKE " + Dao.ToSql("%" + Column.CurrentFilterValue + "%", ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "DoesNotContain":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += Dao.PoeColAspas(((Column as GridEditableColumn).GetActiveDataField())) + " NOT LIKE " + Dao.ToSql("%" + Column.CurrentFilterValue + "%", ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "StartsWith":
                        if (Filter != "")
                            Filter += " AND ";
                        // StartsWith puts the wildcard only after the value and EndsWith only
                        // before it; Contains and DoesNotContain put it on both sides.
                        Filter += Dao.PoeColAspas(((Column as GridEditableColumn).GetActiveDataField())) + " LIKE " + Dao.ToSql(Column.CurrentFilterValue + "%", ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "EndsWith":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += Dao.PoeColAspas(((Column as GridEditableColumn).GetActiveDataField())) + " LIKE " + Dao.ToSql("%" + Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "EqualTo":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += Dao.PoeColAspas(((Column as GridEditableColumn).GetActiveDataField())) + " = " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "NotEqualTo":
                        if (Filter != "")
                            Filter += " AND ";
                        // The whole comparison is negated with "Not", and the field name goes in
                        // as returned, without PoeColAspas.
                        Filter += "Not " + ((Column as GridEditableColumn).GetActiveDataField()) + " = " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "GreaterThan":
                        if (Filter != "")
                            Filter += " AND ";
                        // From here on, the comparison clauses use the field name as returned,
                        // without PoeColAspas.
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " > " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "LessThan":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " < " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "GreaterThanOrEqualTo":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " >= " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "LessThanOrEqualTo":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " <= " + Dao.ToSql(Column.CurrentFilterValue, ReplaceDataType((Column as GridEditableColumn).DataType.Name));
                        break;
                    case "IsEmpty":
                        if (Filter != "")
                            Filter += " AND ";
                        // The empty tests compare with an empty string literal, while the null
                        // tests use IS NULL and add no value.
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " = ''";
                        break;
                    case "NotIsEmpty":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " <> ''";
                        break;
                    case "IsNull":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " IS NULL ";
                        break;
                    case "NotIsNull":
                        if (Filter != "")
                            Filter += " AND ";
                        Filter += ((Column as GridEditableColumn).GetActiveDataField()) + " IS NOT NULL ";
                        break;
                }
            }
            // The grid's own FilterExpression is cleared, so only the provider's InitialFilter
            // filters rows. When no column is filtered, InitialFilter keeps whatever it held
            // before.
            if (Filter != "")
            {
                Grid.MasterTableView.FilterExpression = "";
                GetGridProvider(Grid).DataProvider.InitialFilter = Filter;
            }
            if (Grid.MasterTableView.SortExpressions.Count > 0)
            {
                string orderby = "";
                foreach (GridSortExpression ColumnOrder in Grid.MasterTableView.SortExpressions)
                {
                    // Builds "col ASC, col2 DESC, " from the sort expressions, then cuts the
                    // trailing ", "; with no sort expressions, OrderBy is left unchanged.
                    orderby += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(ColumnOrder.FieldName) + " " + ColumnOrder.SortOrderAsString() + ", ";
                }
                GetGridProvider(Grid).DataProvider.OrderBy = orderby.Substring(0, orderby.Length - 2);
            }
            // Fetches only the rows of the current page and returns the total row count, which
            // goes into VirtualItemCount so the pager can show every page.
            Grid.DataSource = (GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out virtualItemCount));
            Grid.VirtualItemCount = virtualItemCount;
        }

        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = ((GridEditableItem)e.Item);
            RadGrid Grid = (RadGrid)source;
            // Item1 holds the edited values plus any missing key columns; Item2 holds the key
            // values under field aliases, which the provider uses to find the row.
            System.Tuple<System.Collections.Hashtable,System.Collections.Hashtable> tuple = FillGridValues(editableItem, Grid);
            GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, tuple.Item1), tuple.Item2);

            // A non-null PageErrors from the provider cancels the command, so the edit form stays
            // open and the errors go to the page; otherwise the grid is rebound and the form
            // reshown.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                //Refresh Grid
                Grid.DataSource = null;
                Grid.Rebind();
                //Refresh Form
                this.PageShow(DataProviders.FormPositioningEnum.Current, true, false, false);
            }
        }

        protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = ((GridEditableItem)e.Item);
            RadGrid Grid = (RadGrid)source;
            Hashtable newValues = new Hashtable();
            // Only the values in the insert form are sent; unlike the update, no key values are
            // added.
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
            GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));

            // On provider errors the insert form stays open; on success only the form is reshown,
            // and the grid is not rebound here.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                //Refresh Form
                this.PageShow(DataProviders.FormPositioningEnum.Current, true, false, false);
        }

        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;
            // Deletes just the clicked row.
            DeleteGrid(Grid, false, ((GridEditableItem)e.Item));
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                //Refresh Form
				this.PageShow(DataProviders.FormPositioningEnum.Current, true, false, false);
        }
        
        /// <summary>
        /// Passes straight through to the base implementation.
        /// </summary>
        public override void DeleteChildItens()
        {
            base.DeleteChildItens();
        }

        /// <summary>
        /// With DeleteAllItems false, one row at SingleItem's index is deleted and the grid
        /// rebinds. With DeleteAllItems true, the grid starts again from page 0 and deletes every
        /// row on each page until no rows remain or an error is recorded.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
        {
            int itemIndex = 0;
            if (DeleteAllItems == false)
                itemIndex = SingleItem.ItemIndex;
            else
            {
                //Refresh Grid
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
                

            // Stops as soon as PageErrors holds anything, including errors recorded before this
            // call.
            while (Grid.Items.Count != 0 && PageErrors.Count == 0)
            {
                // For a single delete, the loop starts at the clicked row and breaks after one
                // row; for a full delete it starts at 0 and covers every row on the page.
                for (int i = itemIndex; Grid.MasterTableView.Items.Count > i; i++)
                {
                    System.Tuple<System.Collections.Hashtable, System.Collections.Hashtable> tuple = FillGridValues(Grid.MasterTableView.Items[i], Grid);
                    GetGridProvider(Grid).DeleteItem(this, Grid.ID, tuple.Item1, tuple.Item2);
                    if (GetGridProvider(Grid).PageErrors != null)
                        this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    if (DeleteAllItems == false)
                    {
                        break;
                    }
                }
                Grid.DataSource = null;

                if (DeleteAllItems == true)
                    Grid.CurrentPageIndex = 0;

                // The item count is read before Rebind, so it still counts the page before the
                // delete. If that page held only the row just deleted and was not the first, the
                // grid steps back one page instead of showing an empty page.
                if (DeleteAllItems == false && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
                    Grid.CurrentPageIndex -= 1;

                Grid.Rebind();
                // A single delete returns after the first pass. A full delete loops again, each
                // pass rebinding page 0; for 25 rows with PageSize 10, three passes remove 10, 10
                // and 5 rows.
                if (DeleteAllItems == false)
                    return;
            }
        }

        private System.Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {
            //Fill the values from fields in the editable item
            Hashtable newGridValues = new Hashtable();
            // Collects the values from the editable item's fields; the key table starts as a
            // shallow copy of them.
            editableItem.OwnerTableView.ExtractValuesFromItem(newGridValues, editableItem);
            //Fill the PK informations
            Hashtable DataKeysValues = (newGridValues.Clone()) as Hashtable;
            string[] dataKeyNames = Grid.MasterTableView.DataKeyNames;
            for (int i = 0; i < dataKeyNames.Length; i++)
            {
                var dataKeyName = dataKeyNames[i];
                // The alias is the key of the provider item's field whose Name equals the data key
                // name. Each data key name is expected to match such a field.
                string alias = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == dataKeyName).Select(f => f.Key).FirstOrDefault();
                // The key value is added under the column name only when the edited values do not
                // already hold it, so an edited value for that column is kept.
                if (!newGridValues.ContainsKey(dataKeyName))
                    newGridValues.Add(dataKeyName, editableItem.GetDataKeyValue(dataKeyName));
                // In the key table, the alias entry is always set to the row's stored key value,
                // overwriting any edited value copied in by the clone.
                if (!DataKeysValues.ContainsKey(alias))
                {
                    DataKeysValues.Add(alias, editableItem.GetDataKeyValue(dataKeyName));
                }
                else
                {
                    DataKeysValues[alias] = editableItem.GetDataKeyValue(dataKeyName);
                }
            }
            return new Tuple<Hashtable, Hashtable>(newGridValues, DataKeysValues);
        }
        
        /// <summary>
        /// Returns the provider of the given grid
        /// </summary>
        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            // Maps the two known grid IDs to their providers; any other ID returns null.
            switch (Grid.ID)
            {
                case "Grid1":
                    return PageProvider.Ocorrencias_Pendentes_Grid1Provider;
                case "Grid2":
                    return PageProvider.Ocorrencias_Pendentes_Grid2Provider;
                default:
                    return null;
                }
        }
    }
    #endregion
}
    #endregion
