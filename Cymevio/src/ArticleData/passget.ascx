<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.passget" %>
<table id="TABLE2" runat="server">
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" /> <asp:Button id="Button1" runat="server" Text="取回密码" /></td></tr>
<tr><td colspan="2">临时密码将发送到您的注册邮箱。</td></tr>
</table>
<table id="TABLE4" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" /></td></tr>
</table>
