<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_fileedit" %>
<!DOCTYPE html>
<html>
<head><title>更换附件</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<input id="myFile" type="file" runat="server" /> <input id="Upload" type="submit" value="上传" runat="server" />
<p><asp:Label id="LabelError" runat="server" /></p>
<asp:HyperLink id="HyperLink2" runat="server">返回附件</asp:HyperLink>
</form>
</body>
</html>
