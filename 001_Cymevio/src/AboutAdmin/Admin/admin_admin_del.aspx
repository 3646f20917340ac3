<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_del" %>
<!DOCTYPE html>
<html>
<head><title>删除管理员</title></head>
<body>
<asp:Label id="Label6" runat="server" /> <a href="admin_admin.aspx">返回管理员列表</a>
</body>
</html>
