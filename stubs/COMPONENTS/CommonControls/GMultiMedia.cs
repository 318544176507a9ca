// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace COMPONENTS.CommonControls
{
    /// <summary>
    /// A picture field. It shows the picture named in Session[SessionHandlerObjectName + "FileName"] through
    /// MediaHandler.axd; while enabled, it takes an upload, keeps it aside in App_Data/uploads and puts its
    /// name in that session entry (and, until it is stored, in SessionHandlerObjectName + "Upload").
    /// SaveFile stores the kept file in the site's media folder; DeleteFile removes it again.
    /// </summary>
    public class GMultiMedia : WebControl
    {
        private string storedFile;

        public GMultiMedia() : base(HtmlTextWriterTag.Span)
        {
            SaveAsFile = true;
        }

        public string SessionHandlerObjectName { get; set; }

        public bool Disabled
        {
            get { return ViewState["Disabled"] != null && (bool)ViewState["Disabled"]; }
            set { ViewState["Disabled"] = value; }
        }

        /// <summary>The record holds the file's name (the file itself is in the media folder).</summary>
        public bool SaveAsFile { get; set; }

        public bool EncryptedFile { get; set; }

        private string FileName
        {
            get { return Page.Session[SessionHandlerObjectName + "FileName"] as string; }
        }

        internal static string KeptFolder(HttpContext Context)
        {
            return Context.Server.MapPath("~/App_Data/uploads");
        }

        internal static string MediaFolder(HttpContext Context)
        {
            return Context.Server.MapPath("~/media");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HttpPostedFile upload = Page.Request.Files[UniqueID];
            if (Page.IsPostBack && upload != null && upload.ContentLength > 0)
            {
                string name = Guid.NewGuid().ToString("N") + Path.GetExtension(upload.FileName).ToLowerInvariant();
                Directory.CreateDirectory(KeptFolder(Context));
                upload.SaveAs(Path.Combine(KeptFolder(Context), name));
                Page.Session[SessionHandlerObjectName + "FileName"] = name;
                Page.Session[SessionHandlerObjectName + "Upload"] = name;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(FileName))
                writer.Write("<img src=\"" + ResolveUrl("~/MediaHandler.axd") + "?name=" + HttpUtility.UrlEncode(SessionHandlerObjectName) +
                    "&amp;file=" + HttpUtility.UrlEncode(FileName) + "\" alt=\"\" />");
            if (!Disabled) writer.Write("<input type=\"file\" name=\"" + UniqueID + "\" accept=\"image/*\" />");
        }

        /// <summary>Stores the kept upload in the media folder.</summary>
        public void SaveFile()
        {
            string upload = Page.Session[SessionHandlerObjectName + "Upload"] as string;
            if (upload == null || !File.Exists(Path.Combine(KeptFolder(Context), upload))) return;
            Directory.CreateDirectory(MediaFolder(Context));
            File.Move(Path.Combine(KeptFolder(Context), upload), Path.Combine(MediaFolder(Context), upload));
            storedFile = upload;
            Page.Session.Remove(SessionHandlerObjectName + "Upload");
        }

        /// <summary>Removes the upload that no record holds yet, kept or stored by this request.</summary>
        public void DeleteFile()
        {
            string upload = (Page.Session[SessionHandlerObjectName + "Upload"] as string) ?? storedFile;
            if (upload == null) return;
            File.Delete(Path.Combine(KeptFolder(Context), upload));
            File.Delete(Path.Combine(MediaFolder(Context), upload));
            Page.Session.Remove(SessionHandlerObjectName + "Upload");
            if (FileName == upload) Page.Session.Remove(SessionHandlerObjectName + "FileName");
            storedFile = null;
        }
    }
}
