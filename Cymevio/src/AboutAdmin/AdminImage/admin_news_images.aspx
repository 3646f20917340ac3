<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_images" %>
<!DOCTYPE html>
<html>
<head><title>记录图片</title></head>
<body>
<asp:Panel id="PanelImages" runat="server"><asp:Label id="LabelPic" runat="server" /></asp:Panel>
<table id="TABLE1" runat="server"><tr><td>暂无图片</td></tr></table>
<asp:HyperLink id="HyperLink2" runat="server">添加图片</asp:HyperLink> <a href="../mainboard.aspx">后台首页</a>
</body>
</html>
