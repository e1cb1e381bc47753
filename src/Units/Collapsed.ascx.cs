/*
 * User control holding the settings of a collapsible block: a header, its XHTML content and
 * whether it starts collapsed, with no logic in its code.
 */
using System;
using EPiServer.SpecializedProperties;
using System.Xml.Serialization;
using EPiServer.Editor;
using EPiServer.DynamicContent;
using EPiServer.Web.WebControls;

namespace EPiServer.MobilePack.Units
{
    public class Collapsed : UserControlBase
    {
        public bool CollapsedByDefault { get; set; }
        public string Header { get; set; }
        public PropertyXhtmlString Content { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
