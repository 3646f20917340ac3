<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_del" %>
<!DOCTYPE html>
<html>
<head><title>删除管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除该管理员？</p>
<asp:Button id="Button1" runat="server" Text="确定删除" />
<asp:Label id="Label6" runat="server" /> <a href="admin_admin.aspx">返回管理员列表</a>
</form>
</body>
</html>
