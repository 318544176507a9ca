using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

namespace zentatro.Tests
{
    /// <summary>The page tests share the site that scripts/test starts and its database: they run one at a time.</summary>
    [CollectionDefinition("Site", DisableParallelization = true)]
    public class SiteCollection
    {
    }

    /// <summary>The running site and its MariaDB (ports from ZENTATRO_PORT and ZENTATRO_DB_PORT).</summary>
    public static class Site
    {
        /// <summary>
        /// An unset variable falls back to the default port.
        /// </summary>
        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public static string Url(string page)
        {
            return "http://127.0.0.1:" + Setting("ZENTATRO_PORT", "8081") + "/DataPages/" + page;
        }

        /// <summary>Runs SQL in a database as the application's user; returns the first value it selects.</summary>
        public static object Sql(string database, string sql)
        {
            // AllowUserVariables lets test SQL use @variables without MySqlConnector treating them
            // as parameters.
            string connection = "Server=127.0.0.1;Port=" + Setting("ZENTATRO_DB_PORT", "3308") + ";Database=" + database +
                ";User ID=zentatro;Password=zentatro;SslMode=None;AllowUserVariables=true";
            using (MySqlConnection db = new MySqlConnection(connection))
            {
                db.Open();
                // ExecuteScalar returns the first column of the first row, or null when nothing is
                // selected. COUNT(*) and MIN of an integer id come back as long.
                using (MySqlCommand command = new MySqlCommand(sql, db)) return command.ExecuteScalar();
            }
        }
    }

    /// <summary>A browser of one Web Forms page: keeps its cookies and posts its form back.</summary>
    public class WebForm
    {
        /// <summary>
        /// The cookie container carries the session across postbacks. Redirects are not followed,
        /// so a 302 is the answer itself; Answer accepts it.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        {
            Timeout = TimeSpan.FromMinutes(5)
        };
        private readonly string url;

        public WebForm(string url)
        {
            this.url = url;
            // Blocks until the page arrives.
            Answer(client.GetAsync(url).Result);
        }

        public string Html { get; private set; }

        public HttpResponseMessage Response { get; private set; }

        private void Answer(HttpResponseMessage response)
        {
            Response = response;
            Html = response.Content.ReadAsStringAsync().Result;
            // Any other status fails the test, with the page as the message.
            Assert.True(response.IsSuccessStatusCode || (int)response.StatusCode == 302, Html);
        }

        /// <summary>The form's fields as the browser would post them: hidden and text inputs, chosen options.</summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                // An input without a type counts as text. Checkboxes, radios and submit buttons
                // are skipped, so a button is only posted when named explicitly.
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                if (name != null && (type == "hidden" || type == "text")) fields[name] = Attribute(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only options with "selected" before "value" are found. A select with none
                // selected is left out of the post.
                Match selected = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"");
                if (selected.Success) fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(selected.Groups[1].Value);
            }
            return fields;
        }

        private static string Attribute(string tag, string name)
        {
            // The attribute must be double-quoted and follow whitespace.
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>Posts the form back as __doPostBack(target, argument) does, with some fields changed.</summary>
        public WebForm PostBack(string target, string argument = "", params string[] namesAndValues)
        {
            Dictionary<string, string> fields = Fields();
            // ASP.NET reads these two fields to raise the server event.
            fields["__EVENTTARGET"] = target;
            fields["__EVENTARGUMENT"] = argument;
            // Arguments go in name, value pairs and override the form's own values; an odd count
            // throws.
            for (int i = 0; i < namesAndValues.Length; i += 2) fields[namesAndValues[i]] = namesAndValues[i + 1];
            string form = string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            Answer(client.PostAsync(url, new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result);
            return this;
        }

        /// <summary>Posts the form by a submit button, with a file chosen in a file field and some fields changed.</summary>
        public WebForm Submit(string button, string fileField = null, byte[] file = null, params string[] namesAndValues)
        {
            Dictionary<string, string> fields = Fields();
            fields["__EVENTTARGET"] = "";
            // A submit button is posted by its name; here the name doubles as its value.
            fields[button] = button;
            for (int i = 0; i < namesAndValues.Length; i += 2) fields[namesAndValues[i]] = namesAndValues[i + 1];
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in fields) form.Add(new StringContent(field.Value), field.Key);
            // The file is posted under fileField as foto.png.
            if (file != null) form.Add(new ByteArrayContent(file), fileField, "foto.png");
            Answer(client.PostAsync(url, form).Result);
            return this;
        }

        /// <summary>Another address of the site, asked in this browser's session.</summary>
        public HttpResponseMessage Get(string path)
        {
            // The path is resolved against the page's address.
            return client.GetAsync(new Uri(new Uri(url), path)).Result;
        }

        /// <summary>The cells' texts of a grid's data rows.</summary>
        public List<List<string>> GridRows(string grid)
        {
            // Only rows whose id is grid_ItemN count. Cells have their tags stripped, are decoded
            // and are trimmed.
            return Regex.Matches(Html, "<tr id=\"" + grid + "_Item\\d+\">(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim()).ToList()).ToList();
        }

        public string Error
        {
            // Empty when the page has no labError span.
            get { return WebUtility.HtmlDecode(Regex.Match(Html, "<span id=\"labError\"[^>]*>(.*?)</span>").Groups[1].Value); }
        }

        /// <summary>The texts of the elements whose id matches the pattern, in page order.</summary>
        public List<string> Texts(string idPattern)
        {
            // Only spans holding plain text match; a span with nested tags is skipped.
            return Regex.Matches(Html, "<span id=\"" + idPattern + "\"[^>]*>([^<]*)</span>")
                .Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
        }
    }
}
