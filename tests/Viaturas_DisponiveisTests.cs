/*
 * Seeds 25 vehicles and expects the 22 with status 0 on the available-vehicles page, ten per page.
 * It then checks paging, plate search and a row button. Every PostBack is made on the same WebForm
 * object, so each assertion follows from the page left by the call before it.
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Viaturas_DisponiveisTests
    {
        [Fact]
        public void ListsTheAvailableVehiclesByPagesFindsThemByPlateAndOpensTheirTalao()
        {
            // VTR 1 to 22 get status 0 and VTR 23 to 25 get status 1. Plates are zero-padded, so
            // VTR 12 has ABC0012.
            Site.Sql("gcm", "DELETE FROM tb_viaturas; INSERT INTO tb_viaturas (VIA_STATUS, VIA_VIATURA, VIA_PLACA) " +
                "SELECT IF(seq > 22, 1, 0), CONCAT('VTR ', seq), CONCAT('ABC', LPAD(seq, 4, '0')) FROM seq_1_to_25");
            WebForm page = new WebForm(Site.Url("Viaturas_Disponiveis.aspx"));
            // Matches Label9 or Label10 in any repeater row, which hold the vehicle names.
            const string names = "Repeater1_ctl\\d+_Label(?:9|10)";
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "VTR " + i), page.Texts(names));

            // 22 listed vehicles at 10 per page leave only VTR 21 and 22 on the third page.
            Assert.Equal(new[] { "VTR 21", "VTR 22" }, page.PostBack("__Pager1__Button9").Texts(names));
            Assert.Equal("VTR 11", page.PostBack("__Pager1__Button2").Texts(names).First());
            Assert.Equal("VTR 1", page.PostBack("__Pager1__Button1").Texts(names).First());
            Assert.Equal("VTR 11", page.PostBack("__Pager1__Button8").Texts(names).First());
            Assert.Equal("VTR 21", page.PostBack("__Pager1__Button5").Texts(names).First());

            Assert.Equal(new[] { "VTR 12" }, page.PostBack("Button1", "", "txtPesquisa", "0012").Texts(names));
            // A quote in the search text must give an empty list rather than an error.
            Assert.Empty(page.PostBack("Button1", "", "txtPesquisa", "AB'C").Texts(names));
            // An empty search brings back a full first page.
            Assert.Equal(10, page.PostBack("Button1", "", "txtPesquisa", "").Texts(names).Count);

            // The ctl02 row's Label4 text must come back as ParamViatura in the script that its
            // Button3 emits.
            string id = page.Texts("Repeater1_ctl02_Label4").Single();
            page.PostBack("Repeater1$ctl02$Button3");
            Assert.Contains("NavigateTargetByReference('Taloes_Abertura.aspx?ParamViatura=" + id + "','WindowHome'", page.Html);
        }
    }
}
