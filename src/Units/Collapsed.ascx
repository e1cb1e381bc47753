<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.Collapsed" %>
<div data-role="collapsible" data-collapsed="<%= CollapsedByDefault ? "true" : "false" %>">
    <h3><%= Header %></h3>
    <%= Content %>
</div>
