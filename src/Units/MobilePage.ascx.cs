/*
 * User control rendering a given page, Src, inside a MobileBase page; previous, next and site data
 * come from the hosting page's MobileBase methods, and data binding runs just before rendering.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core;
using EPiServer.Web.WebControls;
using EPiServer.MobilePack.Core;

namespace EPiServer.MobilePack.Units
{
    public class MobilePage : UserControlBase
    {
        protected EPiServer.Web.WebControls.Property Property1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected EPiServer.Web.WebControls.Property Property2;
        protected EPiServer.Web.WebControls.Property FooterTextProp;
        protected EPiServer.Web.WebControls.Property FooterNavigationProp;

        public PageData Src
        { get; set; }

        protected bool IsMainSitePage
        {
            get {
                // Src must be set before this is read; it tests Src itself, not the hosting page.
                return Src.PageTypeName == "[MobilePack] Mobile Site";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            this.DataBind();
        }

        protected PageData PrevPage()
        {
            // The hosting page must derive from MobileBase; its own IsMainSitePage check still
            // applies, so on the main site page this gives null.
            return (Page as MobileBase).PrevPage(Src);
        }

        protected PageData NextPage()
        {
            return (Page as MobileBase).NextPage(Src);
        }

        protected PageData GetSiteData()
        {
            return (Page as MobileBase).GetSiteData();
        }

    }
}
