/*
 * Map page whose browser title is set to the current page's name on every load, postbacks
 * included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core;

namespace EPiServer.MobilePack
{
    public class MobileMaps : EditPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Title = this.CurrentPage.PageName;
        }
    }
}
