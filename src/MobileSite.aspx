<%@ Page Language="C#" MasterPageFile="MobileMaster.Master" Inherits="EPiServer.MobilePack.MobileSite" %>
<asp:Content ContentPlaceHolderID="BodyContents" runat="server">
    <form id="Form1" runat="server">
        <h1><%= Title %></h1>
        <%= CurrentPage["MainBody"] %>
        <% if (PrevPage() != null) { %><a href="<%= PrevPage().LinkURL %>" class="prev"><%= PrevPage().PageName %></a><% } %>
        <% if (NextPage() != null) { %><a href="<%= NextPage().LinkURL %>" class="next"><%= NextPage().PageName %></a><% } %>
        <footer>
            <EPiServer:Property ID="FooterTextProp" PropertyName="FooterText" runat="server" />
            <EPiServer:Property ID="FooterNavigationProp" PropertyName="FooterNavigation" runat="server" />
        </footer>
    </form>
</asp:Content>
