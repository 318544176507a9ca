/*
 * Code-behind for a read-only list page over tb_bol_ocorrencia that shows rows in a paged
 * repeater, filtered by the text typed in txtPesquisa. OnInit resolves Param_Id_Boletim, wires the
 * Ajax panel and error label, and hooks DataPage_Load. On a postback, DataPage_Load works out
 * which repeater row raised the event and moves the repeater's data provider to that row, using
 * the row keys saved in ViewState during the previous render. Click handlers, which run after
 * Load, can therefore read the clicked row. OnLoadComplete then rebuilds the filter, pages and
 * rebinds the list, refilling the row-key table as each item binds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Telerik.Web.UI;
using COMPONENTS;
using COMPONENTS.Data;
using System.Web.Security;
using zentatro.DataProviders;
using zentatro;
  
namespace zentatro.DataPages
{
    public partial class Listagem_de_B_Ocorrencias : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {    
          

        /// <summary>
        /// Created in CreateProvider; owns the main provider and the repeater's provider used for
        /// filtering, paging and row positioning.
        /// </summary>
        protected zentatro.DataProviders.Listagem_de_B_OcorrenciasPageProvider PageProvider;

        public override string FormID { get { return "28521";}}
        public override string TableName { get {return "tb_bol_ocorrencia";}}
      
        public override string DatabaseName { get {return "gcm";}}
      
        public override string PageName { get { return "Listagem_de_B_Ocorrencias.aspx"; } }
        public override string ProjectID { get { return "1E7059CF"; } }
        /*
         * DataPage Properies 
         * 
         */ 

        public override string TableParameters {get{return "false";}}
        public override bool PageInsert { get {return false;}}
        /// <summary>
        /// Edit, insert and delete permissions come from the base validation methods; only viewing
        /// is unconditionally allowed.
        /// </summary>
        public override bool CanEdit { get { return UpdateValidation(); } }
        public override bool CanInsert { get { return InsertValidation(); } }
        public override bool CanDelete { get { return DeleteValidation(); } }
        public override bool CanView { get { return true; } }
        public override bool OpenInEditMode { get { return false; } }
        
        /*
         * Page custom variables
         */ 
        public string PesquisaValorField = "";
        /// <summary>
        /// These fields mirror one record and are refilled by InitializeAlias; numeric ones fall
        /// back to 0, text to "" and dates to null when a value is missing or won't parse.
        /// </summary>
        public Int64 BOL_OCOR_IDField = 0;
        public string BOL_NUMEROField = "";
        public Int64 BOL_NUM_TALAOField = 0;
        public string BOL_ATENDENTEField = "";
        public Int64 BOL_PRIORIDADEField = 0;
        public DateTime? BOL_DATAField = null;
        public DateTime? BOL_DATA_FIMField = null;
        public Int64 BOL_VIATURAField = 0;
        public Int64 BOL_STATUSField = 0;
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
        /// Resolved in OnInit from the query string, then the session, and never left empty: "0" is
        /// the last fallback.
        /// </summary>
        public string Param_Id_Boletim = "";

        

        /// <summary>
        /// Binds the page provider to this page instance.
        /// </summary>
        public override void CreateProvider() { this.PageProvider = new Listagem_de_B_OcorrenciasPageProvider(this); }

        void InitializePageContent()
        { //Insert content initialize here
        }

        /*
         * Control Events
         */ 
        protected override void OnInit(EventArgs e)
        {  Param_Id_Boletim = Request.QueryString["Param_Id_Boletim"];
            // The query string wins; the session is read only when it gave nothing. A missing
            // session entry makes ToString throw, and the empty catch leaves the value empty so
            // the next line applies.
            try { if (String.IsNullOrEmpty(Param_Id_Boletim)) Param_Id_Boletim = Session["Param_Id_Boletim"].ToString(); }
            catch{}
            // For example, no query value and no session entry gives "0", which is passed on
            // through AliasVariables.
            if (String.IsNullOrEmpty(Param_Id_Boletim)) Param_Id_Boletim = "0";


            // These assignments come before base.OnInit so they are already in place during the
            // base class's init.
            AjaxPanel = MainAjaxPanel;
            // After a partial postback, the response queues a client call to InitializeClient
            // about 100 ms later.
            if (IsPostBack) AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            ErrorLabel = labError;
            // PageInsert is false on this page, so this call always runs here with false.
            if (!PageInsert)  DisableEnableContros(false);
            
            //OnLoad code here

               this.Load += new System.EventHandler(DataPage_Load);
                            
                // Hooking DataPage_Load before base.OnInit means it is registered before the
                // page's Load event fires.
                base.OnInit(e);
        }

        /// <summary>
        /// Builds the repeater's filter, picks the page and binds. It runs from OnLoadComplete, so
        /// it comes after any click handler has read the provider's current row.
        /// </summary>
        void StartListControls()
        {
            // A fresh table on each bind keeps keys from the previous render from lingering, and
            // means Repeater1Index is not null when ItemDataBound writes to it.
            Repeater1Index = new Hashtable();

            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
            // Without view permission the filter is a condition that is never true, so the list
            // binds with no rows.
            if (!Utility.CheckAllowView(this))
            {
              PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual="1 = 2";
            }
            else
            {
                try 
                {
                    // A row matches when any of BOL_ATENDENTE, BOL_TELEFONE, BOL_BAIRRO, BOL_CEP
                    // or BOL_NATUREZA contains the search text. For example, a search of "12"
                    // gives LIKE '%12%' on each of these columns. An empty search gives '%%',
                    // which matches any row with at least one of these five columns not null. The
                    // search text is whatever InitializeAlias last copied from txtPesquisa.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "((((" + Dao.PoeColAspas("BOL_ATENDENTE") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%") +
                    " ) or  " + Dao.PoeColAspas("BOL_TELEFONE") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%") +
                    " ) or  " + Dao.PoeColAspas("BOL_BAIRRO") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%") +
                    " ) or  " + Dao.PoeColAspas("BOL_CEP") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%") +
                    " ) or  " + Dao.PoeColAspas("BOL_NATUREZA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%");
                }
                catch
                {
                    // If building the filter throws, the list falls back to showing no rows
                    // instead of failing the page.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }
            
            // A local copy is needed because a property can't be passed by ref.
            // ControlPagesButtons may change the number, and the result is written back to
            // ViewState.
            int LocalPageNumber = Repeater1_PageNumber;
            // Builds the pager buttons in Pager1 and returns the data for the selected page.
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 10, ref LocalPageNumber, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = LocalPageNumber;
            // Attached before DataBind so that every item bound in this call goes through the
            // handler.
            Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);
            Repeater1.DataBind();
                        
        }

     
        /// <summary>
        /// The current page lives in ViewState so it survives postbacks. It starts at 0 on a first
        /// visit.
        /// </summary>
        public Int32 Repeater1_PageNumber
        {
            // The cast assumes only Int32 values are ever stored under this key, which the setter
            // guarantees.
            get { if (ViewState["Repeater1_PageNumber"] != null) return (Int32)ViewState["Repeater1_PageNumber"]; return 0; }
            set { ViewState["Repeater1_PageNumber"] = value; }
        }

        /// <summary>
        /// Maps the pager button's CommandArgument to a page number. The list is rebuilt later in
        /// OnLoadComplete, which reads the new number.
        /// </summary>
        public void __Pager1__Click(Object sender, EventArgs e)
        {
            Int32 Pagenumber = 0;
            // Upper-casing lets "f", "p", "n" and "l" work the same as their capitals.
            switch (((Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    Repeater1_PageNumber = 0;
                    break;
                case "P":
            // Previous stops at page 0 and never goes below it.
            if (Repeater1_PageNumber > 0) Repeater1_PageNumber--;
            break;
                case "N":
                    // Next has no upper bound here; the stored value is passed to
                    // ControlPagesButtons on the next bind.
                    Repeater1_PageNumber++;
                    break;
                case "L":
                    // -1 is handed to ControlPagesButtons as the page for "L", and that method's
                    // returned number replaces it.
                    Repeater1_PageNumber = -1;
                    break;
                default:                
                    // Any other argument is treated as a page number. For example, "3" sets page
                    // 3, while non-numeric text leaves the page unchanged.
                    if (Int32.TryParse(((Button)sender).CommandArgument, out Pagenumber))
                    {
                        Repeater1_PageNumber = Pagenumber;
                    }
                    break;

            }


        }

        /// <summary>
        /// Maps each repeater item's UniqueID to its key string, for example "BOL_OCOR_ID=42". It
        /// is stored in ViewState so that DataPage_Load on the next postback can find the row
        /// behind a clicked control. The getter returns null until the table is first assigned.
        /// </summary>
        public Hashtable Repeater1Index
        {
            get 
            { 
                if (ViewState["Repeater1Index"] != null) { 
                    return (Hashtable)ViewState["Repeater1Index"]; } 
                return null; 
            }
            set { ViewState["Repeater1Index"] = value; }
        }
             

        /// <summary>
        /// Runs for each bound item. It moves the provider to the item's row, records the row's
        /// key, and fills the item's labels.
        /// </summary>
        void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {   
            #region "Doubled mapped items setters"
            Object ChildDataRow = e.Item.DataItem;
            // The data source may give DataRowView items; unwrapping them lets a single DataRow
            // path handle both shapes.
            if (ChildDataRow is System.Data.DataRowView) ChildDataRow = ((DataRowView)ChildDataRow).Row;        
            DataRow Row = ChildDataRow as DataRow;
            if (Row != null) { 
                // Positioning the provider by row keeps its current Item matched to the row being
                // rendered.
                DataListProviderSinc(Row, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // This is the only place the index is filled. The value format is the one
                // DataListProviderSinc splits on '=' later.
                Repeater1Index[e.Item.UniqueID] = "BOL_OCOR_ID=" + Row["BOL_OCOR_ID"].ToString();
            }

            #endregion           
            // Header and other item types have no row-level labels to fill.
            switch (e.Item.ItemType)
            {
                case ListItemType.Header:                    
                    break;
                // Plain and alternating items fill the same columns into different label sets: 3,
                // 6, 9 and so on here, and 4, 7, 10 and so on below.
                case ListItemType.Item:
                   
                    if (Row != null)
                    {   
                       RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
                       Label3.Text = Row["BOL_OCOR_ID"].ToString();
                       // Angle brackets are escaped before the mask is applied, so the mask sees
                       // the already-escaped text.
                       Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       // The same pattern repeats for each column: read the raw value, escape <
                       // and >, then apply the column's mask and mask type.
                       Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
                       RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
                       Label6.Text = Row["BOL_NUMERO"].ToString();
                       Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
                       Label9.Text = Row["BOL_NUM_TALAO"].ToString();
                       Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label9.Text = Mask.ApplyMask(Label9.Text, "9999999999", "NUMBER");
                       RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
                       // The date goes through DateField and is formatted as day/month/year with a
                       // 24-hour time before it is escaped.
                       Label12.Text = new DateField("", Row["BOL_DATA"].ToString()).GetFormattedValue("dd/MM/yyyy HH:mm:ss");
                       Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
                       Label15.Text = Row["BOL_VIATURA"].ToString();
                       Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label15.Text = Mask.ApplyMask(Label15.Text, "9999999999", "NUMBER");
                       RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
                       Label18.Text = Row["BOL_ATENDENTE"].ToString();
                       Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label18.Text = Mask.ApplyMask(Label18.Text, "@!", "TEXT");
                       RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
                       Label21.Text = Row["BOL_PRIORIDADE"].ToString();
                       Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label21.Text = Mask.ApplyMask(Label21.Text, "9999999999", "NUMBER");
                       RadLabel Label24 = e.Item.FindControl("Label24") as RadLabel;
                       Label24.Text = Row["BOL_STATUS"].ToString();
                       Label24.Text = Label24.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label24.Text = Mask.ApplyMask(Label24.Text, "9999999999", "NUMBER");
                       RadLabel Label27 = e.Item.FindControl("Label27") as RadLabel;
                       Label27.Text = Row["BOL_TELEFONE"].ToString();
                       Label27.Text = Label27.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label27.Text = Mask.ApplyMask(Label27.Text, "(99) 99999-9999", "TEXT");
                       RadLabel Label30 = e.Item.FindControl("Label30") as RadLabel;
                       Label30.Text = Row["BOL_BAIRRO"].ToString();
                       Label30.Text = Label30.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label30.Text = Mask.ApplyMask(Label30.Text, "@!", "TEXT");
                       RadLabel Label33 = e.Item.FindControl("Label33") as RadLabel;
                       Label33.Text = Row["BOL_CEP"].ToString();
                       Label33.Text = Label33.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label33.Text = Mask.ApplyMask(Label33.Text, "99999-999", "TEXT");
                       RadLabel Label36 = e.Item.FindControl("Label36") as RadLabel;
                       Label36.Text = Row["BOL_NATUREZA"].ToString();
                       Label36.Text = Label36.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label36.Text = Mask.ApplyMask(Label36.Text, "@!", "TEXT");
                    }
                    break;
                // Mirrors the Item branch field for field. A change to one branch needs the same
                // change in the other, or alternating rows will render differently.
                case ListItemType.AlternatingItem:
                    if (Row != null)
                    {
                       RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
                       Label4.Text = Row["BOL_OCOR_ID"].ToString();
                       Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
                       RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
                       Label7.Text = Row["BOL_NUMERO"].ToString();
                       Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
                       Label10.Text = Row["BOL_NUM_TALAO"].ToString();
                       Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label10.Text = Mask.ApplyMask(Label10.Text, "9999999999", "NUMBER");
                       RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
                       Label13.Text = new DateField("", Row["BOL_DATA"].ToString()).GetFormattedValue("dd/MM/yyyy HH:mm:ss");
                       Label13.Text = Label13.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
                       Label16.Text = Row["BOL_VIATURA"].ToString();
                       Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label16.Text = Mask.ApplyMask(Label16.Text, "9999999999", "NUMBER");
                       RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
                       Label19.Text = Row["BOL_ATENDENTE"].ToString();
                       Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label19.Text = Mask.ApplyMask(Label19.Text, "@!", "TEXT");
                       RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
                       Label22.Text = Row["BOL_PRIORIDADE"].ToString();
                       Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label22.Text = Mask.ApplyMask(Label22.Text, "9999999999", "NUMBER");
                       RadLabel Label25 = e.Item.FindControl("Label25") as RadLabel;
                       Label25.Text = Row["BOL_STATUS"].ToString();
                       Label25.Text = Label25.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label25.Text = Mask.ApplyMask(Label25.Text, "9999999999", "NUMBER");
                       RadLabel Label28 = e.Item.FindControl("Label28") as RadLabel;
                       Label28.Text = Row["BOL_TELEFONE"].ToString();
                       Label28.Text = Label28.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label28.Text = Mask.ApplyMask(Label28.Text, "(99) 99999-9999", "TEXT");
                       RadLabel Label31 = e.Item.FindControl("Label31") as RadLabel;
                       Label31.Text = Row["BOL_BAIRRO"].ToString();
                       Label31.Text = Label31.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label31.Text = Mask.ApplyMask(Label31.Text, "@!", "TEXT");
                       RadLabel Label34 = e.Item.FindControl("Label34") as RadLabel;
                       Label34.Text = Row["BOL_CEP"].ToString();
                       Label34.Text = Label34.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label34.Text = Mask.ApplyMask(Label34.Text, "99999-999", "TEXT");
                       RadLabel Label37 = e.Item.FindControl("Label37") as RadLabel;
                       Label37.Text = Row["BOL_NATUREZA"].ToString();
                       Label37.Text = Label37.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                       Label37.Text = Mask.ApplyMask(Label37.Text, "@!", "TEXT");
                    }
                    break;    
            }            
        }     

        /// <summary>
        /// Returning to page 0 makes the next bind start at the first page.
        /// </summary>
        public override void ResetRepeaterList() { Repeater1_PageNumber = 0;}
        /// <summary>
        /// The branch for non-normal postbacks is empty, so this method's only effect is refreshing
        /// the alias variables from Item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item) {              
                                    
            if ((PageState != FormStateEnum.Normal) && this.IsPostBack)
            { //Update your item from control here
            }
            
            InitializeAlias(Item);
        }

        /// <summary>
        /// Returns the item the page works with. In Normal state it is replaced by the main
        /// provider's record at PageNumber. Otherwise it comes from the page provider.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) { 
           
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

            // In Normal state the item is always reread from the main provider, so validation
            // below runs against stored data.
            if (PageState == FormStateEnum.Normal)
            {
               Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, zentatro.DataProviders.FormPositioningEnum.Current);
            }

           // Aliases are set before Validate so that validation rules can read the fields,
           // Param_Id_Boletim and the page itself.
           if (EnableValidation) {
               InitializeAlias(Item);                  
               if (PageState == FormStateEnum.Update)
               {
                  FillAuxiliarTables();
               }
               PageProvider.Validate(Item);
            }

            // A null item adds no errors, and null is still returned to the caller.
            if (Item != null) PageErrors.Add(Item.Errors);
            return Item; }
        public override void DefineMask() {  }
        /// <summary>
        /// Applies the tab-on-enter setup to the search box once the start scripts are defined.
        /// </summary>
        public override void DefineStartScripts() 
        {
            Utility.SetControlTabOnEnter(txtPesquisa);
                   
        }
        
        public override void DisableEnableContros(Boolean Action)
        {
            //Disable controls here
        }
        /// <summary>
        /// No fields are cleared on this page. What remains is choosing the control enabled state
        /// from PageInsert and PageState.
        /// </summary>
        public override void ClearFields(Boolean ShouldClearFields) {            
            //Troque abaixo por Controles que serão limpos quando o form não for um elemento de flutuação                  
                   
            if (ShouldClearFields) {
            }

            // PageInsert is always false here, so the state alone decides: Normal disables the
            // controls, and any other state enables them.
            if ((!PageInsert) && (PageState == FormStateEnum.Normal))
                DisableEnableContros(false);
            else DisableEnableContros(true);
        }
        public override void ShowInitialValues() {
          
           
        }
        public override void PageEdit()
        {
            DisableEnableContros(true);
            base.PageEdit();
        }

        /// <summary>
        /// Escapes angle brackets in Label1 so that its text isn't rendered as markup.
        /// </summary>
        public override void ShowFormulas() { 
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
           
        }
        /// <summary>
        /// Applies masks to the search box before the base class fills the rest of the page
        /// content.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item) { 
            
            ApplyMasks(txtPesquisa);
                   
            InitializePageContent();
            base.DefinePageContent(Item); 
        }


        /// <summary>
        /// Copies the search text and each column of Item into the page fields, then publishes them
        /// to the provider by name. Every read is wrapped in its own try, so a null Item, a missing
        /// column or a value that won't parse sets only that field to its default and leaves the
        /// others intact.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary on each call keeps the Add calls below from colliding with keys
            // left from an earlier call.
            PageProvider.AliasVariables = new Dictionary<string, Object>();
            PageProvider.AliasVariables.Clear();
            // This is where the search term used by StartListControls' LIKE filter is captured.
            try{PesquisaValorField = txtPesquisa.Text;} catch {PesquisaValorField = "";}
            // Numbers are parsed from the formatted text with the current culture. For example, an
            // empty value throws and the field becomes 0.
            try{BOL_OCOR_IDField = Int64.Parse(Item["BOL_OCOR_ID"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_OCOR_IDField = 0;}
            try{BOL_NUMEROField = Item["BOL_NUMERO"].GetFormattedValue();} catch {BOL_NUMEROField = "";}
            try{BOL_NUM_TALAOField = Int64.Parse(Item["BOL_NUM_TALAO"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_NUM_TALAOField = 0;}
            try{BOL_ATENDENTEField = Item["BOL_ATENDENTE"].GetFormattedValue();} catch {BOL_ATENDENTEField = "";}
            try{BOL_PRIORIDADEField = Int64.Parse(Item["BOL_PRIORIDADE"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_PRIORIDADEField = 0;}
            // Dates also use the current culture; text that won't parse leaves the field null
            // instead of a default date.
            try{BOL_DATAField = DateTime.Parse(Item["BOL_DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_DATAField = null;}
            try{BOL_DATA_FIMField = DateTime.Parse(Item["BOL_DATA_FIM"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_DATA_FIMField = null;}
            try{BOL_VIATURAField = Int64.Parse(Item["BOL_VIATURA"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_VIATURAField = 0;}
            try{BOL_STATUSField = Int64.Parse(Item["BOL_STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture);} catch {BOL_STATUSField = 0;}
            try{BOL_SOLICITANTEField = Item["BOL_SOLICITANTE"].GetFormattedValue();} catch {BOL_SOLICITANTEField = "";}
            try{BOL_TELEFONEField = Item["BOL_TELEFONE"].GetFormattedValue();} catch {BOL_TELEFONEField = "";}
            try{BOL_TIPO_LOGRADOUROField = Item["BOL_TIPO_LOGRADOURO"].GetFormattedValue();} catch {BOL_TIPO_LOGRADOUROField = "";}
            try{BOL_LOGRADOUROField = Item["BOL_LOGRADOURO"].GetFormattedValue();} catch {BOL_LOGRADOUROField = "";}
            try{BOL_BAIRROField = Item["BOL_BAIRRO"].GetFormattedValue();} catch {BOL_BAIRROField = "";}
            try{BOL_CIDADEField = Item["BOL_CIDADE"].GetFormattedValue();} catch {BOL_CIDADEField = "";}
            try{BOL_UFField = Item["BOL_UF"].GetFormattedValue();} catch {BOL_UFField = "";}
            try{BOL_CEPField = Item["BOL_CEP"].GetFormattedValue();} catch {BOL_CEPField = "";}
            try{BOL_REFERENCIAField = Item["BOL_REFERENCIA"].GetFormattedValue();} catch {BOL_REFERENCIAField = "";}
            try{BOL_NATUREZAField = Item["BOL_NATUREZA"].GetFormattedValue();} catch {BOL_NATUREZAField = "";}
            try{BOL_NATUREZA_FINALField = Item["BOL_NATUREZA_FINAL"].GetFormattedValue();} catch {BOL_NATUREZA_FINALField = "";}
            try{BOL_RESUMOField = Item["BOL_RESUMO"].GetFormattedValue();} catch {BOL_RESUMOField = "";}
            try{BOL_HISTORICOField = Item["BOL_HISTORICO"].GetFormattedValue();} catch {BOL_HISTORICOField = "";}
            try{BOL_HISTORICO_FINALField = Item["BOL_HISTORICO_FINAL"].GetFormattedValue();} catch {BOL_HISTORICO_FINALField = "";}
          
            // The key names match the field names, so provider-side expressions can refer to each
            // field by that name.
            PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
            PageProvider.AliasVariables.Add("BOL_OCOR_IDField", BOL_OCOR_IDField);
            PageProvider.AliasVariables.Add("BOL_NUMEROField", BOL_NUMEROField);
            PageProvider.AliasVariables.Add("BOL_NUM_TALAOField", BOL_NUM_TALAOField);
            PageProvider.AliasVariables.Add("BOL_ATENDENTEField", BOL_ATENDENTEField);
            PageProvider.AliasVariables.Add("BOL_PRIORIDADEField", BOL_PRIORIDADEField);
            PageProvider.AliasVariables.Add("BOL_DATAField", BOL_DATAField);
            PageProvider.AliasVariables.Add("BOL_DATA_FIMField", BOL_DATA_FIMField);
            PageProvider.AliasVariables.Add("BOL_VIATURAField", BOL_VIATURAField);
            PageProvider.AliasVariables.Add("BOL_STATUSField", BOL_STATUSField);
            PageProvider.AliasVariables.Add("BOL_SOLICITANTEField", BOL_SOLICITANTEField);
            PageProvider.AliasVariables.Add("BOL_TELEFONEField", BOL_TELEFONEField);
            PageProvider.AliasVariables.Add("BOL_TIPO_LOGRADOUROField", BOL_TIPO_LOGRADOUROField);
            PageProvider.AliasVariables.Add("BOL_LOGRADOUROField", BOL_LOGRADOUROField);
            PageProvider.AliasVariables.Add("BOL_BAIRROField", BOL_BAIRROField);
            PageProvider.AliasVariables.Add("BOL_CIDADEField", BOL_CIDADEField);
            PageProvider.AliasVariables.Add("BOL_UFField", BOL_UFField);
            PageProvider.AliasVariables.Add("BOL_CEPField", BOL_CEPField);
            PageProvider.AliasVariables.Add("BOL_REFERENCIAField", BOL_REFERENCIAField);
            PageProvider.AliasVariables.Add("BOL_NATUREZAField", BOL_NATUREZAField);
            PageProvider.AliasVariables.Add("BOL_NATUREZA_FINALField", BOL_NATUREZA_FINALField);
            PageProvider.AliasVariables.Add("BOL_RESUMOField", BOL_RESUMOField);
            PageProvider.AliasVariables.Add("BOL_HISTORICOField", BOL_HISTORICOField);
            PageProvider.AliasVariables.Add("BOL_HISTORICO_FINALField", BOL_HISTORICO_FINALField);
             
            // Published alongside the record fields so the provider sees the value resolved in
            // OnInit.
            PageProvider.AliasVariables.Add("Param_Id_Boletim",Param_Id_Boletim);
            // Exposes the page object itself to the provider under the name BasePage.
            PageProvider.AliasVariables.Add("BasePage",this);
        }

        /// <summary>
        /// Opens the edit/close page for the provider's current row in the WindowHome target. On a
        /// postback, DataPage_Load has already moved the provider to the clicked repeater row, so
        /// this reads that row's BOL_OCOR_ID.
        /// </summary>
        protected void ___Button2_OnClick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A single-element array, so the loop body runs once with the built URL. If
                    // the id lookup or the Int32 conversion throws, the inner catch takes it and
                    // no navigation script is queued.
                    foreach (string s in new[] { "Boletins_Em_Editar_Encerrar.aspx?Param_id=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["BOL_OCOR_ID"].GetValue()).ToString() })
                    {
                        // A first render needs a startup script block. A postback goes through the
                        // Ajax panel's response scripts instead, without script tags.
                        if (!IsPostBack)
                            ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + s + "','WindowHome', { Modal: false, Center: true });</script>");
                        else
                            AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + s + "','WindowHome', { Modal: false, Center: true });");
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        /// <summary>
        /// Same flow as ___Button2_OnClick: the current row's BOL_OCOR_ID is sent to the same page
        /// in the same target.
        /// </summary>
        protected void ___Button3_OnClick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    foreach (string s in new[] { "Boletins_Em_Editar_Encerrar.aspx?Param_id=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["BOL_OCOR_ID"].GetValue()).ToString() })
                    {
                        if (!IsPostBack)
                            ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + s + "','WindowHome', { Modal: false, Center: true });</script>");
                        else
                            AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + s + "','WindowHome', { Modal: false, Center: true });");
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }


        /// <summary>
        /// The list is rebound at LoadComplete, which comes after Load and after the postback click
        /// events. Handlers therefore see the row index from the previous render before it is
        /// rebuilt.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            StartListControls();            
            base.OnLoadComplete(e);         
        }

        /// <summary>
        /// Moves Provider to a row in one of two ways. A DataRow is located directly, which is how
        /// ItemDataBound calls it, with a null index. Any other LineIndex is treated as a repeater
        /// item UniqueID and looked up in Repeaterindex.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
        {
            if (LineIndex is DataRow)
            {
                Provider.LocateRecordByRow((DataRow)LineIndex);
            }
            else
            {
                // An unknown item ID leaves the provider where it is.
                if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    // Several key fields in one index value are separated by '§'. A single-key
                    // value such as "BOL_OCOR_ID=42" gives a one-element array.
                    string[] KeyFieldArray = Repeaterindex[LineIndex].ToString().Split('§');
                    // Each piece is split at its first '='. For example, "BOL_OCOR_ID=42" becomes
                    // key "BOL_OCOR_ID" and value "42" (as a string) for FindRecord.
                    foreach (string KeyField in KeyFieldArray) parameters.Add(KeyField.Substring(0, KeyField.IndexOf("=")), KeyField.Substring(KeyField.IndexOf("=") + 1));
                    Provider.FindRecord(parameters);
                }
            }
        }

             
        /// <summary>
        /// On a postback this finds the repeater item that raised the event and positions the
        /// repeater provider on its row, before any click handler reads it.
        /// </summary>
        void DataPage_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                /* The next lines will identify the PostBack source and check if can be a valid source */
                String EVENTTARGET = Request["__EVENTTARGET"];
                // A control-raised postback names the control in __EVENTTARGET, with '$'
                // separating naming containers. With no '$' there, the target is looked for inside
                // __EVENTARGUMENT.
                int sourcepoint = EVENTTARGET.LastIndexOf("$");
                if (sourcepoint == -1)
                {
                    // The argument may carry "|TargetControl:" followed by the control ID,
                    // optionally ended by another '|'.
                    EVENTTARGET = Request["__EVENTARGUMENT"];
                    int targetpoint = EVENTTARGET.LastIndexOf("|TargetControl:");
                    if (targetpoint > -1)
                    {
                        // 15 is the length of "|TargetControl:". For example, with the argument
                        // "a|TargetControl:Repeater1$ctl01$Button2|b", targetpoint is 1 and the
                        // next '|' is at 39, so the length is 39-1-15=23. Substring(16, 23) then
                        // yields "Repeater1$ctl01$Button2". Without the trailing "|b",
                        // Length-15-targetpoint gives the same 23.
                        sourcepoint = EVENTTARGET.IndexOf("|", targetpoint + 1) > -1 ? EVENTTARGET.IndexOf("|", targetpoint + 1) - targetpoint - 15 : EVENTTARGET.Length - 15 - targetpoint;
                        EVENTTARGET = EVENTTARGET.Substring(targetpoint + 15, sourcepoint);
                    }
                }
                // The last '$' separates the raising control from its container path.
                int mappedpoint = EVENTTARGET.LastIndexOf("$");

                /* Check if the target can contain a valid LINE as LAST child 
                 * in this case the DataListSync function will process the current row
                 * also, we need to check if this event has a PageShow member on it, because 
                 *  Sync for normal form is always refering to last Page
                 * */
                if (EVENTTARGET.StartsWith("Repeater1$") && (mappedpoint != -1))
                {
                    PageShow(zentatro.DataProviders.FormPositioningEnum.Current);
                    String parentpage = EVENTTARGET.Substring(0, mappedpoint);
                    while (parentpage.Count(c => c.Equals('$')) > 1) parentpage = parentpage.Substring(0, parentpage.LastIndexOf("$")); //Find second using Lambda function                    
                    // The index used here is the one saved in ViewState during the previous
                    // render; StartListControls replaces it later in this request.
                    DataListProviderSinc(parentpage, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }
      

        /// <summary>
        /// Every client command request is handled by the local command handler with its arguments
        /// unchanged.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
            //Insert your code here if you want different commands on client requests
        }
    }
  }
