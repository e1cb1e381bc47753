/*
 * User control whose code behind is empty; what it shows comes from its markup.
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
using EPiServer.Web.WebControls;

namespace EPiServer.MobilePack.Units
{
    public class TakeImage : UserControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
