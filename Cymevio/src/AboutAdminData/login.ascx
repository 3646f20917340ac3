<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdminData.login" %>
<table>
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="username" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="password" ErrorMessage="请输入密码" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox id="check" runat="server" MaxLength="4" /><img src="<%= ResolveUrl("../AboutAdmin/imagecome.aspx") %>?t=<%= DateTime.Now.Ticks %>" alt="验证码" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="登录" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../AboutAdmin/AdminPanel/admin_forget.aspx">忘记密码</asp:HyperLink> <asp:Label id="Label4" runat="server" ForeColor="Red" /></td></tr>
</table>
