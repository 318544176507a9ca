/*
 * Builds the page's providers: the base constructor opens the page's own table and gives it to the
 * page, then a separate grid provider reads tb_apreensoes from the same database.
 */
namespace zentatro.DataProviders
{
    public class Apreensoes_ListagemPageProvider : GeneralPageProvider
    {
        public Apreensoes_ListagemPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Apreensoes_Listagem_Grid1Provider = new GeneralGridProvider(new GeneralDataProvider(Page.DatabaseName, "tb_apreensoes"));
        }

        public GeneralGridProvider Apreensoes_Listagem_Grid1Provider { get; private set; }
    }
}
