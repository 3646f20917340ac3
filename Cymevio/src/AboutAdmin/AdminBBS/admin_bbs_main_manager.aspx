<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_manager" %>
<!DOCTYPE html>
<html>
<head><title>版主</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>版块 <asp:Label id="eid" runat="server" />：<asp:Label id="title" runat="server" /></p>
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="MainAdminName" HeaderText="版主" />
<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_main_managerdel.aspx?id=<%# DataBinder.Eval(Container.DataItem,"MainAdminId") %>&amp;type=<%# Convert.ToInt32(Request.QueryString["id"]) %>&amp;name=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"MainAdminName").ToString()) %>'>删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:TextBox id="name" runat="server" /> <asp:Button id="Button1" runat="server" Text="添加版主" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server">版主添加成功，请返回..</asp:HyperLink></td></tr>
</table>
<a href="admin_bbs_main.aspx">论坛版块</a>
</form>
</body>
</html>
