<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_log" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head><title>管理日志</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="LogTime" HeaderText="时间" />
<asp:BoundColumn DataField="LogAdminName" HeaderText="操作人" />
<asp:BoundColumn DataField="LogToUser" HeaderText="用户" />
<asp:BoundColumn DataField="LogBoardid" HeaderText="版块" />
<asp:BoundColumn DataField="LogAnnounceid" HeaderText="帖子" />
<asp:BoundColumn DataField="LogContent" HeaderText="内容" />
<asp:BoundColumn DataField="LogIp" HeaderText="IP" />
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" UrlPaging="true" />
<a href="../mainboard.aspx">后台首页</a>
</form>
</body>
</html>
