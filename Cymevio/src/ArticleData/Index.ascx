<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Index" %>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="False" Width="100%">
<Columns>
<asp:TemplateColumn>
<ItemTemplate><asp:Image runat="server" ImageUrl='<%# getimages(DataBinder.Eval(Container.DataItem,"MainId").ToString()) %>' Visible='<%# Convert.ToInt32(DataBinder.Eval(Container.DataItem,"JpgImages"))>0 %>' /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="论坛">
<ItemTemplate><a href='maintable.aspx?id=<%# DataBinder.Eval(Container.DataItem,"MainId") %>'><%# DataBinder.Eval(Container.DataItem,"MainTitle") %></a><br><%# DataBinder.Eval(Container.DataItem,"MainContent") %></ItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="ArticleCountTitle" HeaderText="主题" />
<asp:BoundColumn DataField="ArticleCountReply" HeaderText="回复" />
<asp:TemplateColumn HeaderText="版主">
<ItemTemplate><%# getModerator(DataBinder.Eval(Container.DataItem,"MainManager").ToString()) %></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
