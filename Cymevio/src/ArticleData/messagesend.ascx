<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.messagesend" %>
<table id="Table1" runat="server">
<tr><td>收件人</td><td><asp:TextBox id="take" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox id="title" runat="server" Columns="50" /></td></tr>
<tr><td>内容</td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="8" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="发送" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td>短消息已发送。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/user_board4.aspx">我的短消息</asp:HyperLink></td></tr>
</table>
