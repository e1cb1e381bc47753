using System;
using System.Collections.Generic;
using EPiServer.Web.WebControls;
using EPiServer.Core;
using EPiServer.MobilePack.Core;
using System.Linq;

namespace EPiServer.MobilePack
{
    /// <summary>
    /// Connect page listing children of a starting point, with drill-down through the srcid and
    /// Depth query values.
    /// </summary>
    public class MobileConnect : MobileBase
    {
        protected EPiServer.Web.WebControls.Property Property1;
        protected EPiServer.Web.WebControls.PageList PageList1;
        protected EPiServer.Web.WebControls.Property Property2;
        protected EPiServer.Web.WebControls.Property Property3;

        protected PageReference StartingPoint
        {
            get
            {
                // A srcid in the query overrides the page's StartingPoint property; Parse throws
                // on malformed values.
                if (Request["srcid"] != null)
                {
                    return PageReference.Parse(Request["srcid"]);
                }
                return this.CurrentPage["StartingPoint"] as PageReference;
            }
        }

        /// <summary>
        /// The current menu depth, based on the querystring (defaults to 0 / site root)
        /// </summary>
        protected int CurrentDepth
        {
            get
            {
                if (Request["Depth"] != null)
                {
                    // int.Parse throws on a non-numeric Depth value.
                    return int.Parse(Request["Depth"]);
                }
                return 0;
            }
        }

        /// <summary>
        /// Whether to show the 'structure' menu option on the connect page (based on depth of site page)
        /// </summary>
        protected bool ShowMenu
        {
            // MaxDepth must hold an int on the page; a missing value fails the cast. With MaxDepth
            // 2, depths 0 and 1 show the menu.
            get { return this.CurrentDepth < (int)this.CurrentPage["MaxDepth"]; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }


        public override PageData PrevPage()
        {
            // With srcid present, navigation is relative to that starting point rather than to
            // this page.
            if (Request["srcid"] == null) return base.PrevPage();
            else return PrevPage(this.StartingPoint);
        }

        public override PageData NextPage()
        {
            if (Request["srcid"] == null) return base.NextPage();
            else return NextPage(this.StartingPoint);
        }

        protected List<PageData> GetPages()
        {
            // The starting point follows srcid when it is given.
            return DataFactory.Instance.GetChildren(this.StartingPoint).ToList();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Binding after base prerender lets markup expressions read the final state.
            this.DataBind();
        }
    }
}
