<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_article" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Label id="LabelNo" runat="server" Visible="false" />
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="False" Width="100%">
<Columns>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetPower(DataBinder.Eval(Container.DataItem,"ArticleState").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="主题"><ItemTemplate><a href='<%# FormatString(DataBinder.Eval(Container.DataItem,"ArticleType").ToString(),DataBinder.Eval(Container.DataItem,"ArticleId").ToString()) %>'><%# DataBinder.Eval(Container.DataItem,"ArticleMotif") %></a></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ArticleReplyNum" HeaderText="回复" />
<asp:BoundColumn DataField="ArticleVisited" HeaderText="人气" />
<asp:TemplateColumn HeaderText="最后回复"><ItemTemplate><%# GetReply(DataBinder.Eval(Container.DataItem,"ArticleReplyName")) %> <%# DataBinder.Eval(Container.DataItem,"ArticleDateOrder") %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
