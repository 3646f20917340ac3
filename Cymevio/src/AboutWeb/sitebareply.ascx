<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebareply" %>
<p><a href="index.aspx">论坛首页</a> &gt;&gt; <a href="maintable.aspx?id=<%=MainBoardDetLink%>"><asp:Label id="MainBoardText" runat="server" /></a> &gt;&gt; <a href="article_det.aspx?id=<%=MainBoardDetLink%>&aid=<%=MainBoardTitleLink%>"><asp:Label id="MainBoardTitle" runat="server" /></a> &gt;&gt; 回复</p>
