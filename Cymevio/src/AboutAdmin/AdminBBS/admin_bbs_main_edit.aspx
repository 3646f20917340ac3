<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_edit" %>
<!DOCTYPE html>
<html>
<head><title>编辑版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>编号</td><td><asp:Label id="eid" runat="server" /></td></tr>
<tr><td>名称</td><td><asp:TextBox id="title" runat="server" /></td></tr>
<tr><td>简介</td><td><asp:TextBox id="content" runat="server" /></td></tr>
<tr><td>序号</td><td><asp:TextBox id="order" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_bbs_main.aspx">版块修改成功，请返回..</asp:HyperLink></td></tr>
</table>
<a href="admin_bbs_main.aspx">论坛版块</a>
</form>
</body>
</html>
