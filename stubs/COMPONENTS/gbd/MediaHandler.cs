// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using COMPONENTS.CommonControls;

namespace gbd
{
    public static class MediaHandlerHelper
    {
        /// <summary>
        /// Makes Value the picture that MediaHandler.axd?name=Name serves in this session (none for null). With
        /// SaveAsFile, as in every page here, Value is the name of a file of the media folder; no page keeps
        /// its pictures ciphered (Encrypted).
        /// </summary>
        public static void PrepareMediaHandler(object Value, string Name, bool SaveAsFile, bool Encrypted)
        {
            if (Value == null || Value.ToString() == "") HttpContext.Current.Session.Remove(Name + "FileName");
            else HttpContext.Current.Session[Name + "FileName"] = Value.ToString();
        }
    }

    /// <summary>Serves MediaHandler.axd?name=Name: the picture Session[Name + "FileName"] names, stored or just uploaded.</summary>
    public class MediaHandler : IHttpHandler, IReadOnlySessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string name = context.Session[context.Request.QueryString["name"] + "FileName"] as string;
            string path = name == null ? null : new[] { GMultiMedia.MediaFolder(context), GMultiMedia.KeptFolder(context) }
                .Select(folder => Path.Combine(folder, Path.GetFileName(name))).FirstOrDefault(File.Exists);
            if (path == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = MimeMapping.GetMimeMapping(path);
            context.Response.WriteFile(path);
        }
    }
}
