/*
 * Gives the page its own table through the base class, and gives its repeater a provider of its
 * own over viaturas_disponiveis, in the page's database.
 */
namespace zentatro.DataProviders
{
    public class Viaturas_DisponiveisPageProvider : GeneralPageProvider
    {
        public Viaturas_DisponiveisPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Repeater1RepeaterProvider = new GeneralListControlProvider(new GeneralDataProvider(Page.DatabaseName, "viaturas_disponiveis"));
        }

        public GeneralListControlProvider Repeater1RepeaterProvider { get; private set; }
    }
}
