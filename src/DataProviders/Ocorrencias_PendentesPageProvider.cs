/*
 * Builds the page's providers: its own table, through the base class, and two grids over
 * tb_registro_ocorrencias and tb_bol_ocorrencia in the page's database, each with its StartFilter
 * on a status column.
 */
namespace zentatro.DataProviders
{
    public class Ocorrencias_PendentesPageProvider : GeneralPageProvider
    {
        /// <summary>The grids show the pending records and bulletins (status 0).</summary>
        public Ocorrencias_PendentesPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Ocorrencias_Pendentes_Grid1Provider = new GeneralGridProvider(new GeneralDataProvider(Page.DatabaseName, "tb_registro_ocorrencias"));
            // Each grid has its own GeneralDataProvider, so each keeps its own filter and its own
            // current Item.
            Ocorrencias_Pendentes_Grid1Provider.DataProvider.StartFilter = "`REG_STATUS` = 0";
            Ocorrencias_Pendentes_Grid2Provider = new GeneralGridProvider(new GeneralDataProvider(Page.DatabaseName, "tb_bol_ocorrencia"));
            Ocorrencias_Pendentes_Grid2Provider.DataProvider.StartFilter = "`BOL_STATUS` = 0";
        }

        public GeneralGridProvider Ocorrencias_Pendentes_Grid1Provider { get; private set; }

        public GeneralGridProvider Ocorrencias_Pendentes_Grid2Provider { get; private set; }
    }
}
