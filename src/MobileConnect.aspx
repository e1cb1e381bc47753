<%@ Page Language="C#" MasterPageFile="MobileMaster.Master" Inherits="EPiServer.MobilePack.MobileConnect" %>
<asp:Content ContentPlaceHolderID="BodyContents" runat="server">
    <h1><EPiServer:Property ID="Property1" PropertyName="PageName" runat="server" /></h1>
    <h2><EPiServer:Property ID="Property3" PropertyName="Header" runat="server" /></h2>
    <EPiServer:Property ID="Property2" PropertyName="MainBody" runat="server" />
    <EPiServer:PageList ID="PageList1" DataSource="<%# GetPages() %>" runat="server">
        <ItemTemplate>
            <a href="<%# Eval("LinkURL") %>"><%# Eval("PageName") %></a>
            <asp:HyperLink Visible="<%# ShowMenu %>" NavigateUrl='<%# CurrentPage.LinkURL + "&srcid=" + Eval("PageLink") + "&Depth=" + (CurrentDepth + 1) %>' Text="Structure" CssClass="structure" runat="server" />
        </ItemTemplate>
    </EPiServer:PageList>
    <% if (PrevPage() != null) { %><a href="<%= PrevPage().LinkURL %>" class="prev"><%= PrevPage().PageName %></a><% } %>
    <% if (NextPage() != null) { %><a href="<%= NextPage().LinkURL %>" class="next"><%= NextPage().PageName %></a><% } %>
</asp:Content>
