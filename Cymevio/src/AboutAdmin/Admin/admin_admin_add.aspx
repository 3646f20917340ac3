<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_add" %>
<!DOCTYPE html>
<html>
<head><title>添加管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:TextBox id="count" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="count" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="word" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="word" ErrorMessage="请输入密码" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox id="email" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="email" ErrorMessage="请输入邮箱" /><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*(\.\w+)*" ErrorMessage="邮箱格式不对" /></td></tr>
<tr><td>权限</td><td><asp:DropDownList id="power" runat="server"><asp:ListItem Value="0">普通管理员</asp:ListItem><asp:ListItem Value="2">高级管理员</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>频道</td><td><asp:CheckBoxList id="managelist" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="添加" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_admin.aspx">管理员列表</asp:HyperLink></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:Label id="Label6" runat="server" /><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_admin.aspx">返回管理员列表</asp:HyperLink> 频道：<asp:Label id="Labelist" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
