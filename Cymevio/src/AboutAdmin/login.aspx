<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.login" %>
<%@ Register TagPrefix="uc1" TagName="login" Src="../AboutAdminData/login.ascx" %>
<!DOCTYPE html>
<html>
<head><title>后台登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:login id="login1" runat="server" />
</form>
</body>
</html>
