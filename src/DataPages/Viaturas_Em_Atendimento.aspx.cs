/*
 * Shows a paged, read-only list of rows from the viaturas_em_atendimento table, filtered by the
 * text typed into txtPesquisa and matched against the VIA_PLACA column. InitializeAlias copies the
 * search text and the current record's columns into public fields and into
 * PageProvider.AliasVariables. Once load completes, StartListControls builds the filter from that
 * search text, lets the pager routine fix the page number, and binds Repeater1. The pager handlers
 * and DataPage_Load change the page number kept in ViewState, or move the provider to the clicked
 * repeater row, before that binding runs. Repeater1_ItemDataBound moves the provider onto each
 * bound row and fills that row's labels.
 */
namespace zentatro.DataPages {
    using System;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using zentatro;
    
    
    public class Viaturas_Em_Atendimento : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.ScriptManager MainScriptManager;

        protected System.Web.UI.WebControls.Label labModuleTitle;

        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;

        protected Telerik.Web.UI.RadLabel Label1;

        protected Telerik.Web.UI.RadTextBox txtPesquisa;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;

        protected System.Web.UI.WebControls.Button Button1;

        protected System.Web.UI.WebControls.Repeater Repeater1;

        protected System.Web.UI.WebControls.Button __Pager1__Button1;

        protected System.Web.UI.WebControls.Button __Pager1__Button2;

        protected System.Web.UI.WebControls.Button __Pager1__Button3;

        protected System.Web.UI.WebControls.Button __Pager1__Button4;

        protected System.Web.UI.WebControls.Button __Pager1__Button5;

        protected System.Web.UI.WebControls.Button __Pager1__Button6;

        protected System.Web.UI.WebControls.Button __Pager1__Button7;

        protected System.Web.UI.WebControls.Button __Pager1__Button8;

        protected System.Web.UI.WebControls.Button __Pager1__Button9;

        protected System.Web.UI.WebControls.Panel Pager1;

        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;

        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected zentatro.DataProviders.Viaturas_Em_AtendimentoPageProvider PageProvider;

        /// <summary>
        /// Typed view of the request's profile; the cast fails if the context holds a different
        /// profile type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast to the generated global_asax class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// FormID through OpenInEditMode override base-page settings with constants fixed for this
        /// page.
        /// </summary>
        public override string FormID {
            get {
                return "28516";
            }
        }

        public override string TableName {
            get {
                return "viaturas_em_atendimento";
            }
        }

        public override string DatabaseName {
            get {
                return "gcm";
            }
        }

        public override string PageName {
            get {
                return "Viaturas_Em_Atendimento.aspx";
            }
        }

        public override string ProjectID {
            get {
                return "1E7059CF";
            }
        }

        /// <summary>
        /// Returned as the text "false", not as a bool.
        /// </summary>
        public override string TableParameters {
            get {
                return "false";
            }
        }

        public override bool PageInsert {
            get {
                return false;
            }
        }

        /// <summary>
        /// CanEdit, CanInsert and CanDelete run their validation method on every read, so the
        /// answer can change within one request.
        /// </summary>
        public override bool CanEdit {
            get {
                return this.UpdateValidation();
            }
        }

        public override bool CanInsert {
            get {
                return this.InsertValidation();
            }
        }

        public override bool CanDelete {
            get {
                return this.DeleteValidation();
            }
        }

        public override bool CanView {
            get {
                return true;
            }
        }

        public override bool OpenInEditMode {
            get {
                return false;
            }
        }

        /// <summary>
        /// Every member below that reads PageProvider depends on this having run first.
        /// </summary>
        public override void CreateProvider() {
            this.PageProvider = new zentatro.DataProviders.Viaturas_Em_AtendimentoPageProvider(this);
        }

        private void InitializePageContent() {
        }

        /// <summary>
        /// AjaxPanel is assigned before anything else because later steps, including the button
        /// handlers, queue scripts on it.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.AjaxPanel = this.MainAjaxPanel;
            // Postbacks re-run the client setup script 100 ms after the response arrives.
            if(this.IsPostBack) {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            // PageInsert is the constant false, so this call runs on every request.
            if((this.PageInsert == false)) {
                this.DisableEnableContros(false);
            }
            // DataPage_Load is attached before base.OnInit, so it runs in this request's Load
            // phase.
            this.Load += new System.EventHandler(this.DataPage_Load);
            base.OnInit(e);
        }

        /// <summary>
        /// Rebuilds and binds Repeater1 once per request from OnLoadComplete, which runs after
        /// postback click events, so a page change made by __Pager1__Click is already in ViewState
        /// here.
        /// </summary>
        private void StartListControls() {
            // Replaces any row index saved in ViewState with an empty table on each bind.
            this.Repeater1Index = new System.Collections.Hashtable();
            this.PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
            // "1 = 2" is a condition no row can satisfy, so a user without view rights gets an
            // empty list rather than an error.
            if((zentatro.Utility.CheckAllowView(this) == false)) {
                this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
            }
            else {
                try {
                    // Wraps the search text in wildcards: typing ABC gives the pattern %ABC%,
                    // which matches any plate containing ABC. PesquisaValorField is set only by
                    // InitializeAlias; if it has not run, the pattern is %% and every row matches.
                    this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = (this.Dao.PoeColAspas("VIA_PLACA") + (" LIKE " + this.Dao.ToSql(("%" + (this.PesquisaValorField + "%")), COMPONENTS.Data.FieldType.Text)));
                }
                catch (System.Exception) {
                    // Any failure while building the filter also falls back to the empty result.
                    this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }
            // The page number goes in by ref so the pager routine can adjust it, and the adjusted
            // value is written back to ViewState.
            int __PageNumber = this.Repeater1_PageNumber;
            this.Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(this.Pager1, 5, 10, ref __PageNumber, true, true, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
            this.Repeater1_PageNumber = __PageNumber;
            // Attached just before DataBind; because StartListControls runs once per request, the
            // handler is subscribed once per bind.
            this.Repeater1.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.Repeater1_ItemDataBound);
            this.Repeater1.DataBind();
        }

        /// <summary>
        /// Current zero-based page of Repeater1, kept in ViewState so it survives postbacks; 0 when
        /// nothing is stored.
        /// </summary>
        public int Repeater1_PageNumber {
            get {
                if((this.ViewState["Repeater1_PageNumber"] != null)) {
                    return ((int)(this.ViewState["Repeater1_PageNumber"]));
                }
                else {
                    return 0;
                }
            }
            set {
                this.ViewState["Repeater1_PageNumber"] = value;
            }
        }

        /// <summary>
        /// Shared click handler for the nine pager buttons; each button's CommandArgument is
        /// compared in upper case. F goes to the first page, P goes back one page but not below 0,
        /// N goes forward one, and L stores -1.
        /// </summary>
        public void __Pager1__Click(object sender, System.EventArgs e) {
            int __TempPage;
            string __PageCommand = ((System.Web.UI.WebControls.Button)(sender)).CommandArgument.ToUpper();
            // This branch ends in a return only for F, P, N and L; any other argument falls
            // through to the numeric parse.
            if((__PageCommand != null)) {
                if((__PageCommand == "F")) {
                    this.Repeater1_PageNumber = 0;
                    return ;
                }
                else {
                    if((__PageCommand == "P")) {
                        // On page 0, P leaves the page unchanged.
                        if((this.Repeater1_PageNumber > 0)) {
                            this.Repeater1_PageNumber = (this.Repeater1_PageNumber - 1);
                        }
                        return ;
                    }
                    else {
                        if((__PageCommand == "N")) {
                            // N has no upper bound here; StartListControls passes the number to
                            // the pager routine by ref and stores the value it gets back.
                            this.Repeater1_PageNumber = (this.Repeater1_PageNumber + 1);
                            return ;
                        }
                        else {
                            if((__PageCommand == "L")) {
                                this.Repeater1_PageNumber = -1;
                                return ;
                            }
                        }
                    }
                }
            }
            // The numeric case uses the original argument: "3" selects page 3. Text that is
            // neither a command nor an integer leaves the page unchanged.
            if(int.TryParse(((System.Web.UI.WebControls.Button)(sender)).CommandArgument, out __TempPage)) {
                this.Repeater1_PageNumber = __TempPage;
            }
        }

        /// <summary>
        /// Table of repeater row keys kept in ViewState; returns null rather than an empty table
        /// when nothing is stored.
        /// </summary>
        public System.Collections.Hashtable Repeater1Index {
            get {
                if((this.ViewState["Repeater1Index"] != null)) {
                    return ((System.Collections.Hashtable)(this.ViewState["Repeater1Index"]));
                }
                else {
                    return null;
                }
            }
            set {
                this.ViewState["Repeater1Index"] = value;
            }
        }

        /// <summary>
        /// Runs for each header and row as Repeater1 binds. A DataRowView is unwrapped to its
        /// DataRow so the provider can be positioned on it.
        /// </summary>
        private void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e) {
            object __DataItem = e.Item.DataItem;
            if((__DataItem is System.Data.DataRowView)) {
                __DataItem = ((DataRowView)(__DataItem)).Row;
            }
            System.Data.DataRow ___Line = __DataItem as System.Data.DataRow;
            if((___Line != null)) {
                // Moves the list's provider to this row before the labels are filled, so the
                // provider's current record matches the item being rendered.
                this.DataListProviderSinc(___Line, null, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
            }
            switch (e.Item.ItemType) {
                case System.Web.UI.WebControls.ListItemType.Header:
                    break;
                // Normal and alternating rows come from different templates, so they fill
                // different label IDs (Label3/Label9 versus Label4/Label10) with the same columns.
                case System.Web.UI.WebControls.ListItemType.Item:
                    if((___Line != null)) {
                        Telerik.Web.UI.RadLabel _Label3 = (e.Item.FindControl("Label3") as Telerik.Web.UI.RadLabel);
                        _Label3.Text = ___Line["VIA_ID"].ToString();
                        // Angle brackets are escaped before the mask is applied, so markup stored
                        // in the column is shown as text.
                        _Label3.Text = _Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        // VIA_ID is formatted through Mask.ApplyMask with the NUMBER type and the
                        // same mask pattern on both row types.
                        _Label3.Text = Mask.ApplyMask(_Label3.Text, "9999999999", "NUMBER");
                    }
                    if((___Line != null)) {
                        Telerik.Web.UI.RadLabel _Label9 = (e.Item.FindControl("Label9") as Telerik.Web.UI.RadLabel);
                        _Label9.Text = ___Line["VIA_VIATURA"].ToString();
                        _Label9.Text = _Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                    }
                    break;
                case System.Web.UI.WebControls.ListItemType.AlternatingItem:
                    if((___Line != null)) {
                        Telerik.Web.UI.RadLabel _Label4 = (e.Item.FindControl("Label4") as Telerik.Web.UI.RadLabel);
                        _Label4.Text = ___Line["VIA_ID"].ToString();
                        _Label4.Text = _Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        _Label4.Text = Mask.ApplyMask(_Label4.Text, "9999999999", "NUMBER");
                    }
                    if((___Line != null)) {
                        Telerik.Web.UI.RadLabel _Label10 = (e.Item.FindControl("Label10") as Telerik.Web.UI.RadLabel);
                        _Label10.Text = ___Line["VIA_VIATURA"].ToString();
                        _Label10.Text = _Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the list to its first page.
        /// </summary>
        public override void ResetRepeaterList() {
            this.Repeater1_PageNumber = 0;
        }

        /// <summary>
        /// Refreshes the alias variables from the given item; the state check above the call has no
        /// body.
        /// </summary>
        public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item) {
            if(((this.PageState != FormStateEnum.Normal) 
                        && this.IsPostBack)) {
            }
            this.InitializeAlias(Item);
        }

        /// <summary>
        /// Gets the record the page works on. In Normal state it is the main provider's current
        /// record at PageNumber; in other states it is the item from GetDataProviderItem.
        /// </summary>
        public override zentatro.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            zentatro.DataProviders.GeneralDataProviderItem __Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
            if((this.PageState != FormStateEnum.Normal)) {
            }
            else {
                __Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, zentatro.DataProviders.FormPositioningEnum.Current);
            }
            // InitializeAlias runs before Validate, so validation sees fresh alias values;
            // auxiliary tables are filled only in Insert state.
            if(EnableValidation) {
                this.InitializeAlias(__Item);
                if((this.PageState == FormStateEnum.Insert)) {
                    this.FillAuxiliarTables();
                }
                this.PageProvider.Validate(__Item);
            }
            // The item's errors are merged into PageErrors whether or not validation ran.
            if((__Item != null)) {
                this.PageErrors.Add(__Item.Errors);
            }
            return __Item;
        }

        public override void DefineMask() {
        }

        /// <summary>
        /// The only start script links txtPesquisa to Utility.SetControlTabOnEnter.
        /// </summary>
        public override void DefineStartScripts() {
            zentatro.Utility.SetControlTabOnEnter(this.txtPesquisa);
        }

        public override void DisableEnableContros(bool Action) {
        }

        /// <summary>
        /// With PageInsert fixed at false, controls are disabled only in Normal state and enabled
        /// in every other state.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields) {
            if((ShouldClearFields == true)) {
            }
            if(((this.PageInsert == false) 
                        && (this.PageState == FormStateEnum.Normal))) {
                this.DisableEnableContros(false);
            }
            else {
                this.DisableEnableContros(true);
            }
        }

        public override void ShowInitialValues() {
        }

        /// <summary>
        /// Controls are enabled before base.PageEdit runs.
        /// </summary>
        public override void PageEdit() {
            this.DisableEnableContros(true);
            base.PageEdit();
        }

        /// <summary>
        /// Escapes angle brackets in Label1 so its text renders literally.
        /// </summary>
        public override void ShowFormulas() {
            this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
            this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
        }

        /// <summary>
        /// The mask is applied to the search box before base.DefinePageContent runs.
        /// </summary>
        public override void DefinePageContent(zentatro.DataProviders.GeneralDataProviderItem Item) {
            this.ApplyMasks(this.txtPesquisa);
            this.InitializePageContent();
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// Rebuilds AliasVariables from scratch on each call, so the Add calls below cannot hit a
        /// duplicate key.
        /// </summary>
        public override void InitializeAlias(zentatro.DataProviders.GeneralDataProviderItem Item) {
            this.PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();
            // The search text is read from the control, not from the item.
            try {
                this.PesquisaValorField = this.txtPesquisa.Text;
            }
            catch (System.Exception) {
                this.PesquisaValorField = "";
            }
            try {
                // Each column is read through its formatted value and parsed with the current
                // culture. If a column is missing, a value is empty or parsing throws, the field
                // falls back to 0, an empty string or null; nothing is reported.
                this.VIA_IDField = Int64.Parse(Item["VIA_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_IDField = 0;
            }
            try {
                this.VIA_VIATURAField = Item["VIA_VIATURA"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_VIATURAField = "";
            }
            try {
                this.VIA_MARCAField = Item["VIA_MARCA"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_MARCAField = "";
            }
            try {
                this.VIA_MODELOField = Item["VIA_MODELO"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_MODELOField = "";
            }
            try {
                this.VIA_PREFIXOField = Item["VIA_PREFIXO"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_PREFIXOField = "";
            }
            try {
                this.VIA_PLACAField = Item["VIA_PLACA"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_PLACAField = "";
            }
            try {
                this.VIA_VERSAOField = Item["VIA_VERSAO"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_VERSAOField = "";
            }
            try {
                this.VIA_COMBUSTIVELField = Item["VIA_COMBUSTIVEL"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_COMBUSTIVELField = "";
            }
            try {
                this.VIA_RENAVANField = Item["VIA_RENAVAN"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_RENAVANField = "";
            }
            try {
                this.VIA_CHASSIField = Item["VIA_CHASSI"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_CHASSIField = "";
            }
            try {
                // Int64.Parse with only a format provider accepts an optional sign and digits, so
                // a formatted value such as 1,000 throws here and the field becomes 0.
                this.VIA_KMField = Int64.Parse(Item["VIA_KM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_KMField = 0;
            }
            try {
                this.VIA_CORField = Item["VIA_COR"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_CORField = "";
            }
            try {
                this.VIA_TIPOField = Item["VIA_TIPO"].GetFormattedValue();
            }
            catch (System.Exception) {
                this.VIA_TIPOField = "";
            }
            try {
                this.VIA_ANOField = Int64.Parse(Item["VIA_ANO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_ANOField = 0;
            }
            try {
                this.VIA_ANO_MODELOField = Int64.Parse(Item["VIA_ANO_MODELO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_ANO_MODELOField = 0;
            }
            try {
                // The only nullable field: it stays null when the date cannot be parsed.
                this.VIA_DATA_AQUISICAOField = System.DateTime.Parse(Item["VIA_DATA_AQUISICAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_DATA_AQUISICAOField = null;
            }
            try {
                // Parsed with the current culture, so the decimal separator must match that
                // culture's.
                this.VIA_VALORField = Double.Parse(Item["VIA_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_VALORField = 0;
            }
            try {
                this.VIA_N_PATRIMONIOField = Int64.Parse(Item["VIA_N_PATRIMONIO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_N_PATRIMONIOField = 0;
            }
            try {
                this.VIA_STATUSField = Int64.Parse(Item["VIA_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Exception) {
                this.VIA_STATUSField = 0;
            }
            // Keys are the field names, so each value can be looked up by the same name as its
            // field.
            this.PageProvider.AliasVariables.Add("PesquisaValorField", this.PesquisaValorField);
            this.PageProvider.AliasVariables.Add("VIA_IDField", this.VIA_IDField);
            this.PageProvider.AliasVariables.Add("VIA_VIATURAField", this.VIA_VIATURAField);
            this.PageProvider.AliasVariables.Add("VIA_MARCAField", this.VIA_MARCAField);
            this.PageProvider.AliasVariables.Add("VIA_MODELOField", this.VIA_MODELOField);
            this.PageProvider.AliasVariables.Add("VIA_PREFIXOField", this.VIA_PREFIXOField);
            this.PageProvider.AliasVariables.Add("VIA_PLACAField", this.VIA_PLACAField);
            this.PageProvider.AliasVariables.Add("VIA_VERSAOField", this.VIA_VERSAOField);
            this.PageProvider.AliasVariables.Add("VIA_COMBUSTIVELField", this.VIA_COMBUSTIVELField);
            this.PageProvider.AliasVariables.Add("VIA_RENAVANField", this.VIA_RENAVANField);
            this.PageProvider.AliasVariables.Add("VIA_CHASSIField", this.VIA_CHASSIField);
            this.PageProvider.AliasVariables.Add("VIA_KMField", this.VIA_KMField);
            this.PageProvider.AliasVariables.Add("VIA_CORField", this.VIA_CORField);
            this.PageProvider.AliasVariables.Add("VIA_TIPOField", this.VIA_TIPOField);
            this.PageProvider.AliasVariables.Add("VIA_ANOField", this.VIA_ANOField);
            this.PageProvider.AliasVariables.Add("VIA_ANO_MODELOField", this.VIA_ANO_MODELOField);
            this.PageProvider.AliasVariables.Add("VIA_DATA_AQUISICAOField", this.VIA_DATA_AQUISICAOField);
            this.PageProvider.AliasVariables.Add("VIA_VALORField", this.VIA_VALORField);
            this.PageProvider.AliasVariables.Add("VIA_N_PATRIMONIOField", this.VIA_N_PATRIMONIOField);
            this.PageProvider.AliasVariables.Add("VIA_STATUSField", this.VIA_STATUSField);
            // Also exposes the page object itself under BasePage.
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Queues one NavigateTargetByReference call into the WindowHome window for each entry in
        /// ___Targets, not centred. On the first request it goes through RegisterStartupScript; on
        /// a postback it goes through the Ajax panel's response scripts.
        /// </summary>
        protected void ___Button2_OnClick(object sender, EventArgs e) {
            string[] ___Targets = new string[] {
                    ""};
            try {
                try {
                    foreach(string ___Target in ___Targets) {
                        if(!this.IsPostBack) {
                            // Startup scripts are keyed by type and name, so a second registration
                            // with OnClick_WindowHome in the same request is ignored.
                            this.ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", ("<script>NavigateTargetByReference(\'" 
                                            + (___Target + "\',\'WindowHome\', { Modal: false, Center: false });</script>")));
                        }
                        else {
                            this.AjaxPanel.ResponseScripts.Add(("NavigateTargetByReference(\'" 
                                            + (___Target + "\',\'WindowHome\', { Modal: false, Center: false });")));
                        }
                    }
                }
                catch (System.Exception) {
                }
            }
            catch (System.Exception exception) {
                this.PageErrors.Add("Error", exception.Message);
                this.ShowErrors();
            }
        }

        /// <summary>
        /// Same as ___Button2_OnClick except the window opens centred (Center: true).
        /// </summary>
        protected void ___Button3_OnClick(object sender, EventArgs e) {
            string[] ___Targets = new string[] {
                    ""};
            try {
                try {
                    foreach(string ___Target in ___Targets) {
                        if(!this.IsPostBack) {
                            // Uses the same OnClick_WindowHome key as ___Button2_OnClick, so only
                            // the first of the two registered in a request is emitted.
                            this.ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", ("<script>NavigateTargetByReference(\'"
                                            + (___Target + "\',\'WindowHome\', { Modal: false, Center: true });</script>")));
                        }
                        else {
                            this.AjaxPanel.ResponseScripts.Add(("NavigateTargetByReference(\'" 
                                            + (___Target + "\',\'WindowHome\', { Modal: false, Center: true });")));
                        }
                    }
                }
                catch (System.Exception) {
                }
            }
            catch (System.Exception exception) {
                this.PageErrors.Add("Error", exception.Message);
                this.ShowErrors();
            }
        }

        /// <summary>
        /// Binding the list here, after load and postback events, lets it reflect the page number
        /// and provider position set earlier in the request.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e) {
            this.StartListControls();
            base.OnLoadComplete(e);
        }

        /// <summary>
        /// Positions a provider on one record. A DataRow is located directly. Any other value is
        /// used as a key into the index table, whose entry is a '§'-separated list of name=value
        /// pairs split at each pair's first '='.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, System.Collections.Hashtable Repeaterindex, zentatro.DataProviders.GeneralDataProvider Provider) {
            if((LineIndex is System.Data.DataRow)) {
                // From ItemDataBound the index table is null, but this branch never reads it.
                Provider.LocateRecordByRow(((System.Data.DataRow)(LineIndex)));
            }
            else {
                if(((Repeaterindex.Count > 0) 
                            && Repeaterindex.ContainsKey(LineIndex))) {
                    System.Collections.Generic.Dictionary<string, object> __SearchFields = new System.Collections.Generic.Dictionary<string, object>();
                    // Example: an entry VIA_ID=7§VIA_PLACA=ABC gives the search fields {VIA_ID:
                    // "7", VIA_PLACA: "ABC"}. A pair with no '=' makes Substring throw.
                    string[] query = Repeaterindex[LineIndex].ToString().Split('§');
                    foreach(string _Item in query) {
                        __SearchFields.Add(_Item.Substring(0, _Item.IndexOf("=")), _Item.Substring((_Item.IndexOf("=") + 1)));
                    }
                    Provider.FindRecord(__SearchFields);
                }
            }
        }

        /// <summary>
        /// On postback, finds which Repeater1 row raised the event and moves the list provider to
        /// it before StartListControls rebinds.
        /// </summary>
        private void DataPage_Load(object sender, System.EventArgs e) {
            if(this.IsPostBack) {
                string __PostBackTarget = this.Request["__EVENTTARGET"];
                int __TargetStart = __PostBackTarget.LastIndexOf("$");
                // Without a '$' in the event target, the control name is taken from the event
                // argument after the "|TargetControl:" marker, which is 15 characters long.
                if((__TargetStart == -1)) {
                    __PostBackTarget = this.Request["__EVENTARGUMENT"];
                    int __TargetControlParameterStart = __PostBackTarget.LastIndexOf("|TargetControl:");
                    if((__TargetControlParameterStart > -1)) {
                        // Length of the name: up to the next '|', or to the end of the string. For
                        // x|TargetControl:Repeater1$ctl02$Btn|y the extracted name is
                        // Repeater1$ctl02$Btn.
                        __TargetStart = ((__PostBackTarget.IndexOf("|", (__TargetControlParameterStart + 1)) > -1) ? ((__PostBackTarget.IndexOf("|", (__TargetControlParameterStart + 1)) - __TargetControlParameterStart) - 15) : ((__PostBackTarget.Length - 15) - __TargetControlParameterStart));
                        __PostBackTarget = __PostBackTarget.Substring((__TargetControlParameterStart + 15), __TargetStart);
                    }
                }
                int __CommandStart = __PostBackTarget.LastIndexOf("$");
                // Only events from controls inside Repeater1 are handled; other postbacks pass
                // through.
                if((__PostBackTarget.StartsWith("Repeater1$") 
                            && (__CommandStart != -1))) {
                    this.PageShow(zentatro.DataProviders.FormPositioningEnum.Current);
                    // Drops the last segment, then the loop drops more until at most one '$'
                    // remains. Repeater1$ctl02$Inner$Btn becomes Repeater1$ctl02, the row key
                    // looked up in Repeater1Index.
                    string __ControlName = __PostBackTarget.Substring(0, __CommandStart);
                    for(; (__ControlName.Count<char>(__c => __c.Equals('$')) > 1); __ControlName = __ControlName.Substring(0, __ControlName.LastIndexOf("$"))) {
                    }
                    this.DataListProviderSinc(__ControlName, this.Repeater1Index, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }

        /// <summary>
        /// Server command requests are handled through the page's local command handling.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        /// <summary>
        /// Values loaded by InitializeAlias; until it runs they keep these initial values, and
        /// StartListControls builds its filter from PesquisaValorField.
        /// </summary>
        public string PesquisaValorField = "";

        public long VIA_IDField = 0;

        public string VIA_VIATURAField = "";

        public string VIA_MARCAField = "";

        public string VIA_MODELOField = "";

        public string VIA_PREFIXOField = "";

        public string VIA_PLACAField = "";

        public string VIA_VERSAOField = "";

        public string VIA_COMBUSTIVELField = "";

        public string VIA_RENAVANField = "";

        public string VIA_CHASSIField = "";

        public long VIA_KMField = 0;

        public string VIA_CORField = "";

        public string VIA_TIPOField = "";

        public long VIA_ANOField = 0;

        public long VIA_ANO_MODELOField = 0;

        public System.Nullable<System.DateTime> VIA_DATA_AQUISICAOField;

        public double VIA_VALORField = 0;

        public long VIA_N_PATRIMONIOField = 0;

        public long VIA_STATUSField = 0;

        public Viaturas_Em_Atendimento() {
        }
    }
}
