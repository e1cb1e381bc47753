<%@ Page Language="C#" Inherits="EPiServer.PageBase" %>
<%@ Import Namespace="EPiServer.PlugIn" %>
<script runat="server">
    // Stand-in for the CMS host's edit mode: the action window of the page "id" shows the user
    // control of each action-window plug-in.
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        foreach (var type in PlugInLocator.Search(typeof(GuiPlugInAttribute)))
        {
            var plugIn = (GuiPlugInAttribute)type.GetCustomAttributes(typeof(GuiPlugInAttribute), false)[0];
            if (plugIn.Area == PlugInArea.ActionWindow) ActionWindow.Controls.Add(LoadControl(plugIn.Url));
        }
    }
</script>
<!DOCTYPE html>
<html>
<body>
    <form id="ActionWindow" runat="server"></form>
</body>
</html>
