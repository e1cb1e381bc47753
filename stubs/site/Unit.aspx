<%@ Page Language="C#" Inherits="EPiServer.MobilePack.Core.MobileBase" ValidateRequest="false" %>
<%@ Import Namespace="EPiServer.Core" %>
<%@ Import Namespace="EPiServer.SpecializedProperties" %>
<script runat="server">
    // Stand-in for the CMS host rendering a unit on the page "id": it loads
    // ~/modules/MobilePack/Units/<unit>.ascx and sets its properties from the query string.
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        var unit = LoadControl("~/modules/MobilePack/Units/" + Request.QueryString["unit"] + ".ascx");
        foreach (string key in Request.QueryString)
        {
            var property = unit.GetType().GetProperty(key);
            if (property == null) continue;
            var value = Request.QueryString[key];
            var type = property.PropertyType;
            property.SetValue(unit,
                type == typeof(bool) ? bool.Parse(value)
                : type == typeof(PageReference) ? PageReference.Parse(value)
                : type == typeof(PageData) ? EPiServer.DataFactory.Instance.GetPage(PageReference.Parse(value))
                : type == typeof(PropertyXhtmlString) ? new PropertyXhtmlString(value)
                : (object)value, null);
        }
        Controls.Add(unit);
    }
</script>
