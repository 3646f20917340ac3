<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file_detail" %>
<!DOCTYPE html>
<html>
<head><title>文件详情</title></head>
<body>
<p>类型：<asp:Label id="ftype" runat="server" /> 大小：<asp:Label id="fsize" runat="server" /> 时间：<asp:Label id="fdate" runat="server" /></p>
<p><%= FileInfor %></p>
<asp:HyperLink id="HyperLink2" runat="server">删除</asp:HyperLink> <a href="admin_bbs_file.aspx">上传文件</a>
</body>
</html>
