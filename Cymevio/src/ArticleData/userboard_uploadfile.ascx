<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_uploadfile" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Label id="LabelUpload" runat="server" />
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="False" Width="100%">
<Columns>
<asp:TemplateColumn HeaderText="文件"><ItemTemplate><a href='file_det.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UpfileId") %>'><%# getfilename(DataBinder.Eval(Container.DataItem,"UpfileFilename").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"><ItemTemplate><%# getfiletype(DataBinder.Eval(Container.DataItem,"UpfileFileType").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="UpfileFileSize" HeaderText="大小(B)" />
<asp:BoundColumn DataField="UpfileAddTime" HeaderText="时间" />
<asp:TemplateColumn><ItemTemplate><a href='file_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UpfileId") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
