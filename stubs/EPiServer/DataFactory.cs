// Stand-in for the CMS host: the page store, loaded once from App_Data/Content.xml, and the
// base classes of its pages and user controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Hosting;
using System.Web.UI;
using System.Xml.Linq;
using EPiServer.Core;
using EPiServer.PlugIn;

namespace EPiServer
{
    /// <summary>
    /// Gives the pages of the site's page tree.
    /// </summary>
    public class DataFactory
    {
        public static readonly DataFactory Instance = new DataFactory();

        internal readonly XDocument Content = XDocument.Load(HostingEnvironment.MapPath("~/App_Data/Content.xml"));
        internal readonly List<PageData> Pages = new List<PageData>();

        private DataFactory()
        {
            foreach (var e in this.Content.Root.Elements("page"))
            {
                var page = new PageData
                {
                    PageLink = PageReference.Parse((string)e.Attribute("id")),
                    ParentLink = PageReference.Parse((string)e.Attribute("parent")),
                    PageName = (string)e.Attribute("name"),
                    PageTypeName = (string)e.Attribute("type"),
                    PageGuid = (Guid)e.Attribute("guid"),
                    LinkURL = (string)e.Attribute("template") + "?id=" + (string)e.Attribute("id")
                };
                foreach (var p in e.Elements("property"))
                {
                    var type = (string)p.Attribute("type");
                    page.Properties[(string)p.Attribute("name")] =
                        type == "int" ? (int)p : type == "PageReference" ? PageReference.Parse(p.Value) : (object)p.Value;
                }
                this.Pages.Add(page);
            }
        }

        /// <summary>
        /// The page that pageLink names; throws when there is none.
        /// </summary>
        public PageData GetPage(PageReference pageLink)
        {
            var page = this.Pages.FirstOrDefault(p => p.PageLink == pageLink);
            if (page == null) throw new ArgumentException("No page " + pageLink);
            return page;
        }

        /// <summary>
        /// The children of pageLink in their sort order.
        /// </summary>
        public List<PageData> GetChildren(PageReference pageLink)
        {
            return this.Pages.Where(p => p.ParentLink == pageLink).ToList();
        }
    }

    public class PageSetupEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A page of the site: the request's "id" names its page.
    /// </summary>
    public class PageBase : Page
    {
        /// <summary>
        /// Raised for every page before its Load.
        /// </summary>
        public static event Action<PageBase, PageSetupEventArgs> PageSetup;

        static PageBase()
        {
            // The host starts each page plug-in once.
            foreach (var type in PlugInLocator.Search(typeof(PagePlugInAttribute)))
            {
                type.GetMethod("Initialize").Invoke(null, new object[] { 0 });
            }
        }

        public PageData CurrentPage
        {
            get { return DataFactory.Instance.GetPage(PageReference.Parse(Request["id"])); }
        }

        protected override void OnPreInit(EventArgs e)
        {
            if (PageSetup != null) PageSetup(this, new PageSetupEventArgs());
            base.OnPreInit(e);
        }
    }

    /// <summary>
    /// A page that editors can edit and preview.
    /// </summary>
    public class EditPage : PageBase
    {
    }

    public class UserControlBase : UserControl
    {
        /// <summary>
        /// The page of the page that holds the control.
        /// </summary>
        public PageData CurrentPage
        {
            get { return ((PageBase)Page).CurrentPage; }
        }
    }
}
