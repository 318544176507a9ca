/*
 * Gives the page its own table through the base class, and gives its repeater a provider of its
 * own over tb_bol_ocorrencia, in the page's database.
 */
namespace zentatro.DataProviders
{
    public class Listagem_de_B_OcorrenciasPageProvider : GeneralPageProvider
    {
        public Listagem_de_B_OcorrenciasPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Repeater1RepeaterProvider = new GeneralListControlProvider(new GeneralDataProvider(Page.DatabaseName, "tb_bol_ocorrencia"));
        }

        public GeneralListControlProvider Repeater1RepeaterProvider { get; private set; }
    }
}
