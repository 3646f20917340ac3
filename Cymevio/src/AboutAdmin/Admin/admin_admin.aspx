<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin" %>
<!DOCTYPE html>
<html>
<head><title>管理员列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="AdminCount" HeaderText="用户名" />
<asp:BoundColumn DataField="AdminEmail" HeaderText="邮箱" />
<asp:TemplateColumn HeaderText="权限"><ItemTemplate><%# GetPower(DataBinder.Eval(Container.DataItem,"AdminPower").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="AdminManage" HeaderText="频道" />
<asp:BoundColumn DataField="AdminLastLogin" HeaderText="最后登录" />
<asp:BoundColumn DataField="AdminLastLoginIp" HeaderText="登录IP" />
<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="AdminId" DataNavigateUrlFormatString="admin_admin_edit.aspx?id={0}" />
<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="AdminId" DataNavigateUrlFormatString="admin_admin_del.aspx?id={0}" />
</Columns>
</asp:DataGrid>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_admin_add.aspx">添加管理员</asp:HyperLink> <a href="../mainboard.aspx">后台首页</a>
</form>
</body>
</html>
