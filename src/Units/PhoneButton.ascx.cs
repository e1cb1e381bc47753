/*
 * Dynamic content plugin listed as [MobilePack] Phone Button; it holds the button text and phone
 * number that its ascx view renders, with no logic in code.
 */
using System;
using EPiServer.DynamicContent;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EPiServer.MobilePack.Units
{
    [DynamicContentPlugIn(
        DisplayName="[MobilePack] Phone Button",
        ViewUrl="~/modules/MobilePack/Units/PhoneButton.ascx",
        SortIndex=42500)]
    public class PhoneButton : UserControlBase
    {
        public string ButtonText { get; set; }
        public string PhoneNumber { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
