/*
 * Edits redirection rules, each a visitor group and a destination page, through WebForms postbacks
 * on Edit.aspx, and reads the grid back as plain text. It then checks that visitors whose agent
 * falls in a rule's group are redirected. The two tests put their rules on different pages, 5 and
 * 3.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EPiServer.MobilePack.Tests
{
    [Collection("Site")]
    public class RedirectionTests
    {
        private const string Android = "Mozilla/5.0 (Linux; Android 14; Pixel 8) Chrome/120.0 Mobile";
        private const string IPhone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Safari/604.1";

        private readonly Browser editor = new Browser();

        /// <summary>
        /// The rows of the action window's grid, as text.
        /// </summary>
        private string Rules
        {
            // Cuts from the first <table to its </table>, turns tags and &nbsp; into spaces and
            // squeezes whitespace, so a header plus one row reads "Visitor group Destination page
            // Android Phones Edit Delete". With no table in the body, Substring(-1) throws.
            get
            {
                var grid = this.editor.Body.Substring(this.editor.Body.IndexOf("<table"));
                return Regex.Replace(Regex.Replace(grid.Substring(0, grid.IndexOf("</table>")), "<[^>]+>|&nbsp;", " "), "\\s+", " ").Trim();
            }
        }

        private void AddRule(string edit, string group, string page)
        {
            // A fresh Get supplies the hidden fields, Add rule adds a row, and the first row's
            // first link button is then posted with the group and page to fill that row.
            this.editor.Get(edit).Post(edit, "ctl00$AddRowButton", "Add rule");
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl00", "ctl00$Grid$ctl01$VisitorGroup", group, "ctl00$Grid$ctl01$DestinationPage", page);
        }

        [Fact]
        public void EditorsAddEditCancelAndDeleteRules()
        {
            const string edit = "/Edit.aspx?id=5";
            this.AddRule(edit, "Android", "7");
            Assert.Equal("Visitor group Destination page Android Phones Edit Delete", this.Rules);
            // The first link button, Edit, opens the row; posting it again with new values saves
            // them, turning Phones into Tablets.
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl00");
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl00", "ctl00$Grid$ctl01$VisitorGroup", "Android", "ctl00$Grid$ctl01$DestinationPage", "8");
            Assert.Equal("Visitor group Destination page Android Tablets Edit Delete", this.Rules);
            // The second link button now cancels, so the page 7 sent with it is dropped.
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl00");
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl01", "ctl00$Grid$ctl01$DestinationPage", "7");
            Assert.Equal("Visitor group Destination page Android Tablets Edit Delete", this.Rules);
            this.AddRule(edit, "iPhone", "7");
            this.editor.Post(edit, "ctl00$AddRowButton", "Add rule").Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl03$ctl00");
            Assert.Contains("<option selected=\"selected\" value=\"iPhone\">", this.editor.Body);
            this.editor.Post(edit, "ctl00$AddRowButton", "Add rule").Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl03$ctl01");
            // After a fresh Get only the Android rule is listed, so no added iPhone row was kept.
            this.editor.Get(edit);
            Assert.Equal("Visitor group Destination page Android Tablets Edit Delete", this.Rules);
            // Outside edit mode the second link button deletes the row, leaving only the header.
            this.editor.Post(edit, "__EVENTTARGET", "ctl00$Grid$ctl01$ctl01");
            Assert.Equal("Visitor group Destination page", this.Rules);
            // Page 99 is not in the tree, so the save fails with 500 and stores no rule.
            this.AddRule(edit, "Android", "99");
            Assert.Equal(500, this.editor.Status);
            this.editor.Get(edit);
            Assert.Equal("Visitor group Destination page", this.Rules);
        }

        [Fact]
        public void VisitorsInARulesGroupGoToItsPage()
        {
            // The Android visitor is sent to page 7 unless noredirect=1 is given, the iPhone one
            // to page 8, and a desktop Firefox agent that is in neither group stays on the page.
            this.AddRule("/Edit.aspx?id=3", "Android", "7");
            this.AddRule("/Edit.aspx?id=3", "iPhone", "8");
            var visitor = new Browser { UserAgent = Android };
            Assert.Equal("/modules/MobilePack/MobileSite.aspx?id=7", visitor.Get("/modules/MobilePack/MobileSite.aspx?id=3").Location);
            Assert.Equal(200, visitor.Get("/modules/MobilePack/MobileSite.aspx?id=3&noredirect=1").Status);
            visitor.UserAgent = IPhone;
            Assert.Equal("/modules/MobilePack/MobileSite.aspx?id=8", visitor.Get("/modules/MobilePack/MobileSite.aspx?id=3").Location);
            visitor.UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0";
            Assert.Equal(200, visitor.Get("/modules/MobilePack/MobileSite.aspx?id=3").Status);
        }
    }
}
