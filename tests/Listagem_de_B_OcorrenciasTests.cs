/*
 * Tests the bulletin listing, a repeater of labels with its own pager. The constructor seeds
 * twelve bulletins whose values are the same except for one row each, so a single search term
 * points to a known bulletin.
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Listagem_de_B_OcorrenciasTests
    {
        /// <summary>
        /// Matches one ID label per repeater item, so the count is the number of bulletins listed.
        /// </summary>
        private const string Ids = "Repeater1_ctl\\d+_Label(?:3|4)";

        public Listagem_de_B_OcorrenciasTests()
        {
            Site.Sql("gcm", "DELETE FROM tb_bol_ocorrencia; INSERT INTO tb_bol_ocorrencia (BOL_NUMERO, BOL_NUM_TALAO, BOL_DATA, BOL_VIATURA, " +
                "BOL_ATENDENTE, BOL_PRIORIDADE, BOL_STATUS, BOL_TELEFONE, BOL_BAIRRO, BOL_CEP, BOL_NATUREZA) " +
                "SELECT CONCAT('B', seq), 100 + seq, '2026-03-01 08:30:05' + INTERVAL seq DAY, 7, CONCAT('Maria ', seq), 2, 0, " +
                "IF(seq = 1, '11987654321', '1130000000'), IF(seq = 2, 'Centro', 'Vila Nova'), IF(seq = 3, '01001000', '02002000'), " +
                "IF(seq = 4, 'furto', 'roubo') FROM seq_1_to_12");
        }

        [Fact]
        public void ListsTheBulletinsFormattedByPagesAndOpensTheOneChosen()
        {
            WebForm page = new WebForm(Site.Url("Listagem_de_B_Ocorrencias.aspx"));
            Assert.Equal(10, page.Texts(Ids).Count);
            // The first item's labels show the formatting: the date as dd/MM/yyyy HH:mm:ss one day
            // after the seed base, names in upper case, and the phone and CEP masked.
            Assert.Equal(new[] { page.Texts(Ids)[0], "B1", "101", "02/03/2026 08:30:05", "7", "MARIA 1", "2", "0",
                "(11) 98765-4321", "VILA NOVA", "02002-000", "ROUBO" }, page.Texts("Repeater1_ctl01_Label\\d+"));
            Assert.Equal("01001-000", page.Texts("Repeater1_ctl03_Label33").Single());

            // After __Pager1__Button8 the repeater lists 2 bulletins, the ones left past the first
            // 10.
            Assert.Equal(2, page.PostBack("__Pager1__Button8").Texts(Ids).Count);
            string id = page.Texts("Repeater1_ctl02_Label4").Single();
            page.PostBack("Repeater1$ctl02$Button3");
            Assert.Contains("NavigateTargetByReference('Boletins_Em_Editar_Encerrar.aspx?Param_id=" + id + "','WindowHome'", page.Html);
            // A postback with no event target, whose argument names a row's button, leaves the
            // repeater on that same page.
            Assert.Equal(2, page.PostBack("", "SomeLongCommandArgumentText|TargetControl:Repeater1$ctl02$Button3|1").Texts(Ids).Count);
        }

        [Fact]
        public void SearchFindsTheTextInAttendantPhoneDistrictCepOrNature()
        {
            WebForm page = new WebForm(Site.Url("Listagem_de_B_Ocorrencias.aspx"));
            string[] all = page.Texts(Ids).ToArray();
            // Search ignores case and matches part of a field: ria 1 finds Maria 1 and Maria 10
            // first. Each other term finds only the bulletin whose phone, district, CEP or nature
            // was seeded differently.
            Assert.Equal(new[] { all[0], all[9] }, page.PostBack("Button1", "", "txtPesquisa", "ria 1").Texts(Ids).Take(2));
            Assert.Equal(new[] { all[0] }, page.PostBack("Button1", "", "txtPesquisa", "98765").Texts(Ids));
            Assert.Equal(new[] { all[1] }, page.PostBack("Button1", "", "txtPesquisa", "centr").Texts(Ids));
            Assert.Equal(new[] { all[2] }, page.PostBack("Button1", "", "txtPesquisa", "01001").Texts(Ids));
            Assert.Equal(new[] { all[3] }, page.PostBack("Button1", "", "txtPesquisa", "furt").Texts(Ids));
        }
    }
}
