<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutUser.UserLogin" %>
<table>
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/register.aspx">注册</asp:HyperLink></td></tr>
<tr><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" /> <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/forgetpass.aspx">忘记密码</asp:HyperLink></td></tr>
<tr><td>保存登录</td><td><asp:RadioButtonList id="CookieDate" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">不保存</asp:ListItem><asp:ListItem Value="1">保存一天</asp:ListItem>
<asp:ListItem Value="30">保存一月</asp:ListItem><asp:ListItem Value="365">保存一年</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button id="LoginHavier" runat="server" Text="登录" /> <asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../WebSource/BBS/bbshelp.aspx">帮助</asp:HyperLink></td></tr>
</table>
