<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_imagesdel" %>
<!DOCTYPE html>
<html>
<head><title>删除图片</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server"><tr><td>删除该图片？ <asp:Button id="Button1" runat="server" Text="确定删除" /> <asp:HyperLink id="HyperLink2" runat="server">返回图片列表</asp:HyperLink></td></tr></table>
<table id="TABLE2" runat="server" visible="false"><tr><td><asp:Label id="Label1" runat="server" /></td></tr></table>
</form>
</body>
</html>
