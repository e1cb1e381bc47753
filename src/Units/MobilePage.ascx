<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.MobilePage" %>
<form id="Form1" runat="server">
    <h1><EPiServer:Property ID="Property1" PropertyName="PageName" PageLink="<%# Src.PageLink %>" runat="server" /></h1>
    <EPiServer:Property ID="Property2" PropertyName="MainBody" PageLink="<%# Src.PageLink %>" runat="server" />
    <% if (!IsMainSitePage) { %>
    <% if (PrevPage() != null) { %><a href="<%= PrevPage().LinkURL %>" class="prev"><%= PrevPage().PageName %></a><% } %>
    <% if (NextPage() != null) { %><a href="<%= NextPage().LinkURL %>" class="next"><%= NextPage().PageName %></a><% } %>
    <a href="<%= GetSiteData().LinkURL %>" class="site"><%= GetSiteData().PageName %></a>
    <% } %>
    <footer>
        <EPiServer:Property ID="FooterTextProp" PropertyName="FooterText" PageLink="<%# GetSiteData().PageLink %>" runat="server" />
        <EPiServer:Property ID="FooterNavigationProp" PropertyName="FooterNavigation" PageLink="<%# GetSiteData().PageLink %>" runat="server" />
    </footer>
</form>
