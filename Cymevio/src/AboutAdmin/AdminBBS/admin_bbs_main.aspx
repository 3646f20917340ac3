<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main" %>
<!DOCTYPE html>
<html>
<head><title>论坛版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="MainOrder" HeaderText="序号" />
<asp:BoundColumn DataField="MainTitle" HeaderText="名称" />
<asp:BoundColumn DataField="MainContent" HeaderText="简介" />
<asp:BoundColumn DataField="MainManager" HeaderText="版主" />
<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_edit.aspx?id={0}" />
<asp:HyperLinkColumn Text="版主" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_manager.aspx?id={0}" />
<asp:HyperLinkColumn Text="图片" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="../AdminImage/admin_news_images.aspx?id={0}&aboutype=5" />
<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_del.aspx?id={0}" />
</Columns>
</asp:DataGrid>
<table id="TABLE1" runat="server">
<tr><td>名称</td><td><asp:TextBox id="title" runat="server" /></td></tr>
<tr><td>简介</td><td><asp:TextBox id="content" runat="server" /></td></tr>
<tr><td>序号</td><td><asp:TextBox id="order" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="添加版块" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_bbs_main.aspx">版块添加成功，请返回..</asp:HyperLink></td></tr>
</table>
<a href="../mainboard.aspx">后台首页</a>
</form>
</body>
</html>
