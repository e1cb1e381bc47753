/*
 * Page that reads the ImgPath and MaxWidth query values into fields; a missing or non-numeric
 * MaxWidth leaves it at 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.SpecializedProperties;

namespace EPiServer.MobilePack.modules.MobilePack
{
    public class Img : Page
    {
        protected string ImgPath;
        protected int MaxWidth;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.ImgPath = Request.QueryString["ImgPath"];
            int.TryParse(Request.QueryString["MaxWidth"], out this.MaxWidth);
        }
    }
}
