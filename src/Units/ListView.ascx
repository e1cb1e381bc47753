<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.ListView" %>
<ul data-role="listview"<%= ApplyPageTheme ? " data-theme=\"" + CurrentPage["Theme"] + "\"" : "" %>>
    <li data-role="list-divider"><%= Title %></li>
    <% foreach (var page in EPiServer.DataFactory.Instance.GetChildren(CurrentPage.PageLink)) { %>
    <li><a href="<%= page.LinkURL %>"><%= page.PageName %></a></li>
    <% } %>
</ul>
