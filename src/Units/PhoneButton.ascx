<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.PhoneButton" %>
<a href="tel:<%= PhoneNumber %>" data-role="button"><%= ButtonText %></a>
