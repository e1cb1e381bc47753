/*
 * Admin action window plugin where editors list, add, edit and delete the redirection rules of the
 * current page in a grid. Every request reloads the page's rules as the grid's data source along
 * with the visitor groups, and binding happens on the first load or after a command. Each row is
 * keyed by visitor group, which finds the row's rule in the reloaded list. Saving reads the chosen
 * group and destination from the edit row and hands them to RedirectionRule.UpdateRules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EPiServer;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Globalization;
using EPiServer.Personalization;
using EPiServer.PlugIn;
using EPiServer.Web;
using EPiServer.Web.WebControls;
using EPiServer.MobilePack.Core;
using EPiServer.Personalization.VisitorGroups;
using EPiServer.UI;


namespace EPiServer.MobilePack.Units
{
    [GuiPlugIn(
        Area = PlugInArea.ActionWindow,
        Url = "~/modules/MobilePack/Units/RedirectionPlugin.ascx",
        DisplayName = "Redirection",
        RequiredAccess = Security.AccessLevel.Administer)]
    public class RedirectionPlugin : UserControlBase
    {
        protected EPiServer.UI.WebControls.ToolButton AddRowButton;
        protected System.Web.UI.WebControls.DataGrid Grid;

        protected List<VisitorGroup> VGList
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The data source is rebuilt on every request; the row handlers find a row's rule in
            // this freshly loaded list by the visitor group kept as the row's key.
            Grid.DataSource = RedirectionRule.LoadForPage(this.CurrentPage); 

            var store = new VisitorGroupStore();
            VGList = store.List().ToList();

            if (!IsPostBack) DataBind();
        }   

        protected void AddNewRow(object sender, EventArgs e)
        {

            // The blank rule is inserted at index 0, so its row is the first one and opens in edit
            // mode.
            this.Grid.EditItemIndex = 0;
            (Grid.DataSource as List<RedirectionRule>).Insert(0, new RedirectionRule());
            this.Grid.DataBind();
        }

        protected bool ButtonEnabled(int rowIndex)
        {
            return true;
        }

        protected void CancelEditing(System.Object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            this.Grid.DataSource = RedirectionRule.LoadForPage(this.CurrentPage);

            // Reloading drops any blank row added by AddNewRow, since that row was never saved.
            Grid.EditItemIndex = -1;
            this.Grid.DataBind();
        }

        protected void DeleteRow(System.Object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Found by the row's key, as a new blank row shifts the grid rows; the blank row has no rule.
            var rule = (Grid.DataSource as List<RedirectionRule>).FirstOrDefault(r => r.VisitorGroup == (string)Grid.DataKeys[e.Item.ItemIndex]);

            //remove the rule
            if (rule != null) RedirectionRule.DeleteRule(rule.Id);

            this.Grid.DataSource = RedirectionRule.LoadForPage(this.CurrentPage);
            this.Grid.DataBind();
        }

        private PageReference GetRef(Guid g)
        {
            var pm = PermanentLinkMapStore.Find(g) as PermanentPageLinkMap;
            if (pm == null) return PageReference.EmptyReference;

            return pm.PageReference;
        }

        protected string GetPageName(Guid g)
        {
            // A page that is gone shows no name, so that its rule can still be edited or deleted.
            var pref = GetRef(g);
            return pref == PageReference.EmptyReference ? string.Empty : DataFactory.Instance.GetPage(pref).PageName;
        }

        protected void EditRow(System.Object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //this is an edit request
            Grid.EditItemIndex = (Grid.DataSource as List<RedirectionRule>).FindIndex(r => r.VisitorGroup == (string)Grid.DataKeys[e.Item.ItemIndex]);
            // The edit index is the rule's position in the reloaded list; when FindIndex finds
            // nothing it gives -1, and no row is in edit mode.
            this.Grid.DataBind();
        }

        protected void SaveRow(System.Object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The edit template is expected to put the group dropdown at Controls[1] of the first
            // cell and the page picker at Controls[1] of the second.
            DropDownList ddl = e.Item.Cells[0].Controls[1] as DropDownList;
            var p = e.Item.Cells[1].Controls[1] as InputPageReference;

            // Rules are matched by group, so choosing another group in the dropdown creates or
            // updates that group's rule and leaves the old group's rule as it was.
            RedirectionRule.UpdateRules(this.CurrentPage, ddl.SelectedValue, p.PageLink);

            Grid.EditItemIndex = -1;
            this.Grid.DataSource = RedirectionRule.LoadForPage(this.CurrentPage);
            this.Grid.DataBind();
        }
    }
}
