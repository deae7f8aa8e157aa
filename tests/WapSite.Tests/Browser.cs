/*
 * Gives the tests a small scripted browser against a running site. Get and Post return a Page
 * holding the final URL and HTML. Post rebuilds the form from the previous Page, so hidden fields
 * travel back as a real postback would, then applies the caller's changes. Page scrapes its HTML
 * with regular expressions to find form fields, list rows keyed by their chkSel checkbox names,
 * row counts and span labels. One shared HttpClient sends every request. The assembly attribute
 * turns off parallel runs, so tests that count rows or pages do not see other tests' entries
 * appear mid-run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WapSite.Tests
{
    /// <summary>
    /// Drives the started site as a browser does: GET a page, post its form back with its fields.
    /// </summary>
    public static class Browser
    {
        /// <summary>
        /// SITE_URL overrides the base address. Relative paths resolve against it, so it needs a
        /// trailing slash for "VideoManage.aspx" to land in the same folder.
        /// </summary>
        static readonly HttpClient Client = new HttpClient
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/")
        };

        public static string Unique(string name)
        {
            // Eight hex characters of a new GUID keep names distinct across runs, so data left by
            // earlier runs never matches.
            return name + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static async Task<Page> Get(string path)
        {
            return await Page.From(await Client.GetAsync(path));
        }

        /// <summary>
        /// Posts without a file, as url-encoded form data.
        /// </summary>
        public static async Task<Page> Post(Page page, params (string Name, string Value)[] fields)
        {
            return await Post(page, null, fields);
        }

        /// <summary>
        /// Posts the page's form with its fields, changed or added by <paramref name="fields"/>,
        /// and a file for the FileUpload named in <paramref name="file"/> when one is given.
        /// </summary>
        public static async Task<Page> Post(Page page, (string Name, string FileName, byte[] Data)? file, params (string Name, string Value)[] fields)
        {
            Dictionary<string, string> form = page.Fields();
            foreach (var field in fields)
            {
                // A null value removes the field, for example to uncheck a box that was checked.
                if (field.Value == null)
                {
                    form.Remove(field.Name);
                }
                else
                {
                    // Other names are added or overwrite the scraped value. Buttons must be added
                    // this way, because Fields never includes submit inputs.
                    form[field.Name] = field.Value;
                }
            }
            // Uses the first form's action. HtmlDecode turns &amp; in its query string back into
            // &. With no form the match is empty, and the post goes to the page's own URL.
            string action = WebUtility.HtmlDecode(Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpContent content;
            if (file == null)
            {
                content = new FormUrlEncodedContent(form);
            }
            else
            {
                // Multipart is used only when a file is sent, with every form field added as a
                // string part.
                var multipart = new MultipartFormDataContent();
                foreach (var pair in form)
                {
                    multipart.Add(new StringContent(pair.Value), pair.Key);
                }
                // Name is the FileUpload's form name and FileName is the client file name the
                // server sees, for example ("FupFile", "star.png", bytes).
                multipart.Add(new ByteArrayContent(file.Value.Data), file.Value.Name, file.Value.FileName);
                content = multipart;
            }
            // The action is resolved against the URL the page was served from.
            return await Page.From(await Client.PostAsync(new Uri(page.Uri, action), content));
        }
    }

    public class Page
    {
        public Uri Uri;
        public string Html;

        public static async Task<Page> From(HttpResponseMessage response)
        {
            string html = await response.Content.ReadAsStringAsync();
            // A non-success status fails the test here, with the response body as the message, so
            // server error pages show in the test output.
            Assert.True(response.IsSuccessStatusCode, html);
            // RequestUri is the final address after HttpClient follows redirects, and Post
            // resolves actions against it.
            return new Page { Uri = response.RequestMessage.RequestUri, Html = html };
        }

        /// <summary>
        /// Reads a double-quoted attribute and HTML-decodes it, or returns null. The leading \s
        /// stops "name" from matching inside "data-name".
        /// </summary>
        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>
        /// What the browser would post without a click: hidden and text inputs, checked boxes,
        /// the selected options and the text areas.
        /// </summary>
        public Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
                // && binds tighter than ||, so the checked condition applies only to checkboxes.
                // Radio, password, submit and file inputs are skipped.
                if (name != null && (type == "hidden" || type == "text" || type == "checkbox" && input.Value.Contains("checked")))
                {
                    // A checked box without a value posts "on", as browsers do. A text input
                    // without a value posts an empty string.
                    fields[name] = Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
                }
            }
            // Singleline lets .*? span lines, and the lazy match stops at the first </select>.
            foreach (Match select in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>").Select(o => o.Value).ToList();
                // With no option marked selected, the first option is posted, as a browser does
                // for a single-select. A select with no options posts nothing.
                string chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                if (chosen != null)
                {
                    fields[Attr(select.Groups[1].Value, "name")] = Attr(chosen, "value");
                }
            }
            foreach (Match area in Regex.Matches(Html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // Leading line breaks are trimmed, like the newline an HTML parser ignores right
                // after <textarea>.
                fields[Attr(area.Groups[1].Value, "name")] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
            }
            return fields;
        }

        /// <summary>
        /// The name prefix of the controls in the list row that shows <paramref name="text"/>
        /// (such as "gvClass$ctl02$"), or null when no row shows it.
        /// </summary>
        public string Row(string text)
        {
            // Only rows with a chkSel checkbox count, so header and pager rows are skipped. text
            // must be a whole cell's text, framed by > and <.
            foreach (Match row in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                // Group 1 keeps the trailing $, for example "gvClass$ctl02$", so callers append
                // "btnUpd", "btnDel" or "chkSel".
                Match chk = Regex.Match(row.Value, "name=\"([^\"]*\\$)chkSel\"");
                if (chk.Success && row.Value.Contains(">" + text + "<"))
                {
                    return chk.Groups[1].Value;
                }
            }
            return null;
        }

        public int RowCount
        {
            // Counts the data rows with a select box on the current page.
            get { return Regex.Matches(Html, "\\$chkSel\"").Count; }
        }

        public string Label(string id)
        {
            // Returns the inner text of the span with exactly this id, or an empty string when
            // there is no such span.
            return Regex.Match(Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;
        }
    }
}
