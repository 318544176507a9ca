namespace zentatro.DataProviders
{
    /// <summary>The data of a list control of a page (a repeater, a grid, the page's own record).</summary>
    public class GeneralListControlProvider
    {
        public GeneralListControlProvider(GeneralDataProvider DataProvider)
        {
            this.DataProvider = DataProvider;
        }

        public GeneralDataProvider DataProvider { get; private set; }
    }
}
