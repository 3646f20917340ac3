<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user_del" %>
<!DOCTYPE html>
<html>
<head><title>删除用户</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除该用户及其帖子、短信、上传文件和管理日志？</p>
<asp:Button id="Button1" runat="server" Text="确定删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" />
<asp:HyperLink id="HyperLink1" runat="server">用户列表</asp:HyperLink>
</form>
</body>
</html>
