/*
 * Test helpers that drive the running site over HTTP and read its PostgreSQL database directly. A
 * Browser keeps its cookies in one HttpClient, so a session started by LogIn carries over to later
 * calls. Each Send records the final URL and page body. FormFields and Submit then read the form
 * from that body, change chosen fields, and post it back with a button, an event target or a file.
 * A page must be opened before Submit, because Submit parses the last page and resolves the form
 * action against the last URL. Db opens a fresh connection for each query and runs one
 * parameterized scalar query on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;

// The tests share one site and database, and parts of the program assume one request at a time (FASJ reads the
// sequence's currval on a pooled connection, CodeDriver captures the process-wide console): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the running site as a browser does: cookies, forms with their hidden fields, postbacks.</summary>
    public class Browser
    {
        public static readonly string Site = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";
        readonly HttpClient http;
        public Uri Url { get; private set; }
        public string Html { get; private set; }

        public Browser()
        {
            // Each Browser has its own cookie container and so its own session. Two Browsers can
            // therefore be logged in as different users at once.
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(3) };
        }

        public static Browser LogIn(string user = "admin", string password = "admin123")
        {
            var b = new Browser();
            b.Open("/Admin/Login.aspx");
            // The result is not checked, so a failed login shows up only in later pages.
            b.Submit("btnLogin", new Dictionary<string, string> { { "txtUserCode", user }, { "txtPassword", password } });
            return b;
        }

        public HttpResponseMessage Send(HttpRequestMessage req)
        {
            var res = http.SendAsync(req).Result;
            // RequestMessage is the last request after any redirects the handler followed. Url is
            // therefore the page finally shown, which Submit uses to resolve relative form
            // actions.
            Url = res.RequestMessage.RequestUri;
            Html = res.Content.ReadAsStringAsync().Result;
            return res;
        }

        public string Open(string path) { Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Site), path))); return Html; }

        public string Post(string path, IDictionary<string, string> fields)
        {
            Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Site), path)) { Content = new FormUrlEncodedContent(fields) });
            return Html;
        }

        /// <summary>The fields the current page's form would send: enabled inputs, selected options, text areas.</summary>
        public Dictionary<string, string> FormFields()
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                // Buttons are skipped so that Submit sends only the one it is told to press. File
                // inputs are skipped too; a file goes in through Submit's file arguments.
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "file" || Regex.IsMatch(m.Value, "\\bdisabled\\b")) continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "\\bchecked\\b")) continue;
                // A checked checkbox with no value attribute sends "on", as a browser does; any
                // other input without a value sends an empty string.
                f[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var opts = Regex.Matches(m.Groups[2].Value, "<option\\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().Select(o => o.Value).ToList();
                // A select with no selected option sends its first option, as a browser does. A
                // select with no options at all is left out.
                var sel = opts.FirstOrDefault(o => Regex.IsMatch(o, "\\bselected\\b")) ?? opts.FirstOrDefault();
                if (Attr(m.Groups[1].Value, "name") != null && sel != null && !Regex.IsMatch(m.Groups[1].Value, "\\bdisabled\\b")) f[Attr(m.Groups[1].Value, "name")] = Attr(sel, "value");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                if (Attr(m.Groups[1].Value, "name") != null) f[Attr(m.Groups[1].Value, "name")] = HttpUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            return f;
        }

        /// <summary>Posts the page's form back: by a button's name, or by __EVENTTARGET when button is null.</summary>
        public string Submit(string button, IDictionary<string, string> values = null, string eventTarget = null, string eventArgument = "",
            string fileField = null, string fileName = null, byte[] file = null)
        {
            var f = FormFields();
            // Any value works here: the page picks the clicked button by its name being present in
            // the posted form.
            if (button != null) f[button] = "x";
            if (eventTarget != null) { f["__EVENTTARGET"] = eventTarget; f["__EVENTARGUMENT"] = eventArgument; }
            // Values given by the caller are applied last, so they override scraped fields, the
            // button and the event target.
            if (values != null) foreach (var kv in values) f[kv.Key] = kv.Value;
            // A form with no action attribute gives "", which resolves to the current Url and so
            // posts back to the same page.
            var action = Attr(Regex.Match(Html, "<form\\b[^>]*>", RegexOptions.IgnoreCase).Value, "action") ?? "";
            HttpContent content = new FormUrlEncodedContent(f);
            // When a file is given, every form field is sent as a multipart part alongside it.
            if (file != null)
            {
                var mp = new MultipartFormDataContent();
                foreach (var kv in f) mp.Add(new StringContent(kv.Value), kv.Key);
                mp.Add(new ByteArrayContent(file), fileField, fileName);
                content = mp;
            }
            Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = content });
            return Html;
        }

        /// <summary>Form fields from name, value pairs.</summary>
        public static Dictionary<string, string> Fields(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            // Fields("a","1","b","2") gives a=1 and b=2, and a repeated name keeps its last value.
            // An odd count throws, because kv[i + 1] is out of range.
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        public static string Attr(string tag, string name)
        {
            // Only quoted values match, in double or single quotes; an unquoted attribute gives
            // null.
            var m = Regex.Match(tag, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }
    }

    /// <summary>Reads and writes the test database directly.</summary>
    public static class Db
    {
        /// <summary>
        /// The PG_CONN environment variable overrides the default connection string.
        /// </summary>
        static readonly string Conn = Environment.GetEnvironmentVariable("PG_CONN") ?? "Host=127.0.0.1;Port=55432;Database=ralnefen;Username=ralnefen";

        public static object Scalar(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(Conn))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c))
                {
                    // Arguments are named p0, p1 and so on in order, so the SQL refers to them as
                    // @p0, @p1.
                    for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }
    }
}
