using System.Collections.Generic;

namespace zentatro.DataProviders
{
    /// <summary>What every page provider holds: the page's own table (MainProvider) and its alias values.</summary>
    public abstract class GeneralPageProvider
    {
        protected GeneralPageProvider(IGeneralDataProvider Page)
        {
            MainProvider = new GeneralListControlProvider(new GeneralDataProvider(Page.DatabaseName, Page.TableName));
            Page.DataProvider = MainProvider.DataProvider;
        }

        public GeneralListControlProvider MainProvider { get; private set; }

        public Dictionary<string, object> AliasVariables { get; set; }

        public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            return new GeneralDataProviderItem(Provider.CreateItemFields());
        }

        /// <summary>The page's own rules for its record; the pages here have none beyond the field types.</summary>
        public virtual void Validate(GeneralDataProviderItem Item)
        {
        }
    }
}
