<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebaradd" %>
<p><a href="index.aspx">论坛首页</a> &gt;&gt; <a href="maintable.aspx?id=<%=MainBoardDetLink%>"><asp:Label id="MainBoardText" runat="server" /></a> &gt;&gt; 发表新帖</p>
