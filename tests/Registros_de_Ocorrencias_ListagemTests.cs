/*
 * Tests the record listing whose insert and edit forms choose the vehicle and the nature through
 * combo boxes filled on demand. The tests read the combos' options from the HTML and post their
 * values and typed texts by field name.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Registros_de_Ocorrencias_ListagemTests
    {
        private readonly long vehicle;

        public Registros_de_Ocorrencias_ListagemTests()
        {
            Site.Sql("gcm", "DELETE FROM tb_viaturas; INSERT INTO tb_viaturas (VIA_VIATURA) SELECT CONCAT('VTR ', seq) FROM seq_1_to_12; " +
                "DELETE FROM tb_ocorrencias; INSERT INTO tb_ocorrencias VALUES ('FURTO'), ('ROUBO'), ('VANDALISMO'); DELETE FROM tb_registro_ocorrencias;");
            // Vehicle IDs are generated, so the smallest is read back and each record's vehicle is
            // written as an offset from it: record n gets vehicle + n % 5.
            vehicle = (long)Site.Sql("gcm", "SELECT MIN(VIA_ID) FROM tb_viaturas");
            // Odd records are ROUBO and even ones FURTO, all with solicitante JOSE and status 0.
            Site.Sql("gcm", "INSERT INTO tb_registro_ocorrencias (ID_REG_OCOR, REG_NUM_TALAO, REG_VIATURA, REG_ATENDENTE, REG_PRIORIDADE, REG_SOLICITANTE, " +
                "REG_NATUREZA, REG_DATA, REG_STATUS) SELECT seq, 500 + seq, " + vehicle + " + seq % 5, CONCAT('ATENDENTE ', seq), 1, 'JOSE', " +
                "IF(seq % 2 = 0, 'FURTO', 'ROUBO'), '2026-04-01 10:00:00' + INTERVAL seq HOUR, 0 FROM seq_1_to_12");
        }

        private static WebForm Open()
        {
            return new WebForm(Site.Url("Registros_de_Ocorrencias_Listagem.aspx"));
        }

        private static string[] Options(WebForm page, string combo)
        {
            // Without Singleline the match cannot cross a line break, and the combo writes its
            // select on one line. A missing select yields an empty array.
            Match select = Regex.Match(page.Html, "<select name=\"" + Regex.Escape(combo) + "\"[^>]*>(.*?)</select>");
            return Regex.Matches(select.Groups[1].Value, "<option value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void InsertsEditsAndDeletesRecordsWithTheCombosValues()
        {
            WebForm page = Open();
            Assert.Equal(10, page.GridRows("Grid1").Count);
            // The combos post the vehicle's VIA_ID and the nature's text under the _ComboBox
            // names, and REG_VIATURA stores that ID.
            page.PostBack("Grid1$Command$InitInsertButton").PostBack("", "", "Grid1$Insert$PerformInsertButton", "Inserir",
                "Grid1$Insert$GridColumn2", "777", "Grid1$Insert$GridColumn3_ComboBox", (vehicle + 7).ToString(),
                "Grid1$Insert$GridColumn8_ComboBox", "VANDALISMO", "Grid1$Insert$GridColumn4", "MARIA", "Grid1$Insert$GridColumn5", "2",
                "Grid1$Insert$GridColumn6", "ANA", "Grid1$Insert$GridColumn12$dateInput", "02/04/2026 08:00:00", "Grid1$Insert$GridColumn14", "0");
            Assert.Equal("", page.Error);
            Assert.Equal((vehicle + 7) + " VANDALISMO MARIA", Site.Sql("gcm", "SELECT CONCAT_WS(' ', REG_VIATURA, REG_NATUREZA, REG_ATENDENTE) FROM tb_registro_ocorrencias WHERE REG_NUM_TALAO = 777"));

            page = Open().PostBack("Grid1$Item0$EditButton");
            // In edit, each combo lists only the items that match its current text: record 1 has
            // vehicle + 1 and ROUBO.
            Assert.Equal(new[] { (vehicle + 1).ToString() }, Options(page, "Grid1$Item0$GridColumn3_ComboBox"));
            Assert.Equal(new[] { "ROUBO" }, Options(page, "Grid1$Item0$GridColumn8_ComboBox"));
            // Values outside the listed options are still stored.
            page.PostBack("", "", "Grid1$Item0$UpdateButton", "Atualizar", "Grid1$Item0$GridColumn3_ComboBox", (vehicle + 2).ToString(),
                "Grid1$Item0$GridColumn8_ComboBox", "FURTO", "Grid1$Item0$GridColumn6", "PEDRO");
            Assert.Equal((vehicle + 2) + " FURTO PEDRO", Site.Sql("gcm", "SELECT CONCAT_WS(' ', REG_VIATURA, REG_NATUREZA, REG_SOLICITANTE) FROM tb_registro_ocorrencias WHERE ID_REG_OCOR = 1"));

            // Item1 is record 2, and its open column writes the script that opens that record's
            // edit page.
            page.PostBack("Grid1$Item1$GridColumn15");
            Assert.Contains("NavigateTargetByReference('Registros_Em_Editar_Encerrar.aspx?Param_id=2','WindowHome'", page.Html);
            page.PostBack("Grid1$Item1$DeleteColumn");
            Assert.Equal(0L, Site.Sql("gcm", "SELECT COUNT(*) FROM tb_registro_ocorrencias WHERE ID_REG_OCOR = 2"));
        }

        [Fact]
        public void TypingInAComboNarrowsItsItems()
        {
            WebForm page = Open().PostBack("Grid1$Command$InitInsertButton");
            Assert.Equal(12, Options(page, "Grid1$Insert$GridColumn3_ComboBox").Length);
            Assert.Equal(new[] { "FURTO", "ROUBO", "VANDALISMO" }, Options(page, "Grid1$Insert$GridColumn8_ComboBox"));
            // A combo's typed text posts under its name plus $Text. Posting back with the combo as
            // target narrows the nature to FURTO for rt, and the vehicle combo, whose text is
            // posted in the same request, narrows too.
            page.PostBack("Grid1$Insert$GridColumn8_ComboBox", "", "Grid1$Insert$GridColumn8_ComboBox$Text", "rt",
                "Grid1$Insert$GridColumn3_ComboBox$Text", (vehicle + 10).ToString());
            Assert.Equal(new[] { "FURTO" }, Options(page, "Grid1$Insert$GridColumn8_ComboBox"));
            Assert.Equal(new[] { (vehicle + 10).ToString() }, Options(page, "Grid1$Insert$GridColumn3_ComboBox"));
        }

        [Fact]
        public void ARecordWithoutItsRequiredFieldsIsRefused()
        {
            // Text that is only a space counts as empty. Each empty required field adds its own
            // message, and the valid SOLICITANTE change is not stored either.
            WebForm page = Open().PostBack("Grid1$Item0$EditButton").PostBack("", "", "Grid1$Item0$UpdateButton", "Atualizar",
                "Grid1$Item0$GridColumn4", " ", "Grid1$Item0$GridColumn2", "", "Grid1$Item0$GridColumn6", "OUTRO");
            Assert.Contains("ATENDENTE não pode ser vazio!", page.Error);
            Assert.Contains("NUM_TALAO não pode ser vazio!", page.Error);
            Assert.DoesNotContain("SOLICITANTE", page.Error);
            Assert.Equal("ATENDENTE 1 JOSE", Site.Sql("gcm", "SELECT CONCAT_WS(' ', REG_ATENDENTE, REG_SOLICITANTE) FROM tb_registro_ocorrencias WHERE ID_REG_OCOR = 1"));
        }
    }
}
