<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_edit" %>
<!DOCTYPE html>
<html>
<head><title>编辑管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>编号</td><td><asp:Label id="eid" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:Label id="count" runat="server" /><asp:Label id="eword" runat="server" Visible="false" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox id="word" runat="server" TextMode="Password" />（不改请留空）</td></tr>
<tr><td>邮箱</td><td><asp:TextBox id="email" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="email" ErrorMessage="请输入邮箱" /><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*(\.\w+)*" ErrorMessage="邮箱格式不对" /></td></tr>
<tr><td>权限</td><td><asp:DropDownList id="power" runat="server"><asp:ListItem Value="0">普通管理员</asp:ListItem><asp:ListItem Value="2">高级管理员</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>频道</td><td><asp:CheckBoxList id="managelist" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_admin.aspx">管理员列表</asp:HyperLink></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:Label id="Label6" runat="server" /><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_admin.aspx">返回</asp:HyperLink> 频道：<asp:Label id="Labelist" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
