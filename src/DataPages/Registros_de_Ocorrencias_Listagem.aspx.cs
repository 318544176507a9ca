/*
 * Lists occurrence records in a Telerik RadGrid and lets grid rows be edited, inserted, deleted,
 * exported or opened in another page, all through a page provider created by CreateProvider.
 * OnInit wires the Ajax panel and error label before the base page initialises. Grid events follow
 * one path: NeedDataSource pages and sorts through the grid provider, ItemCreated and
 * ItemDataBound prepare the editors, and the Update, Insert and Delete handlers gather row values
 * into hashtables, pass them to the provider returned by GetGridProvider, then either cancel with
 * the provider's errors or re-show the page. InitializeAlias copies one record's formatted values
 * into public fields and into the provider's AliasVariables dictionary, and it is called before
 * validation in both LoadItemFromControl and UpdateItemFromControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using zentatro.DataProviders;
using Telerik.Web.UI;

using gDataAccess;
using zentatro;

namespace zentatro.DataPages
{
  /// <summary>
  /// Page over the tb_registro_ocorrencias table. GeneralDataPage supplies most of the behaviour,
  /// and the overrides here adapt it to a grid listing with PageInsert turned off.
  /// </summary>
  public class Registros_de_Ocorrencias_Listagem : GeneralDataPage
  {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.ScriptManager MainScriptManager;
    protected System.Web.UI.WebControls.Label labModuleTitle;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected Telerik.Web.UI.RadGrid Grid1;
    protected System.Web.UI.WebControls.Label labError;
    protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
    protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected zentatro.DataProviders.Registros_de_Ocorrencias_ListagemPageProvider PageProvider;
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)base.Context.Profile;} }
    protected ASP.global_asax ApplicationInstance { get {return (ASP.global_asax) base.Context.ApplicationInstance;} }

    /// <summary>
    /// Per-record copies of the current item's columns, refreshed by InitializeAlias. When a value
    /// is missing or fails to parse, numeric fields fall back to 0, string fields to an empty
    /// string and the two dates to null.
    /// </summary>
    public long ID_REG_OCORField = 0;
    public long REG_NUM_TALAOField = 0;
    public long REG_VIATURAField = 0;
    public string REG_ATENDENTEField = "";
    public long REG_PRIORIDADEField = 0;
    public string REG_SOLICITANTEField = "";
    public string REG_TELEFONEField = "";
    public string REG_TIPO_LOGRADOUROField = "";
    public string REG_LOGRADOUROField = "";
    public string REG_BAIRROField = "";
    public string REG_CIDADEField = "";
    public string REG_UFField = "";
    public string REG_CEPField = "";
    public string REG_REFERENCIAField = "";
    public string REG_NATUREZAField = "";
    public string REG_NATUREZA_FINALField = "";
    public string REG_HISTORICOField = "";
    public string REG_HISTORICO_FINALField = "";
    public DateTime? REG_DATAField = null;
    public DateTime? REG_DATA_FINALField = null;
    public long REG_STATUSField = 0;
    public string REG_RESUMOField = "";

    /// <summary>
    /// Fixed identifiers returned to the base class for the form, table, database, page and
    /// project; changing them points the page somewhere else.
    /// </summary>
    public override string FormID { get { return "28529"; } }
    public override string TableName { get { return "tb_registro_ocorrencias"; } }
    public override string DatabaseName { get { return @"gcm"; } }
    public override string PageName { get { return "Registros_de_Ocorrencias_Listagem.aspx"; } }
    public override string ProjectID { get { return "1E7059CF"; } }
    public override string TableParameters { get { return @"false"; } }
    /// <summary>
    /// Because this is false, OnInit calls DisableEnableContros(false), and ClearFields does the
    /// same while the page is in normal state.
    /// </summary>
    public override bool PageInsert { get { return false; } }

    /// <summary>
    /// Edit, insert and delete rights come from the validation methods each time the property is
    /// read. Viewing is always allowed.
    /// </summary>
    public override bool CanEdit { get { return UpdateValidation(); } }
    public override bool CanInsert { get { return InsertValidation(); } }
    public override bool CanDelete { get { return DeleteValidation(); } }
    public override bool CanView { get { return true; } }
    public override bool OpenInEditMode { get { return false; } }
    /// <summary>
    /// PageProvider stays null until this runs, and nearly every method below dereferences it.
    /// </summary>
    public override void CreateProvider()
    {
      PageProvider = new zentatro.DataProviders.Registros_de_Ocorrencias_ListagemPageProvider(this);
    }


    private void InitializePageContent()
    {
    }
    /// <summary>
    /// Returns to the first page and clears the data source, so Rebind raises Grid_NeedDataSource
    /// and reloads from the provider instead of reusing rows that are already bound.
    /// </summary>
    public override void GridRebind()
    {
      Grid1.CurrentPageIndex = 0;
      Grid1.DataSource = null;
      Grid1.Rebind();
    }

    protected override void OnInit(EventArgs e)
    {
      // AjaxPanel has to be assigned first, because the ResponseScripts calls below go through it.
      AjaxPanel = MainAjaxPanel;
    
      // On postbacks the client initialiser runs again after a 100 ms delay. The validation-script
      // registration is queued on every request.
      if (IsPostBack)
      {
         AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
      }
      AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
     ErrorLabel = labError;
     // The error label and the control state are set before base.OnInit, so the base
     // initialisation sees them in place.
     if (!PageInsert) DisableEnableContros(false);
     base.OnInit(e);
    }

    /// <summary>
    /// Only the alias variables are refreshed from the item; no control values are written into it
    /// here.
    /// </summary>
    public override void UpdateItemFromControl(GeneralDataProviderItem Item)
    {
       if (PageState != FormStateEnum.Normal && IsPostBack)
       {
       }
       InitializeAlias(Item);
    }

    /// <summary>
    /// In normal state the item is re-read from the main provider at PageNumber's current position.
    /// In any other state the fresh item from GetDataProviderItem is returned.
    /// </summary>
    public override GeneralDataProviderItem LoadItemFromControl(Boolean EnableValidation)
    {
       GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
       if (PageState != FormStateEnum.Normal)
       {
       }
       else
       {
          Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
       }
       // With validation on, the aliases are refreshed before Validate, and auxiliary tables are
       // filled only in insert state.
       if (EnableValidation)
       {
          InitializeAlias(Item);
          if (PageState == FormStateEnum.Insert) FillAuxiliarTables();
          PageProvider.Validate(Item);
      }
      // The item's errors, validation errors included, are merged into PageErrors. A null item
      // from SelectItem skips this step and is still returned.
      if (Item != null) PageErrors.Add(Item.Errors);
      return Item;
    }

    public override void DefineMask()
    {
    }
    public override void DefineStartScripts()
    {
    }

    public override void DisableEnableContros(Boolean Action)
    {
    }

    public override void ClearFields(Boolean ShouldClearFields)
    {
       if (ShouldClearFields)
       {
       }

      // The argument does not change control state. Controls are disabled only in normal state
      // with PageInsert off; every other state enables them.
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
      // Controls are enabled before the base edit handling runs.
      DisableEnableContros(true);
      base.PageEdit();
    }


    public override void ShowFormulas()
    {
    }

    public override void DefinePageContent(GeneralDataProviderItem Item)
    {
       // InitializePageContent is empty, so content setup falls to the base implementation.
       InitializePageContent();
       base.DefinePageContent(Item);
    }

    /// <summary>
    /// Reads every column of Item through GetFormattedValue and parses numbers and dates with the
    /// current culture. Any exception resets just that field to its default and lets the rest
    /// continue; the exception can come from a missing column, a null Item or text that will not
    /// parse. Example: under a culture that writes "1.234", long.Parse with its default integer
    /// style rejects the separator and throws, so the field becomes 0.
    /// </summary>
    public override void InitializeAlias(GeneralDataProviderItem Item)
    {
       // A new dictionary is built on every call; the Add calls at the end would throw on
       // duplicate keys if an old dictionary were reused.
       PageProvider.AliasVariables = new Dictionary<string, object>();
       PageProvider.AliasVariables.Clear();
       try
       {
          ID_REG_OCORField = long.Parse(Item["ID_REG_OCOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
       }
       catch
       {
          ID_REG_OCORField = 0;
       }
      try
      {
         REG_NUM_TALAOField = long.Parse(Item["REG_NUM_TALAO"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_NUM_TALAOField = 0;
      }
      try
      {
         REG_VIATURAField = long.Parse(Item["REG_VIATURA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_VIATURAField = 0;
      }
      try
      {
         REG_ATENDENTEField = Item["REG_ATENDENTE"].GetFormattedValue();
      }
      catch
      {
         REG_ATENDENTEField = "";
      }
      try
      {
         REG_PRIORIDADEField = long.Parse(Item["REG_PRIORIDADE"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_PRIORIDADEField = 0;
      }
      try
      {
         REG_SOLICITANTEField = Item["REG_SOLICITANTE"].GetFormattedValue();
      }
      catch
      {
         REG_SOLICITANTEField = "";
      }
      try
      {
         REG_TELEFONEField = Item["REG_TELEFONE"].GetFormattedValue();
      }
      catch
      {
         REG_TELEFONEField = "";
      }
      try
      {
         REG_TIPO_LOGRADOUROField = Item["REG_TIPO_LOGRADOURO"].GetFormattedValue();
      }
      catch
      {
         REG_TIPO_LOGRADOUROField = "";
      }
      try
      {
         REG_LOGRADOUROField = Item["REG_LOGRADOURO"].GetFormattedValue();
      }
      catch
      {
         REG_LOGRADOUROField = "";
      }
      try
      {
         REG_BAIRROField = Item["REG_BAIRRO"].GetFormattedValue();
      }
      catch
      {
         REG_BAIRROField = "";
      }
      try
      {
         REG_CIDADEField = Item["REG_CIDADE"].GetFormattedValue();
      }
      catch
      {
         REG_CIDADEField = "";
      }
      try
      {
         REG_UFField = Item["REG_UF"].GetFormattedValue();
      }
      catch
      {
         REG_UFField = "";
      }
      try
      {
         REG_CEPField = Item["REG_CEP"].GetFormattedValue();
      }
      catch
      {
         REG_CEPField = "";
      }
      try
      {
         REG_REFERENCIAField = Item["REG_REFERENCIA"].GetFormattedValue();
      }
      catch
      {
         REG_REFERENCIAField = "";
      }
      try
      {
         REG_NATUREZAField = Item["REG_NATUREZA"].GetFormattedValue();
      }
      catch
      {
         REG_NATUREZAField = "";
      }
      try
      {
         REG_NATUREZA_FINALField = Item["REG_NATUREZA_FINAL"].GetFormattedValue();
      }
      catch
      {
         REG_NATUREZA_FINALField = "";
      }
      try
      {
         REG_HISTORICOField = Item["REG_HISTORICO"].GetFormattedValue();
      }
      catch
      {
         REG_HISTORICOField = "";
      }
      try
      {
         REG_HISTORICO_FINALField = Item["REG_HISTORICO_FINAL"].GetFormattedValue();
      }
      catch
      {
         REG_HISTORICO_FINALField = "";
      }
      try
      {
         // Dates use DateTime.Parse under the current culture. A failed parse leaves null rather
         // than a default date, so readers of this field must handle a missing value.
         REG_DATAField = DateTime.Parse(Item["REG_DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_DATAField = null;
      }
      try
      {
         REG_DATA_FINALField = DateTime.Parse(Item["REG_DATA_FINAL"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_DATA_FINALField = null;
      }
      try
      {
         REG_STATUSField = long.Parse(Item["REG_STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }
      catch
      {
         REG_STATUSField = 0;
      }
      try
      {
         REG_RESUMOField = Item["REG_RESUMO"].GetFormattedValue();
      }
      catch
      {
         REG_RESUMOField = "";
      }
      // Publishes all 22 column values under keys that match the public field names.
      PageProvider.AliasVariables.Add("ID_REG_OCORField", ID_REG_OCORField);
      PageProvider.AliasVariables.Add("REG_NUM_TALAOField", REG_NUM_TALAOField);
      PageProvider.AliasVariables.Add("REG_VIATURAField", REG_VIATURAField);
      PageProvider.AliasVariables.Add("REG_ATENDENTEField", REG_ATENDENTEField);
      PageProvider.AliasVariables.Add("REG_PRIORIDADEField", REG_PRIORIDADEField);
      PageProvider.AliasVariables.Add("REG_SOLICITANTEField", REG_SOLICITANTEField);
      PageProvider.AliasVariables.Add("REG_TELEFONEField", REG_TELEFONEField);
      PageProvider.AliasVariables.Add("REG_TIPO_LOGRADOUROField", REG_TIPO_LOGRADOUROField);
      PageProvider.AliasVariables.Add("REG_LOGRADOUROField", REG_LOGRADOUROField);
      PageProvider.AliasVariables.Add("REG_BAIRROField", REG_BAIRROField);
      PageProvider.AliasVariables.Add("REG_CIDADEField", REG_CIDADEField);
      PageProvider.AliasVariables.Add("REG_UFField", REG_UFField);
      PageProvider.AliasVariables.Add("REG_CEPField", REG_CEPField);
      PageProvider.AliasVariables.Add("REG_REFERENCIAField", REG_REFERENCIAField);
      PageProvider.AliasVariables.Add("REG_NATUREZAField", REG_NATUREZAField);
      PageProvider.AliasVariables.Add("REG_NATUREZA_FINALField", REG_NATUREZA_FINALField);
      PageProvider.AliasVariables.Add("REG_HISTORICOField", REG_HISTORICOField);
      PageProvider.AliasVariables.Add("REG_HISTORICO_FINALField", REG_HISTORICO_FINALField);
      PageProvider.AliasVariables.Add("REG_DATAField", REG_DATAField);
      PageProvider.AliasVariables.Add("REG_DATA_FINALField", REG_DATA_FINALField);
      PageProvider.AliasVariables.Add("REG_STATUSField", REG_STATUSField);
      PageProvider.AliasVariables.Add("REG_RESUMOField", REG_RESUMOField);
      // Exposes the page itself under BasePage, so code that reads the aliases can reach page
      // members.
      PageProvider.AliasVariables.Add("BasePage", this);
    }

    public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
    {
       // Every server command is routed unchanged to the local command handler.
       ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
    }


     /// <summary>
     /// Builds the item for a Grid1 row. It reuses the provider's current item when there is one,
     /// otherwise it creates one. Relation fields are set first, then nine grid columns are copied
     /// from GridData, the grid provider's aliases are refreshed, and Validate runs only when
     /// EnableValidation is true. Any GridId other than Grid1 returns null.
     /// </summary>
     public override GeneralDataProviderItem LoadItemFromGridControl(Boolean EnableValidation, string GridId)
     {
        GeneralDataProviderItem Item = null;
        switch (GridId)
        {
          case "Grid1":
            if (PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.DataProvider.Item == null)
            {
              Item = PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GetDataProviderItem();
            }
            else
            {
              Item = PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.DataProvider.Item;
            }
            // Relation fields are set before the column copy, so the GridData values below win for
            // any field that both write.
            PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.RaiseSetRelationFields(PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider, Item);
            // Only the columns shown in the grid are copied; the other fields keep whatever the
            // item already held.
            Item.SetFieldValue(Item["ID_REG_OCOR"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["ID_REG_OCOR"]);
            Item.SetFieldValue(Item["REG_NUM_TALAO"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_NUM_TALAO"]);
            Item.SetFieldValue(Item["REG_VIATURA"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_VIATURA"]);
            Item.SetFieldValue(Item["REG_ATENDENTE"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_ATENDENTE"]);
            Item.SetFieldValue(Item["REG_PRIORIDADE"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_PRIORIDADE"]);
            Item.SetFieldValue(Item["REG_SOLICITANTE"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_SOLICITANTE"]);
            Item.SetFieldValue(Item["REG_NATUREZA"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_NATUREZA"]);
            Item.SetFieldValue(Item["REG_DATA"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_DATA"]);
            Item.SetFieldValue(Item["REG_STATUS"], PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.GridData["REG_STATUS"]);
            PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.InitializeAlias(Item);
            if (EnableValidation)
            {
               PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider.Validate(Item);
            }
            return Item;
        }
        return Item;
     }

     public override void setGridPerm()
     {
       // Hides the insert command bar when inserting is not allowed.
       if (!PageOperations.AllowInsert)
       {
         Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
       }
       // The first column counts as the edit column only if it really is a GridEditCommandColumn;
       // otherwise its visibility is left alone.
       if (Grid1.Columns[0] is GridEditCommandColumn)
       if (!(PageOperations.AllowUpdate))
       {
           Grid1.Columns[0].Visible = false;
       }
       // The last column is hidden only if it is a button column whose command is Delete. The
       // Count check keeps the last-column index valid on a grid with no columns.
       if (Grid1.Columns.Count > 0 && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn && ((GridButtonColumn) Grid1.Columns[Grid1.Columns.Count - 1]).CommandName == "Delete")
       if (!PageOperations.AllowDelete)
       {
           Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
       }
     }
     protected void Grid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
     {
      // Editors are prepared only for rows that are in edit mode.
      if (e.Item is GridEditableItem && e.Item.IsInEditMode)
      {
        // Toggles the edit column's header width. A visible column at 20 pixels widens to 70; any
        // other combination is set to 20. Example: visible at 20 becomes 70, and the next pass
        // sets it back to 20.
        if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn")
        if (PageOperations.AllowUpdate)
        {
          if (Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && Grid1.Columns[0].Visible)
          {
            Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
          }
          else
          {
            Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
          }
        }
         // Each editor is found by its column unique name, so these names have to match the grid's
         // columns.
         GridEditableItem item = (GridEditableItem)e.Item;
         TextBox theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         // Numeric columns get a ten-character mask with the same length limit, an onblur handler
         // and an isGrid marker for the client mask script, and then ApplyMasks is called on the
         // control.
         zentatro.Mask.SetMask(theControl, @"9999999999", 10, true);
         theControl.Attributes.Add("onblur", "OnMaskBlur();");
         theControl.Attributes.Add("isGrid", "true");
         ApplyMasks(theControl);
         theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         // Required columns get a validation-engine rule that names a client function, paired with
         // a message saying the field may not be empty.
         theControl.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn2_Validation]]");
         theControl.Attributes.Add("data-validation-message", "NUM_TALAO não pode ser vazio!");
         zentatro.Mask.SetMask(theControl, @"9999999999", 10, true);
         theControl.Attributes.Add("onblur", "OnMaskBlur();");
         theControl.Attributes.Add("isGrid", "true");
         ApplyMasks(theControl);
         // The two free-text columns, GridColumn4 and GridColumn6, get only the rule and message,
         // with no mask.
         theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn4")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         theControl.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn4_Validation]]");
         theControl.Attributes.Add("data-validation-message", "ATENDENTE não pode ser vazio!");
         theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         theControl.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn5_Validation]]");
         theControl.Attributes.Add("data-validation-message", "PRIORIDADE não pode ser vazio!");
         zentatro.Mask.SetMask(theControl, @"9999999999", 10, true);
         theControl.Attributes.Add("onblur", "OnMaskBlur();");
         theControl.Attributes.Add("isGrid", "true");
         ApplyMasks(theControl);
         theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn6")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         theControl.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn6_Validation]]");
         theControl.Attributes.Add("data-validation-message", "SOLICITANTE não pode ser vazio!");
         // The date column uses a date picker. Its input gets a day/month/year hour:minute:second
         // mask whose length, 19, is exactly the pattern's character count.
         RadDatePicker theRadDatePickerControl = ((GridDateTimeColumnEditor)item.EditManager.GetColumnEditor("GridColumn12")).PickerControl;
         theRadDatePickerControl.Width = Unit.Pixel(78);
         zentatro.Mask.SetMask(theRadDatePickerControl.DateInput, @"dd/MM/yyyy HH:mm:ss", 19, false);
         theRadDatePickerControl.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
         theRadDatePickerControl.DateInput.Attributes.Add("isGrid", "true");
         ApplyMasks(theRadDatePickerControl.DateInput);
         theControl = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn14")).TextBoxControl;
         theControl.Width = Unit.Pixel(78);
         theControl.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn14_Validation]]");
         theControl.Attributes.Add("data-validation-message", "STATUS não pode ser vazio!");
         zentatro.Mask.SetMask(theControl, @"9999999999", 10, true);
         theControl.Attributes.Add("onblur", "OnMaskBlur();");
         theControl.Attributes.Add("isGrid", "true");
         ApplyMasks(theControl);
         // Attaches the client validation engine to Grid1 after the response, so the rules added
         // above take effect.
         AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
         // The shared handling runs only after all the editors are configured.
         GridItemCreatedFinished(sender, e);
      }
     }

     /// <summary>
     /// Preselects a combo from a lookup row, taking the value from FieldValueName and the text
     /// from the row's DISPLAY_FIELD, which is decrypted when AutoCryptDecript is true. A null row
     /// leaves the combo's selection unchanged.
     /// </summary>
     private void PrepareCombo(RadComboBox cbo, string FieldTextName, string FieldValueName, DataRow row, Boolean AutoCryptDecript)
     {
      if (row != null)
      {
        cbo.SelectedValue = row[FieldValueName].ToString();
        if (!AutoCryptDecript) cbo.Text = row["DISPLAY_FIELD"].ToString();
        else cbo.Text = Crypt.Decripta(row["DISPLAY_FIELD"].ToString());
      }
      // AllowFilter is set to False on every call, even when the row is null.
      cbo.Attributes.Add("AllowFilter", "False");
     }

     protected void Grid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
     {
      // The pager never offers a page-size choice: both the size combo and its label are hidden.
      if (e.Item is GridPagerItem) {
        GridPagerItem item = (GridPagerItem)e.Item;
        var combo = (RadComboBox)item.FindControl("PageSizeComboBox");
        combo.Visible = false;
        Label label = (Label)item.FindControl("ChangePageSizeLabel");
        label.Visible = false;
      }
      if (e.Item.IsInEditMode)
      {
        GridEditableItem item = (GridEditableItem)e.Item;
        // Insert rows are skipped. Rows being edited get both lookup combos preselected from the
        // row's REG_VIATURA and REG_NATUREZA values, fetched through the provider's lookup
        // methods.
        if (!(item is IGridInsertItem))
        {
          RadComboBox combo = (RadComboBox)item.FindControl("GridColumn3_ComboBox");
          var fieldValue = ((DataRowView)e.Item.DataItem)["REG_VIATURA"];
          if (fieldValue != null) PrepareCombo(combo, "Concat( + ' ' + cast(" + Dao.PoeColAspas("VIA_ID") + " as char) )", "VIA_ID", PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(fieldValue.ToString()), false);
          combo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
          fieldValue = ((DataRowView)e.Item.DataItem)["REG_NATUREZA"];
          if (fieldValue != null) PrepareCombo(combo, "Concat( ' ' , " + Dao.PoeColAspas("OCO_CODIGO") + ")", "OCO_CODIGO", PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(fieldValue.ToString()), false);
        }
      }
     }

     /// <summary>
     /// Copies the two combos' selected values into newValues under REG_VIATURA and REG_NATUREZA,
     /// overwriting any value extracted earlier. Other grid IDs leave the table untouched.
     /// </summary>
     private void FillGridComboValues(string GridId, Hashtable newValues, GridTableRow item)
     {
        RadComboBox combo;
        switch(GridId)
        {
            case "Grid1":
              combo = (RadComboBox)item.FindControl("GridColumn3_ComboBox");
              newValues["REG_VIATURA"] = combo.SelectedValue;
              combo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
              newValues["REG_NATUREZA"] = combo.SelectedValue;
              break;
         }
     }

     protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
     {
        RadGrid grid = (RadGrid)source;
       if (e.CommandName == RadGrid.InitInsertCommandName) //"Add new" button clicked
        {
          // Starting an insert closes any row that is in edit mode.
          grid.MasterTableView.ClearEditItems();
        }
        if (e.CommandName == RadGrid.EditCommandName)
        {
          // Starting an edit cancels a pending insert, so an insert form and an edit form are
          // never open together.
          e.Item.OwnerTableView.IsItemInserted = false;
        }
        if (e.CommandName == RadGrid.ExpandCollapseCommandName)
        {
          // Keeps at most one row expanded: every other expanded row in the same table is
          // collapsed.
          foreach (GridItem item in e.Item.OwnerTableView.Items)
          {
            if (item.Expanded && item != e.Item )
            {
              item.Expanded = false;
            }
          }
        }
        if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName)
        {
          // Exports cover every row. Paging is switched off, the export ignores paging, and the
          // result opens in a new window.
          grid.AllowPaging = false;
          grid.ExportSettings.IgnorePaging = true;
          grid.ExportSettings.OpenInNewWindow = true;
        }
        // Any other command raised from a displayed data row, meaning not insert, update or
        // cancel, makes that row the provider's selected item before the command is handled.
        if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) &&  e.CommandName != RadGrid.CancelCommandName && e.CommandName != RadGrid.UpdateCommandName && e.CommandName != RadGrid.InsertCommandName)
        {
          GeneralGridProvider GridProvider = GetGridProvider(grid);
          Hashtable editValues = new Hashtable();
          GridDataItem editableItem = (GridDataItem)e.Item;
          // A numeric CommandArgument selects a different row by index in the same table; a
          // non-numeric argument keeps the clicked row. Example: an argument of "3" selects
          // Items[3].
          if (e.CommandArgument != null && e.CommandArgument.ToString() != "")
          {
            Int32 ItemSelectedIndex = 0;
            if (Int32.TryParse(e.CommandArgument.ToString(), out ItemSelectedIndex))
            editableItem = e.Item.OwnerTableView.Items[ItemSelectedIndex];
          }
          editableItem.ExtractValues(editValues);
          Label theLabel;
          // The lookup columns render labels whose Value attribute holds the key. Those keys are
          // stored under VIA_ID and OCO_CODIGO.
          theLabel = editableItem["GridColumn3"].FindControl("GridColumn3_Label") as Label;
          editValues["VIA_ID"] = theLabel.Attributes["Value"];
          theLabel = editableItem["GridColumn8"].FindControl("GridColumn8_Label") as Label;
          editValues["OCO_CODIGO"] = theLabel.Attributes["Value"];
          // Each data key is stored under its field alias when the provider knows one, and under
          // the raw key name otherwise.
          foreach (string key in editableItem.OwnerTableView.DataKeyNames)
          {
            if (GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "")
              editValues[GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key)] = editableItem.GetDataKeyValue(key);
            else editValues[key] = editableItem.GetDataKeyValue(key);
          }
          // The command below reads ID_REG_OCOR from the provider's item after this selection.
          GridProvider.SelectItem(this, grid.ID, editValues);
          switch (e.CommandName)
          {
            // GridColumn15 opens Registros_Em_Editar_Encerrar.aspx in the WindowHome target,
            // non-modal and centred. The record id is passed as Param_id after Convert.ToInt32.
            case "GridColumn15":
              try
              {
                 try
                 {
                    String[] NavigationAddress = new string[] { "Registros_Em_Editar_Encerrar.aspx?Param_id=" + Convert.ToInt32(GridProvider.DataProvider.Item["ID_REG_OCOR"].GetValue()).ToString() + "" };
                    foreach(String navAddress in NavigationAddress)
                    {
                       // On a first load the navigation is registered as a startup script. On
                       // postbacks it is queued on the Ajax panel response instead.
                       if (!IsPostBack)
                       {
                          Page.ClientScript.RegisterStartupScript(this.GetType(), "OnLinkClick_WindowHome", "<script>NavigateTargetByReference('" + navAddress + "','WindowHome', { Modal: false, Center: true });</script>");
                       }
                       else
                       {
                         AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + navAddress + "','WindowHome', { Modal: false, Center: true });");
                       }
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
              break;
          }
        }
     }

     public override void RefreshOnNavigation()
     {
       // Moving to another record leaves both edit mode and insert mode.
       Grid1.MasterTableView.ClearEditItems();
       Grid1.MasterTableView.IsItemInserted = false;
     }

     protected void Grid_Init(object sender, EventArgs e)
     {
        // Removes Between and NotBetween from the filter menu. The index advances only when
        // nothing is removed, because RemoveAt shifts the next item into position i. Example: with
        // items A, Between, NotBetween, B, the index stays at 1 twice and then reaches B.
        RadGrid grid = (RadGrid)sender;
        GridFilterMenu menu = grid.FilterMenu;
        int i = 0;
        while (i < menu.Items.Count)
        {
            if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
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
        Int32 VirtualItemCount = 0;
        RadGrid grid = (RadGrid)source;
        // Builds the ORDER BY text from the sort expressions, quoting each column name. With no
        // sort expression, OrderBy is left as it was.
        if (grid.MasterTableView.SortExpressions.Count > 0)
        {
           String strOrderExpression = "";
           foreach (GridSortExpression sortExpression in grid.MasterTableView.SortExpressions)
           {
              strOrderExpression = strOrderExpression + GetGridProvider(grid).DataProvider.Dao.PoeColAspas(sortExpression.FieldName) + " " + sortExpression.SortOrderAsString() + ", ";
           }
           // Removing the last two characters drops the trailing ", ". Example: "REG_DATA DESC,
           // REG_STATUS ASC, " becomes "REG_DATA DESC, REG_STATUS ASC", with the column names
           // quoted.
           GetGridProvider(grid).DataProvider.OrderBy = strOrderExpression.Remove(strOrderExpression.Length-2);
        }
        // Only the current page is fetched. The provider returns the total row count through the
        // out parameter, and assigning it to VirtualItemCount lets the pager show every page.
        grid.DataSource = GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out VirtualItemCount);
        grid.VirtualItemCount = VirtualItemCount;
     }

     protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
     {
        GridEditableItem editableItem = ((GridEditableItem)e.Item);
        RadGrid Grid = (RadGrid)source;
        // Item1 holds the extracted and key values and receives the combo values. Item2 holds the
        // copy keyed by field alias.
        Tuple<Hashtable, Hashtable> t = FillGridValues(editableItem, Grid);
        FillGridComboValues(Grid.ID, t.Item1, e.Item);
        GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, t.Item1), t.Item2);
        // Any non-null provider error cancels the update, so the row stays in edit mode and the
        // errors join PageErrors. On success the grid reloads and the page re-shows the current
        // record.
        if (GetGridProvider(Grid).PageErrors != null)
        {
          e.Canceled = true;
          PageErrors.Add(GetGridProvider(Grid).PageErrors);
        }
        else
        {
           Grid.DataSource = null;
           Grid.Rebind();
           PageShow(FormPositioningEnum.Current, true, false, false);
        }
     }

     protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
     {
        GridEditableItem editableItem = ((GridEditableItem)e.Item);
        RadGrid Grid = (RadGrid)source;
        Hashtable newValues = new Hashtable();
        // Values come straight from the insert row, then the combo selections are added before
        // DefineGridInsertValues prepares them for the provider.
        e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
        FillGridComboValues(Grid.ID, newValues, e.Item);
        GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));
        // Errors cancel the insert and keep the form open. On success the page re-shows the
        // current record.
        if (GetGridProvider(Grid).PageErrors != null)
        {
          e.Canceled = true;
          PageErrors.Add(GetGridProvider(Grid).PageErrors);
        }
        else PageShow(FormPositioningEnum.Current, true, false, false);
     }

     protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
     {
        RadGrid Grid = (RadGrid)source;
        // Deletes only the clicked row; errors cancel the command in the same way as update and
        // insert.
        DeleteGrid(Grid, false, ((GridEditableItem)e.Item));
        if (GetGridProvider(Grid).PageErrors != null)
        {
          e.Canceled = true;
          PageErrors.Add(GetGridProvider(Grid).PageErrors);
        }
        else PageShow(FormPositioningEnum.Current, true, false, false);
     }

     public override void DeleteChildItens()
     {
        base.DeleteChildItens();
     }
     /// <summary>
     /// In single-item mode this deletes the row at SingleItem's index, rebinds and returns after
     /// one pass. In all-items mode it starts from page 0 and repeats the delete and rebind while
     /// rows remain and PageErrors is empty.
     /// </summary>
     public void DeleteGrid(RadGrid Grid, Boolean DeleteAllItems, GridEditableItem SingleItem)
     {
        Int32 editItemIndex = 0;
        if (!DeleteAllItems)
           editItemIndex = SingleItem.ItemIndex;
        else
        {
           Grid.DataSource = null;
           Grid.CurrentPageIndex = 0;
           Grid.Rebind();
        }
        // The loop ends as soon as any error has been added, which stops a failing bulk delete
        // from retrying forever.
        while (Grid.Items.Count != 0 && PageErrors.Count == 0)
        {
        for (int i = editItemIndex; Grid.MasterTableView.Items.Count > i; i++)
        {
           Tuple<Hashtable, Hashtable> t = FillGridValues(Grid.MasterTableView.Items[i], Grid);
           GetGridProvider(Grid).DeleteItem(this, Grid.ID, t.Item1, t.Item2);
           if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
           if (!DeleteAllItems) break;
        }
        Grid.DataSource = null;
        if (DeleteAllItems) Grid.CurrentPageIndex = 0;
        // When the only row on a page past the first is deleted, this steps back a page so the
        // rebind does not land on an empty page. Example: deleting the single row on page index 2
        // moves the grid to index 1.
        if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex = Grid.CurrentPageIndex - 1;
        Grid.Rebind();
        if (!DeleteAllItems) return;
        }
     }

     /// <summary>
     /// Returns two tables. The first holds the extracted values, with any data keys that are
     /// missing added under their raw names. The second holds the same values, with the data keys
     /// stored under the provider field key whose Name matches, replacing an existing entry if
     /// there is one.
     /// </summary>
     private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
     {
       Hashtable editValues = new Hashtable();
       editableItem.OwnerTableView.ExtractValuesFromItem(editValues, editableItem);
       // The clone is taken before the raw keys are added, so the alias table never receives the
       // raw key names.
       Hashtable aliasEditValues = editValues.Clone() as Hashtable;
       foreach (string key in Grid.MasterTableView.DataKeyNames)
       {
          var selectExpression = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
          if (!editValues.ContainsKey(key))  editValues.Add(key, editableItem.GetDataKeyValue(key));
          if (!aliasEditValues.ContainsKey(selectExpression))
          {
            aliasEditValues.Add(selectExpression, editableItem.GetDataKeyValue(key));
          }
          else
          {
            aliasEditValues[selectExpression] = editableItem.GetDataKeyValue(key);
          }
       }
       return new Tuple<Hashtable, Hashtable>(editValues,aliasEditValues);
      }

     public override GeneralGridProvider GetGridProvider(RadGrid Grid)
     {
        // Only Grid1 maps to a provider; any other ID returns null.
        switch(Grid.ID)
        {
          case "Grid1":
            return PageProvider.Registros_de_Ocorrencias_Listagem_Grid1Provider;
        }
        return null;
     }

     protected void ___Grid1_GridColumn3_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
     {
        // Reads AllowFilter from the client context and defaults to false when it is absent.
        KeyValuePair <string, object> param = ((IDictionary<string, object>)e.Context).Where(c => c.Key == "AllowFilter").FirstOrDefault();
        Boolean allowFilter = false;
          if (param.Value != null) allowFilter = Convert.ToBoolean(param.Value);
        param = ((IDictionary<string, object>)e.Context).Where(c => c.Key == "IsRefresh").FirstOrDefault();
        Boolean isRefresh = false;
          if (param.Value != null) isRefresh= Convert.ToBoolean(param.Value);
        Int32 ItemsCount = Convert.ToInt32(((IDictionary<string, object>)e.Context)["ItemsCount"]);
        RadComboBoxItem item = new RadComboBoxItem("Todos");
        item.Font.Bold = true;
        if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);
        // The provider fills the combo from the requested offset and the typed text, and its
        // return value tells the client whether more items remain.
        e.EndOfItems = PageProvider.FillGrid1_GridColumn3_ComboBox((RadComboBox)sender, e.NumberOfItems, e.Text, allowFilter);
      }
     /// <summary>
     /// Same flow as the GridColumn3 handler above, filling the GridColumn8 combo through its own
     /// provider method.
     /// </summary>
     protected void ___Grid1_GridColumn8_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
     {
        KeyValuePair <string, object> param = ((IDictionary<string, object>)e.Context).Where(c => c.Key == "AllowFilter").FirstOrDefault();
        Boolean allowFilter = false;
          if (param.Value != null) allowFilter = Convert.ToBoolean(param.Value);
        param = ((IDictionary<string, object>)e.Context).Where(c => c.Key == "IsRefresh").FirstOrDefault();
        Boolean isRefresh = false;
          if (param.Value != null) isRefresh= Convert.ToBoolean(param.Value);
        Int32 ItemsCount = Convert.ToInt32(((IDictionary<string, object>)e.Context)["ItemsCount"]);
        RadComboBoxItem item = new RadComboBoxItem("Todos");
        item.Font.Bold = true;
        if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);
        e.EndOfItems = PageProvider.FillGrid1_GridColumn8_ComboBox((RadComboBox)sender, e.NumberOfItems, e.Text, allowFilter);
      }
     }
 } // END NAMESPACE
