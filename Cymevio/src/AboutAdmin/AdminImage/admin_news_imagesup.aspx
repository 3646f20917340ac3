<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_imagesup" %>
<!DOCTYPE html>
<html>
<head><title>添加图片</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<input id="myFile" type="file" runat="server" /> <input id="Upload" type="submit" value="上传" runat="server" /> (JPG)
<p><asp:Label id="LabelError" runat="server" /></p>
<asp:HyperLink id="HyperLink2" runat="server">返回图片列表</asp:HyperLink>
</form>
</body>
</html>
