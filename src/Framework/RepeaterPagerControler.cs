using System;
using System.Globalization;
using System.Web.UI.WebControls;
using zentatro.DataProviders;

namespace zentatro
{
    /// <summary>
    /// The pager of a repeater: buttons __{Pager}__Button1 to 9 are first (F), previous (P), PageButtons numbered
    /// pages (their index), next (N) and last (L).
    /// </summary>
    public static class RepeaterPagerControler
    {
        /// <summary>
        /// The rows of page PageNumber (from 0; -1 or a page past the end is the last page), with the pager's
        /// buttons set for it.
        /// </summary>
        public static object ControlPagesButtons(Panel Pager, int PageButtons, int PageSize, ref int PageNumber,
            bool ShowFirstLast, bool ShowPreviousNext, GeneralDataProvider Provider)
        {
            int rowCount = Provider.SelectCount();
            int pageCount = Math.Max(1, (rowCount + PageSize - 1) / PageSize);
            if (PageNumber < 0 || PageNumber >= pageCount) PageNumber = pageCount - 1;
            int page = PageNumber;
            int firstButton = Math.Max(0, Math.Min(page - PageButtons / 2, pageCount - PageButtons));

            Func<int, Button> button = index => (Button)Pager.FindControl("__" + Pager.ID + "__Button" + index);
            SetButton(button(1), "F", ShowFirstLast, page > 0);
            SetButton(button(2), "P", ShowPreviousNext, page > 0);
            for (int i = 0; i < PageButtons; i++)
            {
                Button numbered = button(i + 3);
                SetButton(numbered, (firstButton + i).ToString(CultureInfo.InvariantCulture), firstButton + i < pageCount, firstButton + i != page);
                numbered.Text = (firstButton + i + 1).ToString(CultureInfo.InvariantCulture);
            }
            SetButton(button(PageButtons + 3), "N", ShowPreviousNext, page < pageCount - 1);
            SetButton(button(PageButtons + 4), "L", ShowFirstLast, page < pageCount - 1);
            Pager.Visible = pageCount > 1;

            return Provider.SelectRecords(page * PageSize, PageSize, null);
        }

        private static void SetButton(Button Button, string CommandArgument, bool Visible, bool Enabled)
        {
            Button.CommandArgument = CommandArgument;
            Button.Visible = Visible;
            Button.Enabled = Enabled;
        }
    }
}
