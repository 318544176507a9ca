/*
 * Gives the page its own table through the base class, and gives its repeater a provider of its
 * own over viaturas_em_atendimento, in the page's database.
 */
namespace zentatro.DataProviders
{
    public class Viaturas_Em_AtendimentoPageProvider : GeneralPageProvider
    {
        public Viaturas_Em_AtendimentoPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Repeater1RepeaterProvider = new GeneralListControlProvider(new GeneralDataProvider(Page.DatabaseName, "viaturas_em_atendimento"));
        }

        public GeneralListControlProvider Repeater1RepeaterProvider { get; private set; }
    }
}
