/*
 * Drives the running site over HTTP and checks the HTML of the module's pages: titles and footer,
 * prev and next links, the editor redirect to the preview, the connect page's drill-down, the
 * preview frame and its remembered size, the image page, and each unit shown through /Unit.aspx.
 * The asserts expect page names by id, such as 3 News, 7 Phones and 8 Tablets.
 */
using Xunit;

namespace EPiServer.MobilePack.Tests
{
    [Collection("Site")]
    public class PageTests
    {
        private const string Pages = "/modules/MobilePack/";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with its own Browser and
        /// no cookies.
        /// </summary>
        private readonly Browser browser = new Browser();

        [Fact]
        public void TitleIsTheHeaderElseThePageNameAndTheFooterComesFromTheSitePage()
        {
            // Page 2's title is its header and page 3's is its page name. The footer check reads
            // the page 3 body, so the footer and its Home link to id=2 must come from the site
            // page.
            Assert.Matches("<title>\\s*Welcome to our mobile site\\s*</title>", this.browser.Get(Pages + "MobileSite.aspx?id=2").Body);
            Assert.Matches("<title>\\s*News\\s*</title>", this.browser.Get(Pages + "MobileSite.aspx?id=3").Body);
            Assert.Matches("<footer>\\s*\\(c\\) Example Ltd\\s*<a href=\"[^\"]*id=2\">Home</a>", this.browser.Body);
        }

        [Fact]
        public void PreviousAndNextStopAtTheEndsAndAreNotOnTheSitePage()
        {
            // Page 7 gets only a next link and page 8 only a prev link, and the site page 2 gets
            // neither.
            var first = this.browser.Get(Pages + "MobileSite.aspx?id=7").Body;
            Assert.Contains("id=8\" class=\"next\">Tablets", first);
            Assert.DoesNotContain("class=\"prev\"", first);
            var last = this.browser.Get(Pages + "MobileSite.aspx?id=8").Body;
            Assert.Contains("id=7\" class=\"prev\">Phones", last);
            Assert.DoesNotContain("class=\"next\"", last);
            Assert.DoesNotMatch("class=\"(prev|next)\"", this.browser.Get(Pages + "MobileSite.aspx?id=2").Body);
        }

        [Fact]
        public void EditorsOutsideInternetExplorerAreSentToThePreview()
        {
            // The default agent is desktop Chrome, so with idkeep=true the site answers 302 to
            // Preview.aspx, with the whole URL escaped in OrigUrl; ignoring case lets escapes such
            // as %3a and %3A both pass.
            this.browser.Get(Pages + "MobileSite.aspx?id=3&idkeep=true");
            Assert.Equal(302, this.browser.Status);
            Assert.Equal(Pages + "Preview.aspx?OrigUrl=" + System.Uri.EscapeDataString(Site.Url + Pages + "MobileSite.aspx?id=3&idkeep=true"), this.browser.Location, true);
            // With InPreview=true the page itself is served, and an Internet Explorer 8 agent also
            // gets it without the redirect.
            Assert.Equal(200, this.browser.Get(Pages + "MobileSite.aspx?id=3&idkeep=true&InPreview=true").Status);
            this.browser.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
            Assert.Equal(200, this.browser.Get(Pages + "MobileSite.aspx?id=3&idkeep=true").Status);
        }

        [Fact]
        public void ConnectPageDrillsDownUntilMaxDepth()
        {
            // With srcid=4 and Depth=1, the list shows page 4's children with no further Structure
            // link, and prev and next lead to pages 3 and 5. The href has &amp; because it is
            // HTML-encoded. A Depth that is not a number must give 500.
            var top = this.browser.Get(Pages + "MobileConnect.aspx?id=6").Body;
            Assert.Contains(">News</a>", top);
            Assert.Contains("href=\"/modules/MobilePack/MobileConnect.aspx?id=6&amp;srcid=4&amp;Depth=1\">Structure", top);
            var products = this.browser.Get(Pages + "MobileConnect.aspx?id=6&srcid=4&Depth=1").Body;
            Assert.Matches(">Phones</a>\\s*<a href=\"[^\"]*id=8\">Tablets</a>", products);
            Assert.DoesNotContain("Structure", products);
            Assert.Contains("id=3\" class=\"prev\">News", products);
            Assert.Contains("id=5\" class=\"next\">Find us", products);
            Assert.Equal(500, this.browser.Get(Pages + "MobileConnect.aspx?id=6&Depth=one").Status);
        }

        [Fact]
        public void MapsTitleIsThePageName()
        {
            Assert.Matches("<title>\\s*Find us\\s*</title>", this.browser.Get(Pages + "Maps.aspx?id=5").Body);
        }

        [Fact]
        public void PreviewFramesOnlyThisSite()
        {
            // Only URLs under Site.Url are framed, with InPreview=true added; a URL on another
            // host leaves the iframe without a src.
            this.browser.Get(Pages + "Preview.aspx?OrigUrl=" + System.Uri.EscapeDataString(Site.Url + Pages + "Maps.aspx?id=5"));
            Assert.Contains("<iframe id=\"InnerFrame\" src=\"" + Site.Url + Pages + "Maps.aspx?id=5&amp;InPreview=true\"", this.browser.Body);
            this.browser.Get(Pages + "Preview.aspx?OrigUrl=" + System.Uri.EscapeDataString("http://example.com/?id=5"));
            Assert.Contains("<iframe id=\"InnerFrame\"></iframe>", this.browser.Body);
        }

        [Fact]
        public void PreviewRemembersTheChosenSize()
        {
            var preview = Pages + "Preview.aspx?OrigUrl=%2fmodules%2fMobilePack%2fMaps.aspx%3fid%3d5";
            // The Get gives Post the page's hidden fields. Posting ViewType as the event target
            // with value 5 picks Ipad Vertical, 768 by 1024, and the later plain Get must still
            // show that size.
            this.browser.Get(preview).Post(preview, "__EVENTTARGET", "ViewType", "ViewType", "5");
            Assert.Contains("style=\"width:768px;height:1024px;\"", this.browser.Body);
            this.browser.Get(preview);
            Assert.Contains("<option selected=\"selected\" value=\"5\">Ipad Vertical</option>", this.browser.Body);
            Assert.Contains("style=\"width:768px;height:1024px;\"", this.browser.Body);
        }

        [Fact]
        public void ImagePageShowsTheImageNoWiderThanGiven()
        {
            Assert.Contains("<img src=\"/a.png\" style=\"max-width: 300px\"", this.browser.Get(Pages + "modules/MobilePack/Img.aspx?ImgPath=/a.png&MaxWidth=300").Body);
            Assert.Contains("<img src=\"/b.jpg\" style=\"max-width: 120px\"", this.browser.Get(Pages + "modules/MobilePack/Img.aspx?ImgPath=/b.jpg&MaxWidth=120").Body);
        }

        /// <summary>
        /// Each case is appended after /Unit.aspx?id=4&amp;unit=, so the second case asks for
        /// unit=Link&amp;InternalLink=7 and expects a button to page 7, Phones. The expected HTML
        /// is a regex, which is why ?, + and * are escaped.
        /// </summary>
        [Theory]
        [InlineData("Link&ExternalUrl=http://example.com/&LinkText=Go", "<a href=\"http://example.com/\" data-role=\"button\" rel=\"external\">Go</a>")]
        [InlineData("Link&InternalLink=7", "<a href=\"/modules/MobilePack/MobileSite.aspx\\?id=7\" data-role=\"button\">Phones</a>")]
        [InlineData("Link&InternalLink=9&Dialog=true", "<a href=\"[^\"]*id=9\" data-role=\"button\" rel=\"external\" data-rel=\"dialog\">About us</a>")]
        [InlineData("PhoneButton&ButtonText=Call&PhoneNumber=%2B4612345", "<a href=\"tel:\\+4612345\" data-role=\"button\">Call</a>")]
        [InlineData("ListView&Title=Range", "<ul data-role=\"listview\">\\s*<li data-role=\"list-divider\">Range</li>\\s*<li><a href=\"[^\"]*id=7\">Phones</a></li>\\s*<li><a href=\"[^\"]*id=8\">Tablets</a></li>\\s*</ul>")]
        [InlineData("ListView&Title=Range&ApplyPageTheme=true", "<ul data-role=\"listview\" data-theme=\"b\">")]
        [InlineData("Collapsed&Header=More&Content=%3Cp%3EHi%3C%2Fp%3E", "data-collapsed=\"false\">\\s*<h3>More</h3>\\s*<p>Hi</p>")]
        [InlineData("Collapsed&Header=More&Content=Hi&CollapsedByDefault=true", "data-collapsed=\"true\">\\s*<h3>More</h3>")]
        [InlineData("TakeImage", "<input type=\"file\" accept=\"image/\\*\" capture=\"camera\" />")]
        [InlineData("MobilePage&Src=7", "<h1>Phones</h1>\\s*<a href=\"[^\"]*id=8\" class=\"next\">Tablets</a><a href=\"[^\"]*id=2\" class=\"site\">Mobile</a>\\s*<footer>\\s*\\(c\\) Example Ltd")]
        [InlineData("MobilePage&Src=2", "<h1>Mobile</h1>\\s*<p>Everything we offer, on your phone.</p>\\s*<footer>\\s*\\(c\\) Example Ltd")]
        public void UnitsRenderFromTheirSettings(string unit, string html)
        {
            Assert.Matches(html, this.browser.Get("/Unit.aspx?id=4&unit=" + unit).Body);
        }
    }
}
