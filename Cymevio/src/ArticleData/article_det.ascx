<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Article_Det" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<table id="Table1" runat="server" visible="false" width="100%" border="1">
<tr><td><asp:Label id="author" runat="server" /><br><asp:Label id="UserPower" runat="server" /><br>积分：<asp:Label id="UserPost" runat="server" /></td>
<td><b><asp:Label id="title" runat="server" /></b> <asp:Label id="date" runat="server" /><hr>
<asp:Label id="content" runat="server" /><hr><asp:Label id="UserSignMain" runat="server" /><br>
<a href="reply_article.aspx?id=<%=id%>&aid=<%=aid%>">回复</a> <a href="article_edit.aspx?id=<%=id%>&aid=<%=aid%>">编辑</a>
| 版主：<a href="article1.aspx?id=<%=id%>&aid=<%=aid%>">存档</a> <a href="article2.aspx?id=<%=id%>&aid=<%=aid%>">置顶</a>
<a href="article3.aspx?id=<%=id%>&aid=<%=aid%>">删除</a> <a href="article4.aspx?id=<%=id%>&aid=<%=aid%>">锁定作者</a></td></tr>
</table>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="False" Width="100%" ShowHeader="False">
<Columns>
<asp:TemplateColumn><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"ArticleAuthor") %><br><%# GetPower(DataBinder.Eval(Container.DataItem,"UserLevel").ToString()) %><br>积分：<%# DataBinder.Eval(Container.DataItem,"UserPost") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><b><%# DataBinder.Eval(Container.DataItem,"ArticleMotif") %></b> <%# DataBinder.Eval(Container.DataItem,"ArticleDate") %><hr>
<%# ArticleUbb.UbbReplace(DataBinder.Eval(Container.DataItem,"ArticleContent").ToString()) %><hr><%# ArticleUbb.UbbReplace(DataBinder.Eval(Container.DataItem,"UserSign").ToString()) %><br>
<a href='article_edit.aspx?id=<%# id %>&aid=<%# DataBinder.Eval(Container.DataItem,"ArticleId") %>'>编辑</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" UrlPaging="true" />
