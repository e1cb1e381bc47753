/*
 * Redirects visitors of pages derived from EditPage to another page when they belong to a visitor
 * group named in one of that page's stored redirection rules. Initialize hooks page setup, which
 * attaches a Load handler that loads the current page's rules and redirects on the first match.
 * Destinations are stored as page GUIDs and turned back into page references through the permanent
 * link map, so a moved page still resolves.
 */
using System;
using EPiServer.PlugIn;
using EPiServer.Personalization.VisitorGroups;

using EPiServer.Core;
using EPiServer.MobilePack.Core;

using EPiServer.Editor;
using System.Web.UI;

namespace EPiServer.MobilePack.Core
{
    [PagePlugIn()]
    public class RedirectionPagePlugin
    {
        public static void Initialize(Int32 bitflags)
        {
            // PageSetup is a static event, so each further call to Initialize adds another
            // handler.
            PageBase.PageSetup += PageBase_PageSetup;
        }

        private static PageReference GetRef(Guid g)
        {
            var pm = PermanentLinkMapStore.Find(g) as PermanentPageLinkMap;
            // An unknown GUID gives the empty reference, which the load handler takes as a
            // destination that no longer exists.
            if (pm == null) return PageReference.EmptyReference;

            return pm.PageReference;
        }

        private static void PageBase_PageSetup(PageBase sender, PageSetupEventArgs e)
        {
            if (sender != null && sender is EditPage)
            {
                sender.Load += new EventHandler(sender_Load);
            }
        }

        static void sender_Load(object sender, EventArgs e)
        {
            EditPage p = sender as EditPage;

            if (p != null)
            {

                // Any non-empty noredirect value in the query or form turns redirection off for
                // this request, so the page itself can still be reached.
                if (p.Request != null && !string.IsNullOrEmpty(p.Request["noredirect"])) return;

                if (p.CurrentPage != null)
                {
                    //get the rules
                    var rules = RedirectionRule.LoadForPage(p.CurrentPage);
                    if (rules != null)
                    {
                        var h = new VisitorGroupHelper();

                        // Rules are checked in store order; the first group the visitor belongs to
                        // wins, as Redirect with true ends the request. A rule whose destination page
                        // is gone is skipped.
                        foreach (var rule in rules)
                        {
                           if (GetRef(rule.DestinationPage) != PageReference.EmptyReference && h.IsPrincipalInGroup(EPiServer.Security.PrincipalInfo.CurrentPrincipal, rule.VisitorGroup))      
                           {
                                //matched. redirect to the rule's destination page
                                p.Response.Redirect(DataFactory.Instance.GetPage(GetRef(rule.DestinationPage)).LinkURL, true);
                            }
                        }
                    }
                }
            }
        }
    }
}
