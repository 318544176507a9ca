namespace ASP
{
    /// <summary>The site's application class, which the pages name ASP.global_asax.</summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
