<%@ Page Language="C#" Inherits="EPiServer.MobilePack.modules.MobilePack.Img" %>
<img src="<%= ImgPath %>" style="max-width: <%= MaxWidth %>px" alt="" />
