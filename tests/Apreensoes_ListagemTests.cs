/*
 * Drives the seizure listing grid as a browser would. Each test reseeds tb_apreensoes, opens the
 * page and chains postbacks on one WebForm, so each call acts on the page the previous one left.
 * Results are read from grid cells, where column 1 is the record ID, and checked against the
 * database.
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Apreensoes_ListagemTests
    {
        public Apreensoes_ListagemTests()
        {
            // Seeds IDs 1 to 15. BOL_ID is seq % 4 + 1, every third object is a FACA and the rest
            // are CELULAR, and the date is seq days after 2026-02-01, so ID 1 shows 02/02/2026.
            Site.Sql("torridor", "DELETE FROM tb_apreensoes; INSERT INTO tb_apreensoes (ID_APREENSOES, BOL_ID, APREE_OBJETO, APREE_QTDE, " +
                "APRRE_NUM_AUTO, APREE_PROPRIETARIO, APREE_DATA, APREE_MARCA) SELECT seq, seq % 4 + 1, IF(seq % 3 = 0, CONCAT('FACA ', seq), " +
                "CONCAT('CELULAR ', seq)), seq, '12345/6', CONCAT('DONO ', seq), '2026-02-01' + INTERVAL seq DAY, 'MARCA' FROM seq_1_to_15");
        }

        private static WebForm Open()
        {
            return new WebForm(Site.Url("Apreensoes_Listagem.aspx"));
        }

        [Fact]
        public void ListsInsertsEditsAndDeletesSeizures()
        {
            WebForm page = Open();
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), page.GridRows("Grid1").Select(row => row[1]));
            Assert.Equal(new[] { "Editar", "1", "2", "CELULAR 1", "1", "12345/6", "", "DONO 1", "02/02/2026", "Abrir", "Excluir" }, page.GridRows("Grid1")[0]);
            // Ten rows make a page, so Page1, the second page, holds the remaining 5.
            Assert.Equal(5, page.PostBack("Grid1$Pager$Page1").GridRows("Grid1").Count);
            // Sorting by object keeps the second page. As text, FACA 12, 15, 3, 6 and 9 sort last,
            // so that page ends with FACA 9.
            Assert.Equal("FACA 9", page.PostBack("Grid1$Header$GridColumn3_Sort").GridRows("Grid1").Last()[3]);

            // An empty target plus the insert button's name and value posts that button's click.
            // The date is typed dd/MM/yyyy into the picker's dateInput field and stored as
            // 2026-03-10.
            page.PostBack("Grid1$Command$InitInsertButton").PostBack("", "", "Grid1$Insert$PerformInsertButton", "Inserir",
                "Grid1$Insert$GridColumn2", "7", "Grid1$Insert$GridColumn3", "RADIO", "Grid1$Insert$GridColumn4", "2",
                "Grid1$Insert$GridColumn8$dateInput", "10/03/2026");
            Assert.Equal("", page.Error);
            Assert.Equal("7 RADIO 2 2026-03-10", Site.Sql("torridor", "SELECT CONCAT_WS(' ', BOL_ID, APREE_OBJETO, APREE_QTDE, DATE(APREE_DATA)) FROM tb_apreensoes WHERE ID_APREENSOES > 15"));

            page = Open().PostBack("Grid1$Item1$EditButton").PostBack("", "", "Grid1$Item1$UpdateButton", "Atualizar", "Grid1$Item1$GridColumn3", "CELULAR NOVO");
            Assert.Equal("CELULAR NOVO", page.GridRows("Grid1")[1][3]);
            // MARCA is not posted, so this checks that the update keeps columns it was not given.
            Assert.Equal("CELULAR NOVO MARCA", Site.Sql("torridor", "SELECT CONCAT_WS(' ', APREE_OBJETO, APREE_MARCA) FROM tb_apreensoes WHERE ID_APREENSOES = 2"));

            page.PostBack("Grid1$Item2$DeleteColumn");
            Assert.Equal(0L, Site.Sql("torridor", "SELECT COUNT(*) FROM tb_apreensoes WHERE ID_APREENSOES = 3"));
            // Item2 was ID 3, so after the delete that position shows ID 4.
            Assert.Equal("4", page.GridRows("Grid1")[2][1]);

            page.PostBack("Grid1$Item0$GridColumn10");
            // The open column answers with a redirect, which this client does not follow, carrying
            // the first row's ID in ParamApreen.
            Assert.EndsWith("Apreensoes.aspx?ParIdAp=&ParamApreen=1&ParamAutuacao=", page.Response.Headers.Location.ToString());
        }

        private static string[] Filtered(string column, string function, string value)
        {
            WebForm page = Open().PostBack("Grid1$Filter$" + column + "_FilterFunction", "",
                "Grid1$Filter$" + column + "_FilterValue", value, "Grid1$Filter$" + column + "_FilterFunction", function);
            Assert.DoesNotContain("Exception", page.Html);
            return page.GridRows("Grid1").Select(row => row[1]).ToArray();
        }

        [Fact]
        public void ColumnFiltersBecomeSqlOfTheColumnsType()
        {
            // Text filters ignore case, so faca finds the FACA rows. Number columns compare as
            // numbers: GreaterThan 12 gives 13 to 15, where text order would also let 2 to 9
            // through.
            Assert.Equal(new[] { "3", "6", "9", "12", "15" }, Filtered("GridColumn3", "Contains", "faca"));
            Assert.Equal(new[] { "1", "10", "11", "13", "14" }, Filtered("GridColumn3", "StartsWith", "CELULAR 1").Take(5));
            Assert.Equal(new[] { "4", "8", "12" }, Filtered("GridColumn2", "EqualTo", "1"));
            Assert.Equal(new[] { "13", "14", "15" }, Filtered("GridColumn4", "GreaterThan", "12"));
            Assert.Equal(new[] { "3" }, Filtered("GridColumn8", "EqualTo", "04/02/2026"));
            // No row has a value in column 6, so IsNull matches all 15 and the first page holds
            // 10.
            Assert.Equal(10, Filtered("GridColumn6", "IsNull", "").Length);
            // A quote in the value, or a non-number for a number column, gives no rows and no
            // exception.
            Assert.Empty(Filtered("GridColumn3", "EqualTo", "O'Brien"));
            Assert.Empty(Filtered("GridColumn2", "EqualTo", "um"));
        }

        [Fact]
        public void AnUpdateRefusedByValidationKeepsTheRowInEditAndStoresNothing()
        {
            WebForm page = Open().PostBack("Grid1$Item1$EditButton")
                .PostBack("", "", "Grid1$Item1$UpdateButton", "Atualizar", "Grid1$Item1$GridColumn4", "dez", "Grid1$Item1$GridColumn3", "OUTRO");
            // The row stays in edit, and OUTRO, posted along with the refused quantity, is not
            // stored either.
            Assert.Contains("APREE_QTDE", page.Error);
            Assert.Contains("name=\"Grid1$Item1$UpdateButton\"", page.Html);
            Assert.Equal("CELULAR 2 2", Site.Sql("torridor", "SELECT CONCAT_WS(' ', APREE_OBJETO, APREE_QTDE) FROM tb_apreensoes WHERE ID_APREENSOES = 2"));
        }
    }
}
