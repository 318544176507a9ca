/*
 * Runs a data-entry page over image records in the tb_foto_infocrime table of the gcm database,
 * showing only the rows tied to one parent id passed in as ParamID. OnInit resolves ParamID from
 * the query string, then from session, then falls back to "0", and SetStartFilter turns it into a
 * filter on ID_INFO_CRIME. Control values flow into provider items through LoadItemFromControl and
 * UpdateItemFromControl, and DefinePageContent pushes an item back into the text boxes and the
 * media handler. The uploaded file name is read from session under the media control's handler
 * name; the file is saved on commit and deleted on rollback. InitializeAlias copies the current
 * item's fields into public fields and into the provider's alias dictionary.
 */
namespace zentatro.DataPages
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using gbd;
    
    using zentatro.DataProviders;

    
    // Fully Qualified classes
using Dictionary = System.Collections.Generic.Dictionary<string, object>;

    
    public partial class Galeria_de_Imagens___Info_Crime : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Assigned only in CreateProvider; every member below that dereferences it relies on that
        /// having run first.
        /// </summary>
        protected Galeria_de_Imagens___Info_CrimePageProvider PageProvider;

        public override string FormID
        {
            get { return "28581"; }
        }
        
        public override string TableName
        {
            get { return "tb_foto_infocrime"; }
        }

        public override string DatabaseName
        {
            get { return "gcm"; }
        }

        public override string PageName
        {
            get { return @"Galeria_de_Imagens___Info_Crime.aspx"; }
        }

        public override string ProjectID
        {
            get { return "1E7059CF"; }
        }
        
        public override string TableParameters{get { return "false"; }}
        /// <summary>
        /// Because this is false, OnInit starts with the editing controls disabled, and ClearFields
        /// disables them again whenever the page returns to Normal state.
        /// </summary>
        public override bool PageInsert{ get { return false; }}
        
        /// <summary>
        /// Edit, insert and delete rights come from the base validation methods, evaluated again on
        /// each read.
        /// </summary>
        public override bool CanEdit
        {
            get { return UpdateValidation(); }
        }

        public override bool CanInsert
        {
            get { return InsertValidation(); }
        }

        public override bool CanDelete
        {
            get { return DeleteValidation(); }
        }

        public override bool CanView
        {
            get { return true; }
        }

        public override bool OpenInEditMode
        {
            get { return false; }
        }

        public override void SetStartFilter()
        {
            try
            {
                // For example, ParamID "42" yields a filter of the quoted ID_INFO_CRIME column
                // equal to 42, converted as a Long. With no id, "1 = 2" is never true, so no rows
                // load.
                if (!String.IsNullOrEmpty(ParamID))
                    PageProvider.MainProvider.DataProvider.StartFilter = Dao.PoeColAspas("ID_INFO_CRIME") + " = " + Dao.ToSql(ParamID.ToString(), COMPONENTS.Data.FieldType.Long);
                else
                    PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
            }
            catch
            {
                // If building the filter throws, the same match-nothing filter is used.
                PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
            }
        }
        

        public override void CreateProvider() { PageProvider = new Galeria_de_Imagens___Info_CrimePageProvider(this); }

        #region [ User Code Section - Initialize Page Content ]
        
        void InitializePageContent()
        {
        }
        
        #endregion
        
        protected override void OnInit(EventArgs e)
        {
            // The query string wins over session; only if it is empty is the session value tried.
            ParamID = HttpContext.Current.Request.QueryString["ParamID"];
            try 
            {
                // A missing session entry makes ToString throw on null, and the empty catch
                // ignores that.
                if (String.IsNullOrEmpty(ParamID)) ParamID = HttpContext.Current.Session["ParamID"].ToString(); 
            } 
            catch {}
            // Defaulting to "0" means SetStartFilter filters on id 0 rather than taking its "1 =
            // 2" branch.
            if (String.IsNullOrEmpty(ParamID)) ParamID = "0";
            
            AjaxPanel = MainAjaxPanel;
            
            if (IsPostBack)
            {
                // The client initialization script is scheduled again only on postbacks; the
                // validation script below is added on every request.
                AjaxPanel.ResponseScripts.Add(@"setTimeout(""InitializeClient();"",100);");
            }
            
            AjaxPanel.ResponseScripts.Add(@"setTimeout(""RegisterClientValidateScript();"",100);");

            ErrorLabel = labError;

            // Runs before base.OnInit, so the controls start disabled before the base page
            // initializes.
            if (!PageInsert) DisableEnableContros(false);

            base.OnInit(e);
        }
        
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // Values are copied only on a postback while the page is not in Normal state. The URL
            // comes from the session entry keyed by the media control's handler name plus
            // "FileName", or "" if none exists.
            if (PageState != FormStateEnum.Normal && IsPostBack)
            {
                Item.SetFieldValue(Item["ID_INFO_CRIME"], RadTextBox2.Text, false);
                Item.SetFieldValue(Item["URL"], Session[GMultiMedia1.SessionHandlerObjectName + "FileName"] == null ? "" : Session[GMultiMedia1.SessionHandlerObjectName + "FileName"]);
            }
            
            // Aliases are refreshed even when no control values were copied.
            InitializeAlias(Item);
        }
        
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            
            // Outside Normal state the item is built from the controls. In Normal state it is
            // replaced by the provider's current record at PageNumber, so view mode reports the
            // stored row.
            if (PageState != FormStateEnum.Normal)
            {
                Item.SetFieldValue(Item["ID_INFO_CRIME"], RadTextBox2.Text, false);
                Item.SetFieldValue(Item["URL"], Session[GMultiMedia1.SessionHandlerObjectName + "FileName"] == null ? "" : Session[GMultiMedia1.SessionHandlerObjectName + "FileName"]);
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }
            
            if (EnableValidation)
            {
                InitializeAlias(Item);
                
                // Auxiliary tables are filled only for inserts, before validation runs.
                if (PageState == FormStateEnum.Insert)
                {
                    FillAuxiliarTables();
                }
                
                PageProvider.Validate(Item);
            }

            // The null check covers the case where SelectItem returns no record.
            if (Item != null) 
                PageErrors.Add(Item.Errors);

            return Item;
        }
        
        public override void DefineMask()
        {
            // Both id boxes get the same mask pattern with a length of 10.
            Mask.SetMask(RadTextBox1, @"9999999999", 10, true);
            Mask.SetMask(RadTextBox2, @"9999999999", 10, true);
        }
        
        public override void DefineStartScripts()
        {
        }
        
        public override void DisableEnableContros(bool Action)
        {
            RadTextBox2.Enabled = Action;
            // The media control exposes Disabled rather than Enabled, so the flag is inverted.
            GMultiMedia1.Disabled = !Action;
        }
        
        public override void ClearFields(bool ShouldClearFields)
        {
            // The ID box is always cleared. The foreign id and the media handler are reset only
            // when ShouldClearFields is true, and the media reset uses fixed flags instead of the
            // control's settings.
            RadTextBox1.Text = @"";
            if (ShouldClearFields)
            {
                RadTextBox2.Text = @"";
                MediaHandlerHelper.PrepareMediaHandler(null, "URL28581", true, false);
            }
            if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false); 
            else DisableEnableContros(true);
        }
        
        public override void ShowInitialValues()
        {
            try
            {
                // Round-tripping through Int32 normalizes the text, so "007" shows as "7". A
                // non-numeric value or one outside the Int32 range leaves the box unchanged.
                RadTextBox2.Text = Int32.Parse(ParamID).ToString();
            }
            catch (Exception) {}
        }
        
        public override void OnCommiting()
        {
            // Commit writes the uploaded file and rollback deletes it, so the file follows the
            // outcome of the record change.
            GMultiMedia1.SaveFile();
        }

        public override void OnRollbacking()
        {
            GMultiMedia1.DeleteFile();
        }
        
        public override void PageEdit() 
        {
            // Controls are enabled before the base switches into edit mode.
            DisableEnableContros(true);
            base.PageEdit();
        }
        
        public override void ShowFormulas()
        {
            // Label texts have < and > escaped so they show as literal text instead of markup.
            Label5.Text = Label5.Text.Replace(@"<", @"&lt;");
            Label5.Text = Label5.Text.Replace(@">", @"&gt;");
            Label6.Text = Label6.Text.Replace(@"<", @"&lt;");
            Label6.Text = Label6.Text.Replace(@">", @"&gt;");
            Label8.Text = Label8.Text.Replace(@"<", @"&lt;");
            Label8.Text = Label8.Text.Replace(@">", @"&gt;");
            Label9.Text = Label9.Text.Replace(@"<", @"&lt;");
            Label9.Text = Label9.Text.Replace(@">", @"&gt;");
            // Label10 and Label12 first receive the page number and page count. A failure blanks
            // them, and a "NaN" rendering is removed.
            try { Label10.Text = PageProvider.MainProvider.DataProvider.PageNumber.ToString(); } catch { Label10.Text = @""; };
            Label10.Text = Label10.Text.Replace(Double.NaN.ToString(), @"");
            Label10.Text = Label10.Text.Replace(@"<", @"&lt;");
            Label10.Text = Label10.Text.Replace(@">", @"&gt;");
            Label11.Text = Label11.Text.Replace(@"<", @"&lt;");
            Label11.Text = Label11.Text.Replace(@">", @"&gt;");
            try { Label12.Text = PageProvider.MainProvider.DataProvider.PageCount.ToString(); } catch { Label12.Text = @""; };
            Label12.Text = Label12.Text.Replace(Double.NaN.ToString(), @"");
            Label12.Text = Label12.Text.Replace(@"<", @"&lt;");
            Label12.Text = Label12.Text.Replace(@">", @"&gt;");
            Label13.Text = Label13.Text.Replace(@"<", @"&lt;");
            Label13.Text = Label13.Text.Replace(@">", @"&gt;");
        }
        
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            // Each field read is guarded, so a null item or a missing field gives an empty box
            // instead of an exception.
            try { RadTextBox1.Text = Item["ID"].GetFormattedValue(); } catch { RadTextBox1.Text = @""; };
            try { RadTextBox2.Text = Item["ID_INFO_CRIME"].GetFormattedValue(); } catch { RadTextBox2.Text = @""; };
            if (Item != null && Item["URL"].GetValue() != null)
            {
                // A stored URL is loaded into the media handler using the control's save-as-file
                // and encryption settings; otherwise the handler is prepared with null.
                MediaHandlerHelper.PrepareMediaHandler(Item["URL"].GetValue(), "URL28581", GMultiMedia1.SaveAsFile, GMultiMedia1.EncryptedFile);
            }
            else
            {
                MediaHandlerHelper.PrepareMediaHandler(null, "URL28581", GMultiMedia1.SaveAsFile, GMultiMedia1.EncryptedFile);
            }
            ApplyMasks(RadTextBox1);
            ApplyMasks(RadTextBox2);
            InitializePageContent();
            base.DefinePageContent(Item);
        }
        
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // The dictionary is rebuilt on every call, so the Add calls below never meet keys left
            // from an earlier call, which would throw.
            PageProvider.AliasVariables = new Dictionary();
            PageProvider.AliasVariables.Clear();
            // Any value Int64.Parse rejects, or a missing field, becomes 0.
            try { IDField = Int64.Parse(Item["ID"].GetFormattedValue()); } catch { IDField = 0; }
            try { ID_INFO_CRIMEField = Int64.Parse(Item["ID_INFO_CRIME"].GetFormattedValue()); } catch { ID_INFO_CRIMEField = 0; }
            try { URLField = Item["URL"].GetFormattedValue(); } catch { URLField = @""; }
            PageProvider.AliasVariables.Add(@"IDField", IDField);
            PageProvider.AliasVariables.Add(@"ID_INFO_CRIMEField", ID_INFO_CRIMEField);
            PageProvider.AliasVariables.Add(@"URLField", URLField);
            PageProvider.AliasVariables.Add(@"ParamID", ParamID);
            // The page itself is exposed under "BasePage" alongside the field values.
            PageProvider.AliasVariables.Add("BasePage", this);
        }

        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Server commands are forwarded unchanged to the local command handler.
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        
        /// <summary>
        /// Typed accessors that cast the context's profile and application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        /// <summary>
        /// Filled by InitializeAlias; ParamID is set in OnInit.
        /// </summary>
        public long IDField = 0;
        public long ID_INFO_CRIMEField = 0;
        public string URLField = @"";
        public string ParamID = @"";
    }
}
