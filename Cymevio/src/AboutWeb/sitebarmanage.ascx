<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebarmanage" %>
<a href="index.aspx">论坛首页</a> &gt; <a href='maintable.aspx?id=<%= MainBoardDetLink %>'><asp:Label id="MainBoardText" runat="server" /></a> &gt; 帖子管理
