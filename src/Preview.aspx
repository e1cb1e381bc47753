<%@ Page Language="C#" Inherits="EPiServer.MobilePack.Preview" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="ViewType" AutoPostBack="true" runat="server" />
        <iframe id="InnerFrame" runat="server"></iframe>
    </form>
</body>
</html>
