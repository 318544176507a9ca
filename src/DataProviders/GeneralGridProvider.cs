using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using COMPONENTS.Data;

namespace zentatro.DataProviders
{
    /// <summary>
    /// The data of a grid. A row's record is selected, inserted, updated and deleted through the page's
    /// LoadItemFromGridControl, which copies GridData (the row's values by column) into the item and validates it.
    /// </summary>
    public class GeneralGridProvider : GeneralListControlProvider
    {
        public GeneralGridProvider(GeneralDataProvider DataProvider) : base(DataProvider)
        {
            GridData = new Hashtable();
        }

        public Hashtable GridData { get; private set; }

        /// <summary>The errors of the last operation; null when it had none.</summary>
        public ErrorList PageErrors { get; private set; }

        public Dictionary<string, object> AliasVariables { get; private set; }

        /// <summary>Raised for the fields that relate a grid's record to the page's record.</summary>
        public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

        public GeneralDataProviderItem GetDataProviderItem()
        {
            return new GeneralDataProviderItem(DataProvider.CreateItemFields());
        }

        public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
        {
            if (SetRelationFields != null) SetRelationFields(Provider, Item);
        }

        public virtual void InitializeAlias(GeneralDataProviderItem Item)
        {
            AliasVariables = Item.Fields.ToDictionary(f => f.Key + "Field", f => f.Value.GetValue());
        }

        /// <summary>The grid's own rules for a record, beyond the field types.</summary>
        public virtual void Validate(GeneralDataProviderItem Item)
        {
        }

        /// <summary>The key columns' values, from values keyed by column (the items' aliases are the column names).</summary>
        private Dictionary<string, object> Keys(Hashtable Values)
        {
            return DataProvider.TableFields.Where(f => f.IsKey).ToDictionary(f => f.Name, f => Values[f.Name]);
        }

        private bool Load(GeneralDataPage Page, string GridId, Hashtable Values, bool EnableValidation)
        {
            GridData = Values;
            DataProvider.Item = Page.LoadItemFromGridControl(EnableValidation, GridId);
            PageErrors = DataProvider.Item.Errors.Count > 0 ? DataProvider.Item.Errors : null;
            return PageErrors == null;
        }

        private void Store(Action Operation)
        {
            try
            {
                Operation();
            }
            catch (Exception e)
            {
                PageErrors = new ErrorList { { "Error", e.Message } };
            }
        }

        /// <summary>Makes a row's record the current Item: read by its keys, with the row's values.</summary>
        public void SelectItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            DataProvider.FindRecord(Keys(Values));
            Load(Page, GridId, Values, false);
        }

        public void InsertItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            DataProvider.Item = null;
            if (Load(Page, GridId, Values, true)) Store(() => DataProvider.InsertItem(DataProvider.Item));
        }

        public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable KeysByAlias)
        {
            Dictionary<string, object> keys = Keys(KeysByAlias);
            DataProvider.FindRecord(keys);
            if (Load(Page, GridId, Values, true)) Store(() => DataProvider.UpdateItem(DataProvider.Item, keys));
        }

        public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable KeysByAlias)
        {
            DataProvider.FindRecord(Keys(KeysByAlias));
            Load(Page, GridId, Values, false);
            Store(() => DataProvider.DeleteItem(DataProvider.Item));
        }
    }
}
