<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_del" %>
<!DOCTYPE html>
<html>
<head><title>删除版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除该版块及其版主、帖子和管理日志？</p>
<asp:Button id="Button1" runat="server" Text="确定删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" />
<a href="admin_bbs_main.aspx">论坛版块</a>
</form>
</body>
</html>
