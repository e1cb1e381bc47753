// Stand-in for the CMS host's web controls, built on System.Web's own.
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core;

namespace EPiServer.Web.WebControls
{
    /// <summary>
    /// Shows one property of the page that PageLink names, else of the current page.
    /// </summary>
    public class Property : Control
    {
        public string PropertyName { get; set; }
        public PageReference PageLink { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            var page = this.PageLink != null ? DataFactory.Instance.GetPage(this.PageLink) : ((PageBase)Page).CurrentPage;
            writer.Write(page[this.PropertyName]);
        }
    }

    /// <summary>
    /// Lists the pages it is bound to, one ItemTemplate each.
    /// </summary>
    public class PageList : Repeater
    {
    }

    /// <summary>
    /// The page that an editor picks, by its id.
    /// </summary>
    public class InputPageReference : TextBox
    {
        public PageReference PageLink
        {
            get { return PageReference.Parse(this.Text); }
        }
    }
}

namespace EPiServer.UI.WebControls
{
    public class ToolButton : Button
    {
    }
}
