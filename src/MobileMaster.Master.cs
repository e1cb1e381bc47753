/*
 * Master page for the mobile templates, exposing the head control and the head and body
 * placeholders that content pages fill; it holds no logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EPiServer.Core;
using EPiServer.MobilePack.Core;
namespace EPiServer.MobilePack
{
    public class MobileMaster : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder Head;
        protected ContentPlaceHolder BodyContents;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
