<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head><title>上传文件</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="LabelB" runat="server" />
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="文件"><ItemTemplate><a href='admin_bbs_file_detail.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UpfileId") %>'><%# DataBinder.Eval(Container.DataItem,"UpfileFilename") %></a></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="UpfileBoardID" HeaderText="版块" />
<asp:BoundColumn DataField="UpfileUsername" HeaderText="用户" />
<asp:BoundColumn DataField="UpfileFileType" HeaderText="类型" />
<asp:BoundColumn DataField="UpfileFileSize" HeaderText="大小" />
<asp:BoundColumn DataField="UpfileAddTime" HeaderText="时间" />
<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_file_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UpfileId") %>&amp;page=<%# AspNetPager1.CurrentPageIndex %>'>删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" UrlPaging="true" />
<a href="../mainboard.aspx">后台首页</a>
</form>
</body>
</html>
