/*
 * Lists records from the viaturas_disponiveis table in a paged Repeater, filtered by a LIKE match
 * of the VIA_PLACA column against the txtPesquisa text, and opens Taloes_Abertura.aspx for a
 * chosen row. OnInit resolves ParID_Viatura and hooks DataPage_Load. On a postback raised inside
 * Repeater1, DataPage_Load moves the row provider to the clicked record, using the row-key table
 * saved in ViewState during the previous render. Pager clicks then adjust the page number.
 * OnLoadComplete rebuilds the filter, binds the page and records a fresh key for each row.
 * InitializeAlias copies the search text and the current record's fields into
 * PageProvider.AliasVariables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using zentatro;
using COMPONENTS;
using COMPONENTS.Data;
using COMPONENTS.CommonControls;
using zentatro.DataPages;
using zentatro.DataProviders;



namespace zentatro.DataPages
{
    public class Viaturas_Disponiveis : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Created by CreateProvider; Repeater1RepeaterProvider.DataProvider is both the list
        /// source and the cursor that the row buttons read VIA_ID from.
        /// </summary>
        protected zentatro.DataProviders.Viaturas_DisponiveisPageProvider PageProvider;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected Telerik.Web.UI.RadLabel Label1;
        protected Telerik.Web.UI.RadTextBox txtPesquisa;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        /// <summary>
        /// Nine pager buttons inside Pager1; each is wired to __Pager1__Click, which reads their
        /// CommandArgument.
        /// </summary>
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
        public override string FormID {  get { return "28515"; } }

        public override string TableName { get { return "viaturas_disponiveis"; } }

        public override string DatabaseName {  get { return "gcm"; } }

        public override string PageName {  get { return "Viaturas_Disponiveis.aspx"; } }

        public override string ProjectID {  get { return "1E7059CF"; } }

        public override string TableParameters {  get { return "false"; } }

        public override bool PageInsert {  get { return false; } }

        /// <summary>
        /// Edit, insert and delete rights come from the base class validation methods, while
        /// viewing is always allowed at this level; list rows are still hidden when
        /// Utility.CheckAllowView fails.
        /// </summary>
        public override bool CanEdit { get { return UpdateValidation(); } }

        public override bool CanInsert { get { return InsertValidation(); } }

        public override bool CanDelete { get { return DeleteValidation(); } }

        public override bool CanView { get { return true; } }

        public override bool OpenInEditMode { get {return false; }}





        public override void CreateProvider() { PageProvider = new zentatro.DataProviders.Viaturas_DisponiveisPageProvider(this); }
        private void InitializePageContent(){
        }
        /// <summary>
        /// Runs before the Load event, so ParID_Viatura and AjaxPanel are set before DataPage_Load
        /// and the click handlers use them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            ParID_Viatura = System.Web.HttpContext.Current.Request.QueryString["ParID_Viatura"];
            try
            {
                // A missing session key makes Session[...] null, and ToString then throws; the
                // empty catch turns that into the "0" default set below.
                if (string.IsNullOrEmpty(ParID_Viatura)) ParID_Viatura = System.Web.HttpContext.Current.Session["ParID_Viatura"].ToString();
            }
            catch { }

            if (string.IsNullOrEmpty(ParID_Viatura))
                ParID_Viatura = "0";

            // AjaxPanel must be assigned here because the click handlers queue scripts on it
            // during postbacks.
            AjaxPanel = MainAjaxPanel;

            if (IsPostBack){
                // On every partial postback the client re-runs InitializeClient after 100 ms, once
                // the AJAX response has replaced the panel content.
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }

            // PageInsert is constant false, so this call always happens; DisableEnableContros has
            // an empty body on this page.
            if (!PageInsert)
                DisableEnableContros(false);

            // The handler is attached before base.OnInit, so it runs in the Load phase of this
            // same request.
            Load += new System.EventHandler(this.DataPage_Load);
            base.OnInit(e);
        }
        /// <summary>
        /// Called once per request from OnLoadComplete, after postback events, so a page number
        /// changed by __Pager1__Click in this request is already in effect.
        /// </summary>
        private void StartListControls()
        {

            // Replacing the table drops the keys from the previous render; DataPage_Load has
            // already read them by this point, and ItemDataBound fills the new table during
            // DataBind below.
            Repeater1Index = new System.Collections.Hashtable();
            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();

            // "1 = 2" is never true, so a user without view rights, or a filter that fails to
            // build, gets an empty list instead of an error.
            if (!Utility.CheckAllowView(this)) PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
            else try
            {
                    // PesquisaValorField is only refreshed by InitializeAlias; while it is empty
                    // the pattern is '%%', which matches every non-null plate.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = Dao.PoeColAspas("VIA_PLACA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.Text);
                }
                catch { PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2"; }
            int currPage = Repeater1_PageNumber;
            // The page number goes in by ref and may come back changed, for example -1 from the
            // "L" button; the returned value is stored so later clicks start from it.
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 10, ref currPage, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = currPage;
            // Attached just before DataBind and only once per request, since StartListControls
            // runs once per request.
            Repeater1.ItemDataBound += new RepeaterItemEventHandler(this.Repeater1_ItemDataBound);
            Repeater1.DataBind();

        }
        /// <summary>
        /// Kept in ViewState so paging survives postbacks; it is 0 when nothing is stored yet.
        /// </summary>
        public int Repeater1_PageNumber { get  {  if (this.ViewState["Repeater1_PageNumber"] != null) return (int)this.ViewState["Repeater1_PageNumber"]; return 0; }  set { this.ViewState["Repeater1_PageNumber"] = value; } }
        /// <summary>
        /// Only changes the stored page number; the list is rebound later in OnLoadComplete.
        /// Arguments are compared upper-cased, so "f" acts like "F".
        /// </summary>
        public void __Pager1__Click(object sender, EventArgs e)
        {
            int page;
            switch (((Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    {
                        Repeater1_PageNumber = 0; return;
                    }
                case "P":
                    // The return applies whether or not the page was decremented, so "P" on page 0
                    // leaves it at 0.
                    if (Repeater1_PageNumber > 0) Repeater1_PageNumber -= 1; return;
                case "N": { Repeater1_PageNumber += 1; return; }
                case "L": { Repeater1_PageNumber = -1; return; }
            }
            // A numeric argument such as "3" jumps straight to that page number. Any other unknown
            // text leaves the page unchanged.
            if (Int32.TryParse(((Button)sender).CommandArgument, out page))
            {
                Repeater1_PageNumber = page;
            }
        }

        /// <summary>
        /// Maps each repeater item's UniqueID, for example "Repeater1$ctl02", to a key string such
        /// as "VIA_ID=42". It is null until StartListControls creates it.
        /// </summary>
        public System.Collections.Hashtable Repeater1Index
        {
            get
            {
                if (this.ViewState["Repeater1Index"] != null)
                {
                    return (System.Collections.Hashtable)this.ViewState["Repeater1Index"];
                }
                return null;
            }
            set { this.ViewState["Repeater1Index"] = value; }
        }
        /// <summary>
        /// Runs for each header, row and alternating row during Repeater1.DataBind; only data rows
        /// carry a DataRow.
        /// </summary>
        private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e) {
            object collectionItem = e.Item.DataItem;
            // Rows coming from a DataView are unwrapped so the same DataRow path handles both
            // sources.
            if (collectionItem is DataRowView) collectionItem = ((DataRowView)collectionItem).Row;
            DataRow dataRowItem = collectionItem as DataRow;
            if (dataRowItem!= null) {
                // Moves the provider to the row being bound, then saves its key so a later
                // postback from this item can find the same record again.
                DataListProviderSinc(dataRowItem, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                Repeater1Index[e.Item.UniqueID] = "VIA_ID=" + dataRowItem["VIA_ID"].ToString();
            }
            switch (e.Item.ItemType)
            {
                case ListItemType.Header:
                    break;
                case ListItemType.Item:
                    if (dataRowItem!= null) {
                        RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
                        // The text is escaped before the mask is applied, so the label cannot
                        // inject markup; the mask then formats the id as a number.
                        Label3.Text = dataRowItem["VIA_ID"].ToString(); Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
                        RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
                        Label9.Text = dataRowItem["VIA_VIATURA"].ToString(); Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                    }
                    break;
                // Alternating rows use their own template, which declares Label4 and Label10, so
                // they are filled separately from Label3 and Label9.
                case ListItemType.AlternatingItem:
                    if (dataRowItem!= null) {
                        RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
                        Label4.Text = dataRowItem["VIA_ID"].ToString(); Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
                        RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
                        Label10.Text = dataRowItem["VIA_VIATURA"].ToString(); Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                    }
                    break;
            }
        }
        /// <summary>
        /// Sends the list back to the first page, for example when the base page resets the list
        /// after a new search.
        /// </summary>
        public override void ResetRepeaterList()
        {
            Repeater1_PageNumber = 0;
        }
        public override void UpdateItemFromControl(GeneralDataProviderItem Item){
            InitializeAlias(Item);
        }
        /// <summary>
        /// In Normal state the item is replaced by the main provider's record at PageNumber. With
        /// validation on, the alias values are refreshed, auxiliary tables are filled only in
        /// Insert state, and then the provider validates. Any item errors are added to PageErrors.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            if (PageState == FormStateEnum.Normal)
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }
            if (EnableValidation) {
                InitializeAlias(Item);
                if (PageState == FormStateEnum.Insert)
                {
                    FillAuxiliarTables();
                }
                PageProvider.Validate(Item);
            }
            if (Item != null) PageErrors.Add(Item.Errors);

            return Item;
        }
        public override void DefineMask()
        {
        }
        public override void DefineStartScripts()
        {
            // Utility.SetControlTabOnEnter is applied to the search box.
            Utility.SetControlTabOnEnter(txtPesquisa);
        }
        public override void DisableEnableContros(bool Action)
        {

        }
        /// <summary>
        /// ShouldClearFields is not used; the call only passes true or false to
        /// DisableEnableContros depending on the page state.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            if (!PageInsert && PageState == FormStateEnum.Normal)
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
        }
        public override void ShowInitialValues(){

        }
        public override void PageEdit(){
           DisableEnableContros(true);
           base.PageEdit();
        }
        public override void ShowFormulas()
        {
            // Label1 text is escaped for < and > so it is shown literally.
            Label1.Text = Label1.Text.Replace("<", "&lt;");Label1.Text = Label1.Text.Replace(">", "&gt;");

        }

        public override void DefinePageContent(GeneralDataProviderItem Item){


            // Masks are applied to the search box before the base class fills the page content.
            ApplyMasks(txtPesquisa);
            InitializePageContent();
            base.DefinePageContent(Item);
        }
        /// <summary>
        /// The search text, copied from txtPesquisa by InitializeAlias, and used by
        /// StartListControls as the plate filter.
        /// </summary>
        public String PesquisaValorField = "";
        /// <summary>
        /// Typed copies of the current record's columns, filled by InitializeAlias; each keeps its
        /// default (0, "" or null) when the column is missing or does not parse.
        /// </summary>
        public Int64 VIA_IDField = 0;
        public Int64 VIA_STATUSField = 0;
        public String VIA_VIATURAField = "";
        public Int64 VIA_N_PATRIMONIOField = 0;
        public Double VIA_VALORField = 0;
        public DateTime? VIA_DATA_AQUISICAOField = null;
        public Int64 VIA_ANO_MODELOField = 0;
        public Int64 VIA_ANOField = 0;
        public String VIA_TIPOField = "";
        public String VIA_CORField = "";
        public Int64 VIA_KMField = 0;
        public String VIA_CHASSIField = "";
        public String VIA_RENAVANField = "";
        public String VIA_COMBUSTIVELField = "";
        public String VIA_PREFIXOField = "";
        public String VIA_PLACAField = "";
        public String VIA_VERSAOField = "";
        public String VIA_MODELOField = "";
        public String VIA_MARCAField = "";
        /// <summary>
        /// Set in OnInit from the query string, then from the session, and "0" as a last resort.
        /// </summary>
        public String ParID_Viatura = "";

        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
                // A new dictionary on each call, so the Add calls below never hit duplicate keys
                // from an earlier call.
                PageProvider.AliasVariables = new Dictionary<string, object>();
                PageProvider.AliasVariables.Clear();
            try { PesquisaValorField = txtPesquisa.Text; } catch { PesquisaValorField = ""; }
            // Values are parsed from their formatted text with the current culture. For example,
            // VIA_VALOR "1.234,50" gives 1234.5 under a culture that uses a comma for decimals,
            // while text that does not parse falls back to the default.
            try { VIA_IDField = Int64.Parse(Item["VIA_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_IDField = 0; }
            try { VIA_STATUSField = Int64.Parse(Item["VIA_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_STATUSField = 0; }
            try { VIA_VIATURAField = Item["VIA_VIATURA"].GetFormattedValue(); } catch { VIA_VIATURAField = ""; }
            try { VIA_N_PATRIMONIOField = Int64.Parse(Item["VIA_N_PATRIMONIO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_N_PATRIMONIOField = 0; }
            try { VIA_VALORField = Double.Parse(Item["VIA_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_VALORField = 0; }
            try { VIA_DATA_AQUISICAOField = DateTime.Parse(Item["VIA_DATA_AQUISICAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_DATA_AQUISICAOField = null; }
            try { VIA_ANO_MODELOField = Int64.Parse(Item["VIA_ANO_MODELO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_ANO_MODELOField = 0; }
            try { VIA_ANOField = Int64.Parse(Item["VIA_ANO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_ANOField = 0; }
            try { VIA_TIPOField = Item["VIA_TIPO"].GetFormattedValue(); } catch { VIA_TIPOField = ""; }
            try { VIA_CORField = Item["VIA_COR"].GetFormattedValue(); } catch { VIA_CORField = ""; }
            try { VIA_KMField = Int64.Parse(Item["VIA_KM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { VIA_KMField = 0; }
            try { VIA_CHASSIField = Item["VIA_CHASSI"].GetFormattedValue(); } catch { VIA_CHASSIField = ""; }
            try { VIA_RENAVANField = Item["VIA_RENAVAN"].GetFormattedValue(); } catch { VIA_RENAVANField = ""; }
            try { VIA_COMBUSTIVELField = Item["VIA_COMBUSTIVEL"].GetFormattedValue(); } catch { VIA_COMBUSTIVELField = ""; }
            try { VIA_PREFIXOField = Item["VIA_PREFIXO"].GetFormattedValue(); } catch { VIA_PREFIXOField = ""; }
            try { VIA_PLACAField = Item["VIA_PLACA"].GetFormattedValue(); } catch { VIA_PLACAField = ""; }
            try { VIA_VERSAOField = Item["VIA_VERSAO"].GetFormattedValue(); } catch { VIA_VERSAOField = ""; }
            try { VIA_MODELOField = Item["VIA_MODELO"].GetFormattedValue(); } catch { VIA_MODELOField = ""; }
            try { VIA_MARCAField = Item["VIA_MARCA"].GetFormattedValue(); } catch { VIA_MARCAField = ""; }
            PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
            PageProvider.AliasVariables.Add("VIA_IDField", VIA_IDField);
            PageProvider.AliasVariables.Add("VIA_STATUSField", VIA_STATUSField);
            PageProvider.AliasVariables.Add("VIA_VIATURAField", VIA_VIATURAField);
            PageProvider.AliasVariables.Add("VIA_N_PATRIMONIOField", VIA_N_PATRIMONIOField);
            PageProvider.AliasVariables.Add("VIA_VALORField", VIA_VALORField);
            PageProvider.AliasVariables.Add("VIA_DATA_AQUISICAOField", VIA_DATA_AQUISICAOField);
            PageProvider.AliasVariables.Add("VIA_ANO_MODELOField", VIA_ANO_MODELOField);
            PageProvider.AliasVariables.Add("VIA_ANOField", VIA_ANOField);
            PageProvider.AliasVariables.Add("VIA_TIPOField", VIA_TIPOField);
            PageProvider.AliasVariables.Add("VIA_CORField", VIA_CORField);
            PageProvider.AliasVariables.Add("VIA_KMField", VIA_KMField);
            PageProvider.AliasVariables.Add("VIA_CHASSIField", VIA_CHASSIField);
            PageProvider.AliasVariables.Add("VIA_RENAVANField", VIA_RENAVANField);
            PageProvider.AliasVariables.Add("VIA_COMBUSTIVELField", VIA_COMBUSTIVELField);
            PageProvider.AliasVariables.Add("VIA_PREFIXOField", VIA_PREFIXOField);
            PageProvider.AliasVariables.Add("VIA_PLACAField", VIA_PLACAField);
            PageProvider.AliasVariables.Add("VIA_VERSAOField", VIA_VERSAOField);
            PageProvider.AliasVariables.Add("VIA_MODELOField", VIA_MODELOField);
            PageProvider.AliasVariables.Add("VIA_MARCAField", VIA_MARCAField);
            PageProvider.AliasVariables.Add("ParID_Viatura", ParID_Viatura);
            // The page itself is exposed under "BasePage" so alias consumers can reach page
            // members.
            PageProvider.AliasVariables.Add("BasePage", this);
        }
        /// <summary>
        /// Reads VIA_ID from the row provider's current record, which DataPage_Load moved to the
        /// clicked repeater row. If the value is missing or not numeric, the exception is swallowed
        /// and no window opens.
        /// </summary>
        protected void ___Button2_OnClick(object sender, System.EventArgs e)
        {
            try
            {
                foreach (string page in new string[] { "Taloes_Abertura.aspx?ParamViatura=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["VIA_ID"].GetValue()).ToString() })
                {
                    // On a first request the script goes out as a startup block inside script
                    // tags; on postbacks it is queued on the AJAX panel response, which takes the
                    // bare statement.
                    if (!IsPostBack)
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + page + "','WindowHome', { Modal: false, Center: true });</script>");
                    else
                        AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + page + "','WindowHome', { Modal: false, Center: true });");
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Same behaviour as ___Button2_OnClick: opens Taloes_Abertura.aspx for the current row's
        /// VIA_ID in the WindowHome target.
        /// </summary>
        protected void ___Button3_OnClick(object sender, System.EventArgs e)
        {
            try
            {
                foreach (string page in new string[] { "Taloes_Abertura.aspx?ParamViatura=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["VIA_ID"].GetValue()).ToString() })
                {
                    if (!IsPostBack)
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + page + "','WindowHome', { Modal: false, Center: true });</script>");
                    else
                        AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + page + "','WindowHome', { Modal: false, Center: true });");
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Runs after all postback events, so the list is bound with the final filter and page
        /// number for this request.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            StartListControls();
            base.OnLoadComplete(e);
        }

        /// <summary>
        /// A DataRow moves the provider directly. Otherwise LineIndex is looked up in
        /// Repeaterindex, its stored key is split on '§' into name=value pairs at the first '=',
        /// and the record is found by those values. For example, "VIA_ID=42" becomes {VIA_ID:
        /// "42"}.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, System.Collections.Hashtable Repeaterindex, GeneralDataProvider Provider)
        {
            if (LineIndex is System.Data.DataRow)
            {
                Provider.LocateRecordByRow((System.Data.DataRow)LineIndex);
            }
            else
                if ((Repeaterindex.Count > 0) && (Repeaterindex.ContainsKey(LineIndex)))
            {
                Dictionary<string, object> indexes = new Dictionary<string, object>();
                foreach (string str in (Repeaterindex[LineIndex].ToString().Split(new char[] { '§' })))
                {
                    indexes.Add(str.Substring(0, str.IndexOf("=")), str.Substring(str.IndexOf("=") + 1));
                }
                Provider.FindRecord(indexes);
            }
        }
        /// <summary>
        /// On postback, works out which control raised the event. If it lies inside Repeater1, the
        /// page is shown at the current position and the row provider is moved to that item's
        /// record, before any click handler reads it.
        /// </summary>
        private void DataPage_Load(object sender, System.EventArgs e){
            if (IsPostBack)
            {
                string eventTarget;
                int IndexOf;
                eventTarget = Request["__EVENTTARGET"];
                IndexOf = eventTarget.LastIndexOf("$");
                // With no '$' in __EVENTTARGET, the target is looked for in __EVENTARGUMENT after
                // the 15-character marker "|TargetControl:".
                if (IndexOf == -1)
                {
                    eventTarget = Request["__EVENTARGUMENT"];
                    int eventTargetIndex = eventTarget.LastIndexOf("|TargetControl:");
                    if (eventTargetIndex > -1){
                        // The length runs up to the next '|', or to the end of the string. For
                        // example, "a|TargetControl:Repeater1$ctl02$Button3|b" yields
                        // "Repeater1$ctl02$Button3".
                        IndexOf = eventTarget.IndexOf("|", eventTargetIndex + 1) > -1 ?
                                  eventTarget.IndexOf("|", eventTargetIndex + 1) - eventTargetIndex - 15 :
                                  eventTarget.Length - 15 - eventTargetIndex;
                        eventTarget = eventTarget.Substring(eventTargetIndex + 15, IndexOf);
                    }
                }
                IndexOf = eventTarget.LastIndexOf("$");
                if (eventTarget.StartsWith("Repeater1$") && IndexOf != -1){
                    PageShow(FormPositioningEnum.Current);
                    string source = eventTarget.Substring(0, IndexOf);
                    // Drops inner naming levels until one '$' is left. For example,
                    // "Repeater1$ctl02$Panel" becomes "Repeater1$ctl02", the item UniqueID stored
                    // by Repeater1_ItemDataBound.
                    while (source.Count(c => c.Equals('$')) > 1)
                        source = source.Substring(0, source.LastIndexOf("$"));
                    DataListProviderSinc(source, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }
        /// <summary>
        /// Server commands are all handled by the local command handler.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        /// <summary>
        /// The request's profile, cast to DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// The running application instance, cast to the Global.asax class type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
