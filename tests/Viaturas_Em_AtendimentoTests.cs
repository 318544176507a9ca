/*
 * Seeds 21 vehicles in which every third one has status 0, and expects only the other 14 on the
 * in-service page. It checks paging, a postback whose argument names a row button, and plate
 * search.
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Viaturas_Em_AtendimentoTests
    {
        [Fact]
        public void ListsOnlyTheVehiclesInServiceByPagesAndFindsThemByPlate()
        {
            Site.Sql("gcm", "DELETE FROM tb_viaturas; INSERT INTO tb_viaturas (VIA_STATUS, VIA_VIATURA, VIA_PLACA) " +
                "SELECT IF(seq % 3 = 0, 0, 1), CONCAT('VTR ', seq), CONCAT('XYZ', LPAD(seq, 4, '0')) FROM seq_1_to_21");
            WebForm page = new WebForm(Site.Url("Viaturas_Em_Atendimento.aspx"));
            const string names = "Repeater1_ctl\\d+_Label(?:9|10)";
            // Gives 1, 2, 4, 5 and so on up to 20, so page one holds ten names and page two holds
            // the last four.
            string[] inService = Enumerable.Range(1, 21).Where(i => i % 3 != 0).Select(i => "VTR " + i).ToArray();
            Assert.Equal(inService.Take(10), page.Texts(names));
            Assert.Equal(inService.Skip(10), page.PostBack("__Pager1__Button8").Texts(names));
            // A postback with an empty target and an argument naming a row button must keep the
            // second page.
            Assert.Equal(inService.Skip(10), page.PostBack("", "SomeLongCommandArgumentText|TargetControl:Repeater1$ctl02$Button3|1").Texts(names));

            Assert.Equal(new[] { "VTR 20" }, page.PostBack("Button1", "", "txtPesquisa", "0020").Texts(names));
            // VTR 21 has status 0, so even its exact plate finds nothing, and the page must show
            // no exception text.
            Assert.Empty(page.PostBack("Button1", "", "txtPesquisa", "0021").Texts(names));
            Assert.DoesNotContain("Exception", page.Html);
        }
    }
}
