<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.search_include" %>
<asp:TextBox id="searchfield" runat="server" /> <asp:Button id="ButtonSearch" runat="server" Text="搜索" /> <a href="bbs_search.aspx">高级搜索</a>
