<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.TakeImage" %>
<input type="file" accept="image/*" capture="camera" />
