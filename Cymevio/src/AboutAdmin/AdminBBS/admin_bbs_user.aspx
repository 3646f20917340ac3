<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head><title>用户</title></head>
<body>
<form id="Form1" method="post" runat="server">
用户名 <asp:TextBox id="username" runat="server" /> <asp:Button id="usersearch" runat="server" Text="查找" />
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="用户名"><ItemTemplate><a href='admin_bbs_user_det.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UserId") %>&amp;page=<%# AspNetPager1.CurrentPageIndex %>'><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"UserCount").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="UserEmail" HeaderText="邮箱" />
<asp:BoundColumn DataField="UserPost" HeaderText="发帖" />
<asp:TemplateColumn HeaderText="权限"><ItemTemplate><%# GetPower(DataBinder.Eval(Container.DataItem,"UserLevel").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetLock(DataBinder.Eval(Container.DataItem,"UserLock").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="UserRegtime" HeaderText="注册时间" />
<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_user_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UserId") %>&amp;name=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"UserCount").ToString()) %>&amp;page=<%# AspNetPager1.CurrentPageIndex %>'>删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" UrlPaging="true" />
<a href="../mainboard.aspx">后台首页</a>
</form>
</body>
</html>
