using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core;
using EPiServer.Web.WebControls;
using System.Linq;

namespace EPiServer.MobilePack.Core
{
    /// <summary>
    /// Base page for a mobile site. Responsible for performing mobile specific logic.
    /// Outside Internet Explorer it can redirect to a preview, which allows the user to produce the mobile views
    /// on specific devices.
    /// </summary>
    public class MobileBase : EditPage
    {

        /// <summary>
        /// Checks whether the current page is the main site page
        /// </summary>
        public bool IsMainSitePage
        {
            get
            {
                return this.CurrentPage.PageTypeName == "[MobilePack] Mobile Site";
            }
        }

        /// <summary>
        /// Return the current main site data for the view
        /// </summary>
        public PageData GetSiteData()
        {
            return GetSiteData(this.CurrentPage);
        }

        /// <summary>
        /// Redirect to the preview wrapper when the browser is not IE, the request carries
        /// "idkeep", and no "InPreview" flag is set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //If we're not in IE, and we're not requesting the preview, we will redirect to it
            if((Request.UserAgent == null || !Request.UserAgent.Contains("MSIE")) //check browser
            && Request["idkeep"] != null //we use this on internal operations
            && string.IsNullOrEmpty(Request["InPreview"])) //check for redirect
            {
                // The full current URL is encoded into OrigUrl; Preview appends "&InPreview=true"
                // when framing it, so the framed request skips this branch and does not redirect
                // again.
                Response.Redirect(ResolveUrl("~/modules/MobilePack/Preview.aspx?OrigUrl=" + Server.UrlEncode(Request.Url.ToString())),true);
            }

            // Response.Redirect with true ends the request, so this runs only when no redirect
            // happened.
            base.OnLoad(e);
        }


        /// <summary>
        /// Return the current main site data for the view
        /// </summary>
        public static PageData GetSiteData(PageData pd)
        {
            // Walks up the parent chain until a page of the main site type is found; a page with
            // no such ancestor keeps recursing up past the root.
            if (pd.PageTypeName == "[MobilePack] Mobile Site") return pd;
            else return GetSiteData(DataFactory.Instance.GetPage(pd.ParentLink));
        }

        /// <summary>
        /// Checks whether the specified page has the correct mobile pack type
        /// used for applying mobile themes
        /// </summary>
        public static bool IsMobilePage(PageReference pref)
        {
            var pd = DataFactory.Instance.GetPage(pref);
            // Any page type prefixed "[MobilePack]" counts as a mobile page, including the main
            // site type.
            return pd.PageTypeName.StartsWith("[MobilePack]");
        }

        public virtual PageData PrevPage()
        {
            return PrevPage(this.CurrentPage);
        }


        /// <summary>
        /// Get the 'previous' page in the current sort order 
        /// for the specified page
        /// </summary>
        /// <returns>The previous page in the sort order, or null if it is the first child</returns>
        public PageData PrevPage(PageReference pref)
        {
            return PrevPage(DataFactory.Instance.GetPage(pref));
        }

        /// <summary>
        /// Get the 'previous' page in the current sort order 
        /// for the specified page
        /// </summary>
        /// <returns>The previous page in the sort order, or null if it is the first child</returns>
        public PageData PrevPage(PageData Current)
        {
            // Checks the current request's page, not the argument, so the site page never gets
            // previous or next links.
            if(IsMainSitePage) return null;

            var siblings = DataFactory.Instance.GetChildren(Current.ParentLink);

            // Current's index among its siblings.
            var i = siblings.IndexOf(Current);
            // Index 0 is the first child, which has no previous page.
            if (i <= 0) return null; //no previous page

            return siblings[i - 1];
        }




        /// <summary>
        /// Get the 'next' page in the current sort order 
        /// for the specified page
        /// </summary>
        /// <returns>The next page in the sort order, or null if it is the last child</returns>
        public virtual PageData NextPage()
        {
            return NextPage(this.CurrentPage);
        }

        /// <summary>
        /// Get the 'next' page in the current sort order 
        /// for the specified page
        /// </summary>
        /// <returns>The next page in the sort order, or null if it is the last child</returns>
        public PageData NextPage(PageReference pref)
        {
            return NextPage(DataFactory.Instance.GetPage(pref));
        }

        /// <summary>
        /// Get the 'next' page in the current sort order 
        /// for the specified page
        /// </summary>
        /// <returns>The next page in the sort order, or null if it is the last child</returns>
        public PageData NextPage(PageData Current)
        {
            // Same rule as PrevPage: nothing follows the main site page.
            if(IsMainSitePage) return null;

            var siblings = DataFactory.Instance.GetChildren(Current.ParentLink);

            // Searched for Current, as in PrevPage; -1 means not found.
            var i = siblings.IndexOf(Current);
            // For 3 siblings, i = 2 is the last one, so only i of 0 or 1 returns a next page.
            if (i < 0 || i >= siblings.Count -1) return null; //last page

            return siblings[i+1];
        }
    }
}
