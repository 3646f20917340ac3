<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_message" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Label id="LabelNo" runat="server" Visible="false" />
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="False" Width="100%">
<Columns>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetPower(DataBinder.Eval(Container.DataItem,"MessageReadIf").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="标题"><ItemTemplate><a href='message_det.aspx?id=<%# DataBinder.Eval(Container.DataItem,"MessageId") %>'><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"MessageTitle").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="MessageSender" HeaderText="发件人" />
<asp:BoundColumn DataField="MessageSendTime" HeaderText="时间" />
<asp:TemplateColumn><ItemTemplate><a href='message_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"MessageId") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
