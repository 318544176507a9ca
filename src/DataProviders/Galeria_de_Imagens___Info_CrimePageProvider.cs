namespace zentatro.DataProviders
{
    /// <summary>The photos of a crime report: a record form over the page's table (MainProvider).</summary>
    public class Galeria_de_Imagens___Info_CrimePageProvider : GeneralPageProvider
    {
        public Galeria_de_Imagens___Info_CrimePageProvider(IGeneralDataProvider Page) : base(Page)
        {
        }
    }
}
