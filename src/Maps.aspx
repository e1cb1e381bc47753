<%@ Page Language="C#" MasterPageFile="MobileMaster.Master" Inherits="EPiServer.MobilePack.MobileMaps" %>
<asp:Content ContentPlaceHolderID="BodyContents" runat="server">
    <h1><%= CurrentPage.PageName %></h1>
    <%= CurrentPage["MainBody"] %>
</asp:Content>
