/*
 * Dynamic content button linking either to an external URL or to an internal page. LinkUrl prefers
 * ExternalUrl whenever it is non-empty, otherwise the internal page's address, and Text prefers
 * LinkText, otherwise the internal page's name. IsExternal is true unless InternalLink points at a
 * page whose type name starts with [MobilePack].
 */
using System;
using EPiServer.DynamicContent;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EPiServer.MobilePack.Core;
using EPiServer.Core;

namespace EPiServer.MobilePack.Units
{
    [DynamicContentPlugIn(
        DisplayName = "[MobilePack] Button",
        ViewUrl = "~/modules/MobilePack/Units/Link.ascx",
        SortIndex = 42000)]
    public class Link : UserControlBase
    {

        public string LinkText { get; set; }
        public PageReference InternalLink { get; set; }
        public string ExternalUrl { get; set; }
        public bool Dialog { get; set; }

        protected bool IsExternal
        {
            get
            {
                if (this.InternalLink == null) return true;
                if (this.InternalLink == PageReference.EmptyReference) return true;
                // Loads the page to check its type; ExternalUrl plays no part in this decision.
                return !MobileBase.IsMobilePage(this.InternalLink);
            }
        }

        protected string LinkUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ExternalUrl))
                {
                    return this.ExternalUrl;
                }
                else
                {
                    // Reached only when ExternalUrl is empty, and then InternalLink must name an
                    // existing page.
                    return DataFactory.Instance.GetPage(this.InternalLink).LinkURL;
                }
            }
        }

        protected string Text
        {
            get
            {
                if (!string.IsNullOrEmpty(this.LinkText)) return this.LinkText;
                return DataFactory.Instance.GetPage(this.InternalLink).PageName;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
