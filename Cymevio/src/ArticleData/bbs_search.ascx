<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.bbs_search" %>
<table>
<tr><td>关键字</td><td><asp:TextBox id="title" runat="server" /> <asp:DropDownList id="type" runat="server">
<asp:ListItem Value="0">搜索标题</asp:ListItem>
<asp:ListItem Value="1">搜索内容</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td>作者</td><td><asp:TextBox id="author" runat="server" /></td></tr>
<tr><td>论坛</td><td><asp:DropDownList id="board" runat="server" /></td></tr>
<tr><td>日期</td><td><asp:DropDownList id="dateyear" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="搜索" /></td></tr>
</table>
