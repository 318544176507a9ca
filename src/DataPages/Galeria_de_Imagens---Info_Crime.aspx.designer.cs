namespace zentatro.DataPages
{
    public partial class Galeria_de_Imagens___Info_Crime
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected Telerik.Web.UI.RadLabel Label5;
        protected Telerik.Web.UI.RadTextBox RadTextBox1;
        protected Telerik.Web.UI.RadLabel Label6;
        protected Telerik.Web.UI.RadTextBox RadTextBox2;
        protected Telerik.Web.UI.RadLabel Label7;
        protected COMPONENTS.CommonControls.GMultiMedia GMultiMedia1;
        protected Telerik.Web.UI.RadLabel Label8;
        protected Telerik.Web.UI.RadLabel Label9;
        protected Telerik.Web.UI.RadLabel Label10;
        protected Telerik.Web.UI.RadLabel Label11;
        protected Telerik.Web.UI.RadLabel Label12;
        protected Telerik.Web.UI.RadLabel Label13;
        protected System.Web.UI.WebControls.Label labError;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
