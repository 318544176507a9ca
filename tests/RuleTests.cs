/*
 * Checks two helpers the pages rely on, called directly: Mask.ApplyMask on sample texts, and
 * RepeaterPagerControler.ControlPagesButtons on a panel of nine buttons backed by vehicle rows in
 * the database.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;
using zentatro.DataProviders;

namespace zentatro.Tests
{
    /// <summary>The rules the pages rest on: masks, the repeaters' pager.</summary>
    [Collection("Site")]
    public class RuleTests
    {
        public RuleTests()
        {
            // The pt-BR culture reads and writes dates day first, as dd/MM/yyyy.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        [Fact]
        public void ApplyMaskWritesDigitsIntoTheMasks()
        {
            // Each 9 takes the next character and literals are copied. When the input runs out,
            // the rest of the mask is dropped, so 119 gives (11) 9.
            Assert.Equal("(11) 98765-4321", Mask.ApplyMask("11987654321", "(99) 99999-9999", "TEXT"));
            Assert.Equal("01001-000", Mask.ApplyMask("01001000", "99999-999", "TEXT"));
            Assert.Equal("12345/6", Mask.ApplyMask("123456", "99999/9", "TEXT"));
            Assert.Equal("(11) 9", Mask.ApplyMask("119", "(99) 99999-9999", "TEXT"));
            // 42 in a ten-digit NUMBER mask stays 42, @! upper-cases, and a date format keeps only
            // the date.
            Assert.Equal("42", Mask.ApplyMask("42", "9999999999", "NUMBER"));
            Assert.Equal("JOÃO DA SILVA", Mask.ApplyMask("João da Silva", "@!", "TEXT"));
            Assert.Equal("01/03/2026", Mask.ApplyMask("01/03/2026 08:30:00", "dd/MM/yyyy", "TEXT"));
        }

        private static Panel Pager()
        {
            Page page = new Page();
            Panel pager = new Panel { ID = "Pager1" };
            page.Controls.Add(pager);
            // Buttons are read back by position, so the IDs must be added in order 1 to 9.
            for (int i = 1; i <= 9; i++) pager.Controls.Add(new Button { ID = "__Pager1__Button" + i });
            return pager;
        }

        [Fact]
        public void PagerGoesToTheLastPageForMinusOneOrAPagePastTheEndAndNumbersTheButtonsAroundThePage()
        {
            Site.Sql("gcm", "DELETE FROM tb_viaturas; INSERT INTO tb_viaturas (VIA_STATUS, VIA_VIATURA) SELECT 0, CONCAT('VTR ', seq) FROM seq_1_to_73");
            GeneralDataProvider provider = new GeneralDataProvider("gcm", "viaturas_disponiveis");
            Panel pager = Pager();
            Func<int, Button> button = i => (Button)pager.Controls[i - 1];

            int page = -1;
            // 73 rows at 10 per page give 8 pages. An index of -1, like 12 below, becomes the
            // last, index 7 with 3 rows, and buttons 3 to 7 number pages 4 to 8 with the current
            // one disabled.
            Assert.Equal(3, ((System.Data.DataTable)RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, provider)).Rows.Count);
            Assert.Equal(7, page);
            Assert.False(button(9).Enabled);
            Assert.True(button(1).Enabled);
            Assert.Equal(new[] { "4", "5", "6", "7", "8" }, new[] { 3, 4, 5, 6, 7 }.Select(i => button(i).Text));
            Assert.False(button(7).Enabled);

            page = 12;
            RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, provider);
            Assert.Equal(7, page);

            page = 1;
            RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, provider);
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, new[] { 3, 4, 5, 6, 7 }.Select(i => button(i).Text));
            // Page index 1 shows as 2 on button 4, whose CommandArgument holds the index.
            Assert.Equal("1", button(4).CommandArgument);
            Assert.False(button(4).Enabled);

            // With no matching rows, the page index becomes 0 and the pager is hidden.
            provider.FiltroAtual = "1 = 2";
            page = 0;
            Assert.Equal(0, ((System.Data.DataTable)RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, provider)).Rows.Count);
            Assert.Equal(0, page);
            Assert.False(button(4).Visible);
            Assert.False(pager.Visible);
        }
    }
}
