<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_passedit" %>
<!DOCTYPE html>
<html>
<head><title>修改我的密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>旧密码</td><td><asp:TextBox id="wordo" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="wordo" ErrorMessage="请输入旧密码" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox id="wordn" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="wordn" ErrorMessage="请输入新密码" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox id="wordnr" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="wordnr" ErrorMessage="请确认新密码" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:Label id="Label6" runat="server" /><a href="../mainboard.aspx">返回后台首页</a></td></tr>
</table>
</form>
</body>
</html>
