// Stand-in for Telerik's ASP.NET AJAX controls (Telerik.Web.UI), which can't be had.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>A label.</summary>
    public class RadLabel : Label
    {
    }

    /// <summary>A text box.</summary>
    public class RadTextBox : TextBox
    {
    }

    /// <summary>
    /// A panel whose content Telerik refreshes by AJAX. Here the page posts back whole, and the scripts
    /// the server adds to ResponseScripts run when the answer is shown.
    /// </summary>
    public class RadAjaxPanel : Panel
    {
        private readonly List<string> responseScripts = new List<string>();

        public List<string> ResponseScripts
        {
            get { return responseScripts; }
        }

        public string LoadingPanelID { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (responseScripts.Count == 0) return;
            writer.Write("<script type=\"text/javascript\">\n");
            foreach (string script in responseScripts) writer.Write(script + "\n");
            writer.Write("</script>");
        }
    }

    /// <summary>What Telerik shows while an AJAX request runs; whole postbacks show nothing.</summary>
    public class RadAjaxLoadingPanel : Panel
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
