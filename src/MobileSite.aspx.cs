/*
 * Renders a mobile site page, titled from its Header property, with footer text and navigation
 * taken from the enclosing Mobile Site page.
 */
using System;
using System.Web.UI;
using EPiServer.Core;

namespace EPiServer.MobilePack
{
    public class MobileSite : Core.MobileBase
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected EPiServer.Web.WebControls.Property FooterTextProp;
        protected EPiServer.Web.WebControls.Property FooterNavigationProp;

        protected void Page_Load(object sender, EventArgs e)
        {
            //use the header on all pages, fallback to the page name
            if (!IsPostBack)
            {
                // Header is used when it is not null, otherwise PageName; the title is set only on
                // the first load, not on postbacks.
                this.Title = (this.CurrentPage["Header"] ?? this.CurrentPage["PageName"]).ToString();
            }

            // GetSiteData walks up through the parents to the nearest Mobile Site page, whose
            // properties the footer shows.
            FooterTextProp.PageLink = GetSiteData().PageLink;
            FooterNavigationProp.PageLink = GetSiteData().PageLink;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

    }
}
