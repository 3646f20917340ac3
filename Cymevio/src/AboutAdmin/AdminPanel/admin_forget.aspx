<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminPanel.admin_forget" %>
<!DOCTYPE html>
<html>
<head><title>取回管理密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>用户名 <asp:TextBox id="username" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="username" ErrorMessage="请输入用户名" />
<asp:Button id="Button1" runat="server" Text="取回密码" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../login.aspx">返回登录</asp:HyperLink></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
