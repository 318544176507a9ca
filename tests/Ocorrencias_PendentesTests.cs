/*
 * Checks the page listing pending records in Grid1 and pending bulletins in Grid2. The tests page,
 * filter, open and edit rows in each grid through postbacks on one WebForm, then check the IDs
 * shown and the stored values.
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Ocorrencias_PendentesTests
    {
        public Ocorrencias_PendentesTests()
        {
            // Pending means status 0. Records with seq divisible by 4 and bulletins with odd seq
            // are closed, which leaves records 1–3, 5–7, 9–11 and 13–15 and bulletins 2, 4 and 6.
            Site.Sql("gcm", "DELETE FROM tb_registro_ocorrencias; INSERT INTO tb_registro_ocorrencias (ID_REG_OCOR, REG_NUM_TALAO, REG_VIATURA, " +
                "REG_NATUREZA, REG_DATA, REG_STATUS) SELECT seq, 500 + seq, 1, IF(seq % 3 = 0, 'FURTO DE CARRO', 'ROUBO'), " +
                "'2026-04-01 10:00:00' + INTERVAL seq HOUR, IF(seq % 4 = 0, 1, 0) FROM seq_1_to_16; " +
                "DELETE FROM tb_bol_ocorrencia; INSERT INTO tb_bol_ocorrencia (BOL_OCOR_ID, BOL_NUMERO, BOL_NUM_TALAO, BOL_DATA, BOL_STATUS) " +
                "SELECT seq, CONCAT('B', seq), 100 + seq, '2026-05-01' + INTERVAL seq DAY, seq % 2 FROM seq_1_to_6");
        }

        private static string[] Ids(WebForm page, string grid)
        {
            return page.GridRows(grid).Select(row => row[1]).ToArray();
        }

        [Fact]
        public void ListsThePendingRecordsAndBulletinsFiltersThemAndOpensTheChosenOne()
        {
            WebForm page = new WebForm(Site.Url("Ocorrencias_Pendentes.aspx"));
            Assert.Equal(new[] { "1", "2", "3", "5", "6", "7", "9", "10", "11", "13" }, Ids(page, "Grid1"));
            Assert.Equal(new[] { "2", "4", "6" }, Ids(page, "Grid2"));
            // Twelve pending records fill the first page with 10, leaving 14 and 15 on the second.
            Assert.Equal(new[] { "14", "15" }, Ids(page.PostBack("Grid1$Pager$Page1"), "Grid1"));

            // Item1 on the second page is record 15, and its ID goes in the opened URL.
            page.PostBack("Grid1$Item1$GridColumn107");
            Assert.Contains("NavigateTargetByReference('Registros_Em_Editar_Encerrar.aspx?Param_id=15','WindowHome'", page.Html);
            page.PostBack("Grid2$Item2$GridColumn90");
            Assert.Contains("NavigateTargetByReference('Boletins_Em_Editar_Encerrar.aspx?Param_id=6','WindowHome'", page.Html);

            // The filter ignores case and keeps only pending FURTO DE CARRO rows, 3, 6, 9 and 15,
            // shown from the first page.
            page.PostBack("Grid1$Filter$GridColumn95_FilterFunction", "", "Grid1$Filter$GridColumn95_FilterValue", "carro", "Grid1$Filter$GridColumn95_FilterFunction", "Contains");
            Assert.Equal(new[] { "3", "6", "9", "15" }, Ids(page, "Grid1"));
            page.PostBack("Grid2$Filter$GridColumn87_FilterFunction", "", "Grid2$Filter$GridColumn87_FilterValue", "104", "Grid2$Filter$GridColumn87_FilterFunction", "EqualTo");
            Assert.Equal(new[] { "4" }, Ids(page, "Grid2"));
            // Posting only a new value keeps the chosen EqualTo function. Talão 103 is bulletin 3,
            // which is closed, so nothing shows.
            page.PostBack("Grid2$Filter$GridColumn87_FilterValue", "", "Grid2$Filter$GridColumn87_FilterValue", "103");
            Assert.Empty(Ids(page, "Grid2"));
            Assert.Equal("", page.Error);

            // With the filter on, Item1 is record 6, and the update reaches that record.
            page.PostBack("Grid1$Item1$EditButton").PostBack("", "", "Grid1$Item1$UpdateButton", "Atualizar", "Grid1$Item1$GridColumn95", "FURTO DE CARRO E MOTO");
            Assert.Equal("FURTO DE CARRO E MOTO", Site.Sql("gcm", "SELECT REG_NATUREZA FROM tb_registro_ocorrencias WHERE ID_REG_OCOR = 6"));
        }

        [Fact]
        public void ARowCommandSelectsItsOwnRecordAndTheGridKeepsItsRows()
        {
            WebForm page = new WebForm(Site.Url("Ocorrencias_Pendentes.aspx")).PostBack("Grid1$Pager$Page1").PostBack("Grid1$Item1$EditButton");
            Assert.Equal(2, page.GridRows("Grid1").Count);
            // The edited row on the second page is record 15, whose editor holds REG_NUM_TALAO 515
            // (500 + 15).
            Assert.Contains("value=\"515\" name=\"Grid1$Item1$GridColumn92\"", page.Html);
            page.PostBack("Grid2$Item0$EditButton");
            Assert.Equal(3, page.GridRows("Grid2").Count);
            Assert.Contains("value=\"B2\" name=\"Grid2$Item0$GridColumn85\"", page.Html);
        }
    }
}
