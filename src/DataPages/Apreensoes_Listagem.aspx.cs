/*
 * ASP.NET Web Forms code-behind for a list page built on GeneralDataPage over the tb_apreensoes
 * table, shown through one Telerik RadGrid, Grid1. The page returns fixed metadata to the base
 * class and sends all data access through PageProvider, which CreateProvider must build before any
 * other member here uses it. Grid_NeedDataSource turns each column's active filter function into a
 * SQL condition and the sort expressions into an ORDER BY. It then fetches one page of rows and
 * the total count for custom paging. Grid update, insert and delete commands pull values from the
 * row and hand them to the grid provider; on provider errors they cancel the command and copy the
 * errors into PageErrors. InitializeAlias copies the current item's fields into the public fields
 * and into PageProvider.AliasVariables, and the GridColumn10 row command selects the clicked row
 * and navigates to Apreensoes.aspx with its ID.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
// Adicionado Telerik.Web.UI
using Telerik.Web.UI;
using COMPONENTS.Data;
using zentatro;
// Adicionado Namespace do Projeto
using zentatro.DataPages;
using zentatro.DataProviders;

namespace zentatro.DataPages
{
    public partial class Apreensoes_Listagem : GeneralDataPage
    {
				/// <summary>
				/// Public mirrors of the current item's columns, filled only by InitializeAlias;
				/// when a field is missing or its formatted text does not parse, the mirror falls
				/// back to 0, an empty string or null.
				/// </summary>
				public long ID_APREENSOESField = 0;
		public long BOL_IDField = 0;
		public string APREE_OBJETOField = "";
		public long APREE_QTDEField = 0;
		public string APREE_MARCAField = "";
		public string APREE_MODELOField = "";
		public string APREE_NUM_FABRICACAOField = "";
		public string APREE_DESTINOField = "";
		public string APREE_RECEBEDORField = "";
		public string APREE_LEIField = "";
		public string APRRE_NUM_AUTOField = "";
		public string APREE_NUM_INFRACAOField = "";
		public string APREE_PROPRIETARIOField = "";
		public string APREE_CPF_PROPRIETARIOField = "";
		public string APREE_REF_PLACA_CODField = "";
		public string APREE_RESUMOField = "";
		public DateTime? APREE_DATAField = null;

        /// <summary>
        /// Assigned only in CreateProvider and null until then; every grid handler, alias method
        /// and item loader dereferences it.
        /// </summary>
        protected zentatro.DataProviders.Apreensoes_ListagemPageProvider PageProvider;
		
        /// <summary>
        /// The identifiers below are constants handed to GeneralDataPage so the base class can
        /// locate this form, its table, database, page file and project.
        /// </summary>
        public override string FormID
        {
            get
            {
                return "28559";
            }
        }
		
        public override string TableName
        {
            get
            {
                return "tb_apreensoes";
            }
        }

        public override string DatabaseName
        {
            get
            {
                return "torridor";
            }
        }

        public override string PageName
        {
            get
            {
                return "Apreensoes_Listagem.aspx";
            }
        }
		
        public override string ProjectID
        {
            get
            {
                return "1E7059CF";
            }
        }
		
        /// <summary>
        /// Returns the text "false", not a bool, since the base property is typed as a string.
        /// </summary>
        public override string TableParameters
        {
            get
            {
                return "false";
            }
        }

        /// <summary>
        /// Because this is false, OnInit disables the controls on every request, and ClearFields
        /// disables them whenever the page is in Normal state.
        /// </summary>
        public override bool PageInsert
        {
            get
            {
                return false;
            }
        }
		
        /// <summary>
        /// Each read calls UpdateValidation again, so the result can change during a request;
        /// CanInsert and CanDelete work the same way.
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                return UpdateValidation();
            }
        }
		
        public override bool CanInsert
        {
            get
            {
                return InsertValidation();
            }
        }

        public override bool CanDelete
        {
            get
            {
                return DeleteValidation();
            }
        }

        public override bool CanView
        {
            get
            {
                return true;
            }
        }

        public override bool OpenInEditMode
        {
            get
            {
                return false;
            }
        }
		
        /// <summary>
        /// Passes this page to the provider so the provider can reach the page's state.
        /// </summary>
        public override void CreateProvider()
        {
            PageProvider = new zentatro.DataProviders.Apreensoes_ListagemPageProvider(this);
        }
		

        /// <summary>
        /// Empty, yet DefinePageContent calls it before the base implementation, so page-specific
        /// setup added here runs first.
        /// </summary>
        private void InitializePageContent()
        {
        }

        /// <summary>
        /// Resetting to page 0 and clearing DataSource makes Rebind raise NeedDataSource again, so
        /// the grid reloads from the provider with the current filter and sort.
        /// </summary>
        public override void GridRebind()
        {
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
        }
        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            // The AJAX panel and error label are assigned before base.OnInit runs, so the base
            // class has them during its own initialisation.
            this.AjaxPanel = MainAjaxPanel;
            if (IsPostBack)
            {
                // On postbacks the AJAX response runs the client function InitializeClient after
                // 100 ms, giving the refreshed markup time to render first.
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            this.ErrorLabel = labError;

            // PageInsert is false, so this call runs on every request; the DisableEnableContros
            // override in this class has an empty body.
            if (!PageInsert)	DisableEnableContros(false);
            base.OnInit(e);
        }

        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // The state check has an empty body, so the only effect of this method is rebuilding
            // the alias variables from Item.
            if (PageState != FormStateEnum.Normal && IsPostBack)
            {
            }

            InitializeAlias(Item);
        }

        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            // Starts from a new provider item; outside Normal state this item is what gets
            // validated and returned.
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

            if (PageState != FormStateEnum.Normal)
            {
            }
			else
			{
				// In Normal state the new item is replaced by the first record at PageNumber from
				// the main provider, which can be null.
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.First);
			}
			
            if (EnableValidation)
            {
				// Initialize Alias
                InitializeAlias(Item);
                // Auxiliary tables are filled only on insert and only when validation is on, after
                // the aliases are built.
                if (PageState == FormStateEnum.Insert)
                {
                    FillAuxiliarTables();
                }

				// Validate Item
                PageProvider.Validate(Item);
			}

            // The item's errors are added to PageErrors even when EnableValidation is false; a
            // null item adds nothing.
            if (Item != null)
                PageErrors.Add(Item.Errors);

            return Item;

        }
		
        public override void DefineMask()
        {
		}

        public override void DefineStartScripts()
        {
        }

        public override void DisableEnableContros(bool Action)
        {
		}

        public override void ClearFields(bool ShouldClearFields)
        {
            // The clearing branch is empty, so only the enabled state of the controls changes:
            // disabled in Normal state (PageInsert is false), enabled in any other state.
            if (ShouldClearFields)
            {
            }
            if (!PageInsert && PageState == FormStateEnum.Normal)
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
        }

        public override void ShowInitialValues()
        {
        }

        public override void PageEdit()
        {
			// Controls are enabled before base.PageEdit switches the form into edit state.
			DisableEnableContros(true);
			base.PageEdit();
		}
		
        public override void ShowFormulas()
        {
        }

        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            InitializePageContent();
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// A new dictionary is created on every call, so keys from an earlier call never remain and
        /// the Add calls below do not hit duplicate keys.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // Initialize AliasVariables
            PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string,object>();
            PageProvider.AliasVariables.Clear();

			//Fix to avoid null values
			try{ID_APREENSOESField = long.Parse(Item["ID_APREENSOES"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ ID_APREENSOESField = 0; }
				// Numeric fields are parsed from the formatted text with the current culture; any
				// exception falls back to the default, e.g. "12" gives 12, while an empty or
				// absent value gives 0.
				try{BOL_IDField = long.Parse(Item["BOL_ID"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ BOL_IDField = 0; }
				try{APREE_OBJETOField = Item["APREE_OBJETO"].GetFormattedValue();}catch{ APREE_OBJETOField = ""; }
				try{APREE_QTDEField = long.Parse(Item["APREE_QTDE"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ APREE_QTDEField = 0; }
				try{APREE_MARCAField = Item["APREE_MARCA"].GetFormattedValue();}catch{ APREE_MARCAField = ""; }
				try{APREE_MODELOField = Item["APREE_MODELO"].GetFormattedValue();}catch{ APREE_MODELOField = ""; }
				try{APREE_NUM_FABRICACAOField = Item["APREE_NUM_FABRICACAO"].GetFormattedValue();}catch{ APREE_NUM_FABRICACAOField = ""; }
				try{APREE_DESTINOField = Item["APREE_DESTINO"].GetFormattedValue();}catch{ APREE_DESTINOField = ""; }
				try{APREE_RECEBEDORField = Item["APREE_RECEBEDOR"].GetFormattedValue();}catch{ APREE_RECEBEDORField = ""; }
				try{APREE_LEIField = Item["APREE_LEI"].GetFormattedValue();}catch{ APREE_LEIField = ""; }
				try{APRRE_NUM_AUTOField = Item["APRRE_NUM_AUTO"].GetFormattedValue();}catch{ APRRE_NUM_AUTOField = ""; }
				try{APREE_NUM_INFRACAOField = Item["APREE_NUM_INFRACAO"].GetFormattedValue();}catch{ APREE_NUM_INFRACAOField = ""; }
				try{APREE_PROPRIETARIOField = Item["APREE_PROPRIETARIO"].GetFormattedValue();}catch{ APREE_PROPRIETARIOField = ""; }
				try{APREE_CPF_PROPRIETARIOField = Item["APREE_CPF_PROPRIETARIO"].GetFormattedValue();}catch{ APREE_CPF_PROPRIETARIOField = ""; }
				try{APREE_REF_PLACA_CODField = Item["APREE_REF_PLACA_COD"].GetFormattedValue();}catch{ APREE_REF_PLACA_CODField = ""; }
				try{APREE_RESUMOField = Item["APREE_RESUMO"].GetFormattedValue();}catch{ APREE_RESUMOField = ""; }
				// The date parse also uses the current culture; on failure the field becomes null
				// rather than a default date.
				try{APREE_DATAField = DateTime.Parse(Item["APREE_DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ APREE_DATAField = null; }


			// Add variables to the PageProvider.AliasVariables

			PageProvider.AliasVariables.Add("ID_APREENSOESField", ID_APREENSOESField);
			// Each key is the field name followed by "Field", matching the public member names so
			// the provider can look values up by those names.
			PageProvider.AliasVariables.Add("BOL_IDField", BOL_IDField);
			PageProvider.AliasVariables.Add("APREE_OBJETOField", APREE_OBJETOField);
			PageProvider.AliasVariables.Add("APREE_QTDEField", APREE_QTDEField);
			PageProvider.AliasVariables.Add("APREE_MARCAField", APREE_MARCAField);
			PageProvider.AliasVariables.Add("APREE_MODELOField", APREE_MODELOField);
			PageProvider.AliasVariables.Add("APREE_NUM_FABRICACAOField", APREE_NUM_FABRICACAOField);
			PageProvider.AliasVariables.Add("APREE_DESTINOField", APREE_DESTINOField);
			PageProvider.AliasVariables.Add("APREE_RECEBEDORField", APREE_RECEBEDORField);
			PageProvider.AliasVariables.Add("APREE_LEIField", APREE_LEIField);
			PageProvider.AliasVariables.Add("APRRE_NUM_AUTOField", APRRE_NUM_AUTOField);
			PageProvider.AliasVariables.Add("APREE_NUM_INFRACAOField", APREE_NUM_INFRACAOField);
			PageProvider.AliasVariables.Add("APREE_PROPRIETARIOField", APREE_PROPRIETARIOField);
			PageProvider.AliasVariables.Add("APREE_CPF_PROPRIETARIOField", APREE_CPF_PROPRIETARIOField);
			PageProvider.AliasVariables.Add("APREE_REF_PLACA_CODField", APREE_REF_PLACA_CODField);
			PageProvider.AliasVariables.Add("APREE_RESUMOField", APREE_RESUMOField);
			PageProvider.AliasVariables.Add("APREE_DATAField", APREE_DATAField);
			// The page itself is exposed under "BasePage" so provider code can reach page members
			// through the alias table.
			PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// ExecuteServerCommandRequest: Defines the server-side command to be executed.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Server commands are forwarded unchanged to the local command handler.
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
		
		
		/// <summary>
		/// Returns null for any grid ID other than "Grid1".
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            GeneralDataProviderItem Item = null;
            switch(GridId)
			{
				case "Grid1" :
					// Reuses the grid provider's current item when it has one, so fields not
					// copied below keep their previous values; otherwise a new item is built.
					Item =  (PageProvider.Apreensoes_Listagem_Grid1Provider.DataProvider.Item != null) ?
						  PageProvider.Apreensoes_Listagem_Grid1Provider.DataProvider.Item : PageProvider.Apreensoes_Listagem_Grid1Provider.GetDataProviderItem();
					// Relation fields are set before the grid values are copied, so any of the
					// eight fields below that this call sets are then overwritten by GridData.
					PageProvider.Apreensoes_Listagem_Grid1Provider.RaiseSetRelationFields(PageProvider.Apreensoes_Listagem_Grid1Provider, Item);

					// Only these eight columns are copied from the grid row data into the item;
					// every other field keeps whatever the item already held.
					Item.SetFieldValue(Item["ID_APREENSOES"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["ID_APREENSOES"]);
					Item.SetFieldValue(Item["BOL_ID"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["BOL_ID"]);
					Item.SetFieldValue(Item["APREE_OBJETO"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APREE_OBJETO"]);
					Item.SetFieldValue(Item["APREE_QTDE"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APREE_QTDE"]);
					Item.SetFieldValue(Item["APRRE_NUM_AUTO"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APRRE_NUM_AUTO"]);
					Item.SetFieldValue(Item["APREE_NUM_INFRACAO"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APREE_NUM_INFRACAO"]);
					Item.SetFieldValue(Item["APREE_PROPRIETARIO"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APREE_PROPRIETARIO"]);
					Item.SetFieldValue(Item["APREE_DATA"], PageProvider.Apreensoes_Listagem_Grid1Provider.GridData["APREE_DATA"]);
					// Grid aliases are built from the filled item before validation, so validation
					// rules can read them.
					PageProvider.Apreensoes_Listagem_Grid1Provider.InitializeAlias(Item);

					if (EnableValidation)
					{
						PageProvider.Apreensoes_Listagem_Grid1Provider.Validate(Item);
					}
					break;
            }

            return Item;
        }
		
        public override void setGridPerm()
        {            
            // Hides the grid's command bar (with its add-record button) when the page forbids
            // inserts.
            if (!PageOperations.AllowInsert)
            {
                Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }

            // The first column is hidden only when it is an edit command column and updates are
            // forbidden.
            if (Grid1.Columns[0] is GridEditCommandColumn)
            {
                if (!PageOperations.AllowUpdate)
                {
					Grid1.Columns[0].Visible = false;
                }
            }

            // The last column is hidden only when it is a button column whose command is "Delete"
            // and deletes are forbidden.
            if (Grid1.Columns.Count != 0 && Grid1.Columns[Grid1.Columns.Count -1] is GridButtonColumn)
            {
                if ((Grid1.Columns[Grid1.Columns.Count -1] as GridButtonColumn).CommandName == "Delete")
                {
                    if (!PageOperations.AllowDelete)
                    {
						Grid1.Columns[Grid1.Columns.Count -1].Visible = false;
                    }
                }
            }

		}
		
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Everything below runs only for grid items currently in edit or insert mode.
            if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {				
				if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
				{
					// Flips the edit column header width: 20 becomes 70 when the column is
					// visible, and any other value (70 included) becomes 20.
					if(Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible){ 
						Grid1.Columns[0].HeaderStyle.Width = 70;
					}else{
						Grid1.Columns[0].HeaderStyle.Width = 20;
					}
				}

                GridEditableItem item = (GridEditableItem)e.Item;

            	// Each named column must use a text-box editor; with any other editor type the
            	// as-cast yields null and reading TextBoxControl throws.
            	TextBox txt = (item.EditManager.GetColumnEditor("GridColumn1") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 78;
				// Each editor gets a width, a mask pattern with its length (10 here), the client
				// onblur handler and an isGrid marker, then ApplyMasks.
				Mask.SetMask(txt, "9999999999", 10, true);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn2") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 78;
				Mask.SetMask(txt, "9999999999", 10, true);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 78;
				// GridColumn3 uses the "@!" pattern with length 50 instead of the numeric pattern.
				Mask.SetMask(txt, "@!", 50, false);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn4") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 78;
				Mask.SetMask(txt, "9999999999", 10, true);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn5") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 118;
				// GridColumn5 and GridColumn6 share the "99999/9" pattern of length 7; only their
				// widths differ.
				Mask.SetMask(txt, "99999/9", 7, false);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn6") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 78;
				Mask.SetMask(txt, "99999/9", 7, false);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	txt = (item.EditManager.GetColumnEditor("GridColumn7") as GridTextBoxColumnEditor).TextBoxControl;

				#region apply data transform
                txt.Width = 108;
				// GridColumn7 uses the "@!" pattern with length 30.
				Mask.SetMask(txt, "@!", 30, false);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				#endregion
            	// GridColumn8 is a date column, so the mask and attributes go on the picker's
            	// inner DateInput and not on the picker itself.
            	RadDatePicker dtp = (item.EditManager.GetColumnEditor("GridColumn8") as GridDateTimeColumnEditor).PickerControl;
				#region apply data transform
				dtp.Width = 78;
				Mask.SetMask(dtp.DateInput, "dd/MM/yyyy", 10, false);
				dtp.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
				dtp.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(dtp.DateInput);
				#endregion
            	// Called once, only for edit-mode items, after every editor has its mask.
            	GridItemCreatedFinished(sender, e);
            }
        }

        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // On pager rows the page-size combo and its label are hidden; both casts assume the
            // pager contains controls with these IDs.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem item = (GridPagerItem)e.Item;
                RadComboBox combo = ((RadComboBox)item.FindControl("PageSizeComboBox"));
                combo.Visible = false;

                Label label = (Label)item.FindControl("ChangePageSizeLabel");
                label.Visible = false;
            }
        }

        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;

            // Starting an insert closes any rows being edited, so only the insert form stays open.
            if (e.CommandName == "InitInsert")
                Grid.MasterTableView.ClearEditItems();

            // Starting an edit closes an open insert form.
            if (e.CommandName == "Edit")
                e.Item.OwnerTableView.IsItemInserted = false;

            // Expanding a row collapses every other expanded row in the same table view, so only
            // the clicked row can stay expanded.
            if (e.CommandName == "ExpandCollapse")
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                    if (item.Expanded && item != e.Item)
                        item.Expanded = false;

            if (e.CommandName == "ExportToWord" ||
                e.CommandName == "ExportToPdf" ||
                e.CommandName == "ExportToExcel" ||
                e.CommandName == "ExportToCsv")
            {
                // Exports turn paging off and ignore it so every row is exported, not only the
                // visible page.
                Grid.AllowPaging = false;
                Grid.ExportSettings.IgnorePaging = true;
                Grid.ExportSettings.OpenInNewWindow = true;
            }

            // Start get grid provider and filling variables
            if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) &&
                e.CommandName != "Cancel" &&
                e.CommandName != "Update" &&
                e.CommandName != "Insert")
            {
                // Runs only for existing data rows (not the insert row) and for commands other
                // than Cancel, Update and Insert; it loads the clicked row into the grid provider
                // before the command switch.
                GeneralGridProvider GridProvider = GetGridProvider(Grid); //Retrieve the Provider

                Hashtable values = new System.Collections.Hashtable();

                GridDataItem dataItem = e.Item as GridDataItem;

                // A numeric CommandArgument redirects to the row at that index in the owner table
                // view, e.g. "3" picks Items[3]; non-numeric text leaves e.Item in use.
                if (e.CommandArgument != null && e.CommandArgument.ToString() != "")
                {
                    int itemIndex = 0;
                    if (int.TryParse(e.CommandArgument.ToString(), out itemIndex))
                        dataItem = e.Item.OwnerTableView.Items[itemIndex];
                }

                dataItem.ExtractValues(values);

                // Each data key is stored under the provider's field alias when one exists,
                // otherwise under the raw key name, overwriting any value extracted from the
                // cells.
                foreach (string key in dataItem.OwnerTableView.DataKeyNames)
                {
                    if (GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "")
                        values[GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key)] = dataItem.GetDataKeyValue(key);
                    else
                        values[key] = dataItem.GetDataKeyValue(key);
                }
                // Selecting the row makes GridProvider.DataProvider.Item hold that record, which
                // the command cases below read.
                GridProvider.SelectItem(this, Grid.ID, values);
                // End - Get Grid Provider and fill variables

                switch (e.CommandName)
                {
                    // For ID 42 the target is
                    // "Apreensoes.aspx?ParIdAp=&ParamApreen=42&ParamAutuacao="; exceptions from
                    // the Int32 conversion or navigation are caught by the inner handler and
                    // discarded.
                    case "GridColumn10":
                        try
                        {
                            try
                            {
								string[] parameters = {"Apreensoes.aspx?ParIdAp=&ParamApreen=" +  Convert.ToInt32(GridProvider.DataProvider.Item["ID_APREENSOES"].GetValue()).ToString() + "&ParamAutuacao="};
 								this.PageNavigate(parameters);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch (Exception ex)
                        {
                            // The outer handler adds the exception message to PageErrors and
                            // displays it.
                            PageErrors.Add("Error", ex.Message);
                            this.ShowErrors();
                        }
                        break;
                }

            }
            if (e.CommandName == "Filter")
            {
                // The argument is a Pair of filter function name and column unique name; the name
                // is parsed into GridKnownFunction (Enum.Parse throws for an unknown name) and
                // stored on the column for NeedDataSource to read.
                Pair filter = (Pair)e.CommandArgument;
                Grid.MasterTableView.Columns.FindByUniqueName(filter.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), filter.First.ToString());
            }
        }

        /// <summary>
        /// Maps a .NET type name to the FieldType that Dao.ToSql uses for quoting: Decimal and
        /// Double become Float, Int64 and Long become Long, and any other name, such as String or
        /// Int16, becomes Text.
        /// </summary>
        protected FieldType ReplaceDataType(string dataType)
        {
            switch (dataType)
            {
                case "Binary":
                    return FieldType.Binary;
                case "Boolean":
                    return FieldType.Boolean;
                case "DateTime":
                    return FieldType.DateTime;
                case "Decimal":
                    return FieldType.Float;
                case "Double":
                    return FieldType.Float;
                case "Int32":
                    return FieldType.Integer;
                case "Int64":
                case "Long":
                    return FieldType.Long;
                case "Memo":
                    return FieldType.Memo;
                default:
                    return FieldType.Text;
            }
        }

        public override void RefreshOnNavigation()
        {
            // Closes any edit rows and the insert form so navigating to another record does not
            // leave a stale editor open.
            Grid1.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
        }

        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid Grid = (RadGrid)sender;
            Telerik.Web.UI.GridFilterMenu menu = Grid.FilterMenu;
            int i = 0;
            // Removes the Between and NotBetween options, which NeedDataSource has no case for;
            // the index advances only when nothing was removed, because RemoveAt shifts the later
            // items down.
            while (i < menu.Items.Count)
            {
                if (menu.Items[i].Value == "Between" ||
                    menu.Items[i].Value == "NotBetween")
                {
                    menu.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            int rowCount = 0;
            string filter = "";

            RadGrid Grid = (RadGrid)source;

            // Each column with a known filter function adds one condition, joined with AND;
            // NoFilter and any function not listed add nothing.
            foreach (GridColumn column in Grid.MasterTableView.Columns)
            {
                switch (column.CurrentFilterFunction.ToString())
                {
                    case "Contains": // Value INSIDE Text
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        // Contains wraps the value in % on both ends and passes it through
                        // Dao.ToSql with the column's mapped type, e.g. "ab" gives quoted column
                        // LIKE the quoted "%ab%".
                        filter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " +
                                                      Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "DoesNotContain": // Value NOT INSIDE Text
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " NOT LIKE " +
                                                      Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "StartsWith": // Text STARTS WITH Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        // StartsWith appends % only after the value and EndsWith prepends it only
                        // before, so the match is anchored to the start or end.
                        filter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " +
                                                      Dao.ToSql(column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "EndsWith": // Text ENDS WITH Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " +
                                                      Dao.ToSql("%" + column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "EqualTo": // Text IS EQUAL TO Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " = " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "NotEqualTo": // Text NOT EQUAL TO Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        // Negation is written as "Not column = value" rather than with <>.
                        filter += "Not " + Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " = " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "GreaterThan": // Text IS GREATER THAN Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        // The ordering comparisons use the raw data field name without
                        // Dao.PoeColAspas, unlike the LIKE and equality cases above.
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " > " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "LessThan": // Text IS LESS THAN Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " < " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "GreaterThanOrEqualTo": // Text IS GREATER THAN OR EQUAL TO Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " >= " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "LessThanOrEqualTo": // Text IS LESS THAN OR EQUAL TO Value
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " <= " +
                                                      Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                        break;
                    case "IsEmpty": // WHERE Text IS EMPTY
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        // IsEmpty and NotIsEmpty compare with an empty string literal, while
                        // IsNull and NotIsNull test for NULL, so an empty value and NULL are
                        // matched separately.
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " = ''";
                        break;
                    case "NotIsEmpty": // WHERE Text IS NOT EMPTY
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " <> ''";
                        break;
                    case "IsNull": // WHERE Text IS NULL
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " IS NULL ";
                        break;
                    case "NotIsNull": // WHERE Text IS NOT NULL
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        filter += ((GridEditableColumn)column).GetActiveDataField() + " IS NOT NULL ";
                        break;
                }
            }

            // A non-empty filter clears the grid's own FilterExpression and becomes the provider's
            // InitialFilter; with no active filters InitialFilter keeps whatever value it already
            // held.
            if (filter != "")
            {
                Grid.MasterTableView.FilterExpression = "";
                GetGridProvider(Grid).DataProvider.InitialFilter = filter;
            }

            // Builds "col DIR, " for each sort expression and then trims the trailing comma and
            // space, e.g. two sorts give "A ASC, B DESC".
            if (Grid.MasterTableView.SortExpressions.Count > 0)
            {
                string orderby = "";
                foreach (GridSortExpression sort in Grid.MasterTableView.SortExpressions)
                    orderby += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(sort.FieldName) + " " + sort.SortOrderAsString() + ", ";
                GetGridProvider(Grid).DataProvider.OrderBy = orderby.Remove(orderby.Length - 2);
            }

            // Start loading the data and associating the DataSource with the GridDataSource

            Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out rowCount);

            // SelectItems returns only the requested page, so the total row count goes into
            // VirtualItemCount for the pager to compute the page count.
            Grid.VirtualItemCount = rowCount;

            // End loading data
        }

        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            // The command item is always the edit form row, so the cast to GridEditableItem holds
            // here.
            GridEditableItem editableItem = (GridEditableItem)e.Item;
            RadGrid Grid = (RadGrid)source;

            // Item1 holds the edited values plus data keys by column name; Item2 holds the same
            // values with keys stored under provider field aliases.
            Tuple<Hashtable, Hashtable> fieldsValues = this.FillGridValues(editableItem, Grid);

            GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, fieldsValues.Item1), fieldsValues.Item2);

            // A non-null provider error collection cancels the grid command and copies the errors
            // to the page; on success the grid is reloaded and the page shows its first record.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                Grid.DataSource = null;
                Grid.Rebind();
                base.PageShow(FormPositioningEnum.First, true, false, false);
            }
        }

        protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = (GridEditableItem)e.Item;
            Hashtable newValues = new Hashtable();
            RadGrid Grid = (RadGrid)source;

            // Inserts pass only the values extracted from the insert form; no data key values are
            // added as they are for updates.
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);

            GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                base.PageShow(FormPositioningEnum.First, true, false, false);
        }

        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;
            // Deletes only the clicked row; provider errors cancel the command and are copied to
            // PageErrors.
            DeleteGrid(Grid, false, (GridEditableItem) e.Item);
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                base.PageShow(FormPositioningEnum.First, true, false, false);
        }

        #endregion

        #region Event Handlers to Delete

        public override void DeleteChildItens()
        {
            // Adds nothing to the base behaviour.
            base.DeleteChildItens();
        }

        /// <summary>
        /// Single mode deletes the row at SingleItem's index and rebinds once; all mode starts at
        /// page 0 and keeps deleting and rebinding until the grid is empty or an error is recorded.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
        {
            int ItemIndex = 0;
            if (!DeleteAllItems)
                ItemIndex = SingleItem.ItemIndex;
            else
            {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
            // PageErrors.Count == 0 stops the all-items loop at the first recorded error, so it
            // cannot repeat a failing delete forever.
            while (Grid.Items.Count != 0  && PageErrors.Count == 0)
            {
                for (int i = ItemIndex; Grid.MasterTableView.Items.Count > i; i++)
                {
                    var fieldsValues = FillGridValues(Grid.MasterTableView.Items[i], Grid);
                    GetGridProvider(Grid).DeleteItem(this, Grid.ID, fieldsValues.Item1, fieldsValues.Item2);
                    if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    if (!DeleteAllItems)
                    {
                        // In single mode only one row is deleted per call.
                        break;
                    }
                }
                Grid.DataSource = null;
                if (DeleteAllItems) Grid.CurrentPageIndex = 0;
                // If the page held a single row (counted before the rebind) and it was not the
                // first page, go back one page, e.g. page index 2 becomes 1, so the grid does not
                // show an empty page.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex--;
                Grid.Rebind();
                // Single mode leaves the while loop after one pass.
                if (!DeleteAllItems) break;
            }
        }
		
        /// <summary>
        /// Besides the usual fill grid values , this method rearranges the dictionary to ensure the necessary values for the tuple.
        /// </summary>
        private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {
            // Starts with the values the grid extracts from the row's editors or cells.
            Hashtable fieldsValues = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(fieldsValues, editableItem);

            // Hashtable.Clone is shallow, so both tables share the same value objects but can hold
            // different keys.
            Hashtable allValues = fieldsValues.Clone() as Hashtable;
                        
            foreach (var key in Grid.MasterTableView.DataKeyNames)
            {
				// Select a key that matches the field that is set as key in grid
				var fieldAlias = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();

                // The raw key value is added only when the extracted values lack it, so a value
                // read from the row is kept.
                if(!fieldsValues.ContainsKey(key))
                    fieldsValues.Add(key, editableItem.GetDataKeyValue(key));
				
				// Replace the Key Value with correct fieldAlias to perform the update on the DB
				if (!allValues.ContainsKey(fieldAlias))
				{
					// The alias copy always receives the data key value, adding it or overwriting
					// an extracted value, so the database operation targets the row's own key.
					allValues.Add(fieldAlias, editableItem.GetDataKeyValue(key));
                }
                else
                {
                    allValues[fieldAlias] = editableItem.GetDataKeyValue(key);
                }
            }
			
            return new Tuple<Hashtable, Hashtable>(fieldsValues, allValues);
        }
		
        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            // Only Grid1 is mapped; any other grid ID returns null, and callers dereference the
            // result without checking.
            switch(Grid.ID)
            {
				case "Grid1" :
                return PageProvider.Apreensoes_Listagem_Grid1Provider;
            }

            return null;
        }

        #endregion

    }
}
