using System;
using System.Linq;
using EPiServer.Personalization.VisitorGroups;
using System.Security.Principal;
using System.Web;
using EPiServer.Web.Mvc.VisitorGroups;
using EPiServer.ServiceLocation;

namespace EPiServer.MobilePack.Core

{
    [VisitorGroupCriterion(
        LanguagePath = "/modules/MobilePack/BrowserCriterion/", Category = "Visitor")]
    public class BrowserCriterion : CriterionBase<BrowserModel>
    {
        /// <summary>
        /// Matches when the user agent contains the enum name, ignoring case, so "IPhone" matches
        /// the usual "iPhone" token.
        /// </summary>
        public override bool IsMatch(IPrincipal principal, HttpContextBase httpContext)
        {
            return httpContext.Request.UserAgent != null && httpContext.Request.UserAgent.IndexOf(this.Model.Browser.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

    }
}
