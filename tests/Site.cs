/*
 * Site is the fixture of the xUnit collection "Site": one instance starts the site for every test
 * class in that collection and stops it when they finish. Browser is the HTTP client those tests
 * use. Each request stores the status, the Location header and the body on the instance, and Post
 * builds its form from the hidden inputs of the last body, so a Post needs an earlier request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace EPiServer.MobilePack.Tests
{
    /// <summary>
    /// Serves the site with the start command on its own port, without building again.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:8181";

        private readonly Process server;

        public Site()
        {
            // start.sh runs from four folders above the test binaries, on port 8181, which is the
            // port in Url.
            var root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..");
            var start = new ProcessStartInfo("bash", "start.sh 8181") { UseShellExecute = false, WorkingDirectory = root };
            start.EnvironmentVariables["NO_BUILD"] = "1";
            this.server = Process.Start(start);
            // Polls the Maps page once a second, at most 120 times. While the server is down, Send
            // leaves Status at 0 for a new Browser, so the loop keeps waiting; after the last try
            // the constructor returns anyway.
            for (var i = 0; i < 120 && new Browser().Get("/modules/MobilePack/Maps.aspx?id=5").Status != 200; i++)
            {
                Thread.Sleep(1000);
            }
        }

        public void Dispose()
        {
            // Sends TERM to the bash process, then waits for it to exit.
            Process.Start("kill", "-TERM " + this.server.Id).WaitForExit();
            this.server.WaitForExit();
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>
    /// Requests pages as a browser does: cookies, no automatic redirects, postbacks with the
    /// hidden fields of the last page.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Desktop Chrome, not Internet Explorer, which the preview redirect in PageTests depends
        /// on.
        /// </summary>
        public string UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0";
        public int Status;
        public string Location;
        public string Body;

        private readonly CookieContainer cookies = new CookieContainer();

        public Browser Get(string path)
        {
            return this.Send(path, null);
        }

        public Browser Post(string path, params string[] fields)
        {
            // The pattern needs type, name, id and value in that order, and values are
            // HTML-decoded. The pairs in fields then override or add entries, name before value,
            // so an odd count throws. Only values are escaped.
            var form = Regex.Matches(this.Body, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            for (var i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            return this.Send(path, string.Join("&", form.Select(f => f.Key + "=" + Uri.EscapeDataString(f.Value))));
        }

        private Browser Send(string path, string form)
        {
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            request.UserAgent = this.UserAgent;
            request.CookieContainer = this.cookies;
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (var writer = new StreamWriter(request.GetRequestStream())) writer.Write(form);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // A 404 or 500 arrives as a WebException that carries the response, so its status
                // is still recorded; with no response, the Browser keeps its last values.
                response = (HttpWebResponse)e.Response;
                if (response == null) return this;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                this.Status = (int)response.StatusCode;
                this.Location = response.Headers["Location"];
                this.Body = reader.ReadToEnd();
            }
            return this;
        }
    }
}
