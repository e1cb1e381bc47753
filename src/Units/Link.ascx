<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.Link" %>
<a href="<%= LinkUrl %>" data-role="button"<%= IsExternal ? " rel=\"external\"" : "" %><%= Dialog ? " data-rel=\"dialog\"" : "" %>><%= Text %></a>
