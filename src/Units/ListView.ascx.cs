/*
 * Dynamic content plugin listed as [MobilePack] ListView and rendered by its ascx view; its code
 * holds only a title and a flag for applying the page theme.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EPiServer;
using EPiServer.Core;
using EPiServer.DynamicContent;
using EPiServer.MobilePack.Core;

namespace EPiServer.MobilePack.Units
{
    [DynamicContentPlugIn(
        DisplayName = "[MobilePack] ListView",
        ViewUrl = "~/modules/MobilePack/Units/ListView.ascx",
        SortIndex = 42100)]
    public class ListView : UserControlBase
    {

        public string Title { get; set; }
        public bool ApplyPageTheme { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
