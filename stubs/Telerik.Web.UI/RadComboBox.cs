// Stand-in for Telerik's ASP.NET AJAX controls (Telerik.Web.UI), which can't be had.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadComboBoxItem
    {
        private readonly Style style = new Style();

        public RadComboBoxItem(string text) : this(text, text)
        {
        }

        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public FontInfo Font
        {
            get { return style.Font; }
        }
    }

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        /// <summary>AllowFilter (the combo's attribute of that name), IsRefresh and ItemsCount.</summary>
        public object Context { get; internal set; }

        public int NumberOfItems { get; internal set; }

        public string Text { get; internal set; }

        public bool EndOfItems { get; set; }
    }

    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

    /// <summary>
    /// A combo box: a text to type and the list of its items. A combo filled on demand (ItemsRequested) asks for
    /// the items that match its text at each answer; changing the text posts the page back to narrow them,
    /// choosing an item writes its text. SelectedValue and Text are posted back.
    /// </summary>
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        private readonly List<RadComboBoxItem> items = new List<RadComboBoxItem>();

        public RadComboBox() : base(HtmlTextWriterTag.Span)
        {
            SelectedValue = "";
            Text = "";
        }

        public List<RadComboBoxItem> Items
        {
            get { return items; }
        }

        public string SelectedValue { get; set; }

        public string Text { get; set; }

        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
            if (ItemsRequested == null) return;
            Dictionary<string, object> context = new Dictionary<string, object>();
            if (Attributes["AllowFilter"] != null) context["AllowFilter"] = Attributes["AllowFilter"];
            context["IsRefresh"] = false;
            context["ItemsCount"] = 0;
            items.Clear();
            ItemsRequested(this, new RadComboBoxItemsRequestedEventArgs { Context = context, NumberOfItems = 0, Text = Text });
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"text\" name=\"" + UniqueID + "$Text\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) +
                "\" onchange=\"this.form.__EVENTTARGET.value = '" + UniqueID + "'; this.form.submit();\" />");
            writer.Write("<select name=\"" + UniqueID + "\" onchange=\"this.previousSibling.value = this.options[this.selectedIndex].text;\">");
            foreach (RadComboBoxItem item in items)
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"" + (item.Value == SelectedValue ? " selected=\"selected\"" : "") +
                    (item.Font.Bold ? " style=\"font-weight: bold\"" : "") + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            writer.Write("</select>");
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[UniqueID + "$Text"] != null) Text = postCollection[UniqueID + "$Text"];
            if (postCollection[UniqueID] != null) SelectedValue = postCollection[UniqueID];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }

    /// <summary>A date field: its text box is DateInput.</summary>
    public class RadDatePicker : WebControl, INamingContainer
    {
        private readonly RadDateInput dateInput = new RadDateInput { ID = "dateInput" };

        public RadDatePicker() : base(HtmlTextWriterTag.Span)
        {
            Controls.Add(dateInput);
        }

        public RadDateInput DateInput
        {
            get { return dateInput; }
        }
    }

    public class RadDateInput : TextBox
    {
    }
}
