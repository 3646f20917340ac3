<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_managerdel" %>
<!DOCTYPE html>
<html>
<head><title>删除版主</title></head>
<body>
<asp:HyperLink id="HyperLink2" runat="server" />
<asp:HyperLink id="HyperLink1" runat="server">版主列表</asp:HyperLink>
</body>
</html>
