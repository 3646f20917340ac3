<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file_del" %>
<!DOCTYPE html>
<html>
<head><title>删除文件</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除该文件？</p>
<asp:Button id="Button1" runat="server" Text="确定删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" NavigateUrl="admin_bbs_file.aspx">文件删除成功，请返回..</asp:HyperLink>
<asp:HyperLink id="HyperLink1" runat="server">上传文件</asp:HyperLink>
</form>
</body>
</html>
