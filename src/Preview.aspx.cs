/*
 * Shows a site page inside a frame sized like a chosen device, so its mobile rendering can be seen
 * in a desktop browser. On the first load it fills the device list, points the frame at the
 * OrigUrl query value with InPreview appended, and restores the device last chosen in this
 * session. Choosing a device stores its list index in the session and sets the frame's width and
 * height in pixels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EPiServer.MobilePack
{
    public class Preview : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList ViewType;
        protected HtmlGenericControl InnerFrame;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postbacks included, so the handler is in place when the
            // change event is raised.
            ViewType.SelectedIndexChanged += new EventHandler(ViewType_SelectedIndexChanged);
            if (!IsPostBack)
            {
                ViewType.Items.Add(new ListItem("Low Res (640x480)", "2"));
                ViewType.Items.Add(new ListItem("Iphone Vertical", "3"));
                ViewType.Items.Add(new ListItem("Iphone Horizontal", "4"));
                ViewType.Items.Add(new ListItem("Ipad Vertical", "5"));
                ViewType.Items.Add(new ListItem("Ipad Horizontal", "6"));
                ViewType.Items.Add(new ListItem("Android HTC Desire Vertical", "7"));
                ViewType.Items.Add(new ListItem("Android HTC Desire Horizontal", "8"));
                ViewType.Items.Add(new ListItem("Blackberry 8830", "9"));


                //setup the url
                string origUrl = Request["OrigUrl"];
                if (IsSiteUrl(origUrl))
                {
                    // InPreview is appended with an ampersand, so OrigUrl is expected to carry a
                    // query string already; the framed page then sees InPreview and does not
                    // redirect back here.
                    InnerFrame.Attributes["src"] = origUrl + "&InPreview=true";
                }

                //check for stored settings
                if (Session["PreviewType"] != null)
                {
                    // The session holds the list index, not the value, which depends on the items
                    // being added in the same order each time.
                    ViewType.SelectedIndex = (int)Session["PreviewType"];
                    // Called directly because setting SelectedIndex in code raises no change
                    // event; this sizes the frame for the restored device.
                    ViewType_SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        private bool IsSiteUrl(string url)
        {
            Uri target;
            // A relative OrigUrl is resolved against this request's URL; an empty or malformed one
            // is rejected.
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(Request.Url, url, out target)) return false;

            // Only http or https URLs with the same host and port as this request pass;
            // "/page.aspx?id=5" resolves to this host and passes, while a URL on another host
            // fails.
            return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                && string.Equals(target.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
        }

        void ViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["PreviewType"] = ViewType.SelectedIndex;

            // A value with no matching case leaves the frame's size unchanged.
            switch (ViewType.SelectedValue)
            {
                case "2":
                    InnerFrame.Style["width"] = "640px";
                    InnerFrame.Style["height"] = "480px";
                    break;
                case "3":
                    InnerFrame.Style["width"] = "320px";
                    InnerFrame.Style["height"] = "480px";
                    break;
                case "4":
                    InnerFrame.Style["width"] = "480px";
                    InnerFrame.Style["height"] = "320px";
                    break;
                case "5":
                    InnerFrame.Style["width"] = "768px";
                    InnerFrame.Style["height"] = "1024px";
                    break;
                case "6":
                    InnerFrame.Style["width"] = "1024px";
                    InnerFrame.Style["height"] = "768px";
                    break;
                case "7":
                    InnerFrame.Style["width"] = "480px";
                    InnerFrame.Style["height"] = "800px";
                    break;
                case "8":
                    InnerFrame.Style["width"] = "800px";
                    InnerFrame.Style["height"] = "480px";
                    break;
                case "9":
                    InnerFrame.Style["width"] = "320px";
                    InnerFrame.Style["height"] = "240px";
                    break;
            }
        }


    }
}
