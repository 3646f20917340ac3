<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.messagedetail" %>
<table id="TABLE3" runat="server">
<tr><td>标题</td><td><asp:Label id="title" runat="server" /></td></tr>
<tr><td>发件人</td><td><asp:Label id="name" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label id="sendate" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:Label id="content" runat="server" /></td></tr>
<tr><td></td><td><a href='message_send.aspx?name=<%= Server.UrlEncode(name.Text) %>'>回复</a>
<a href='message_del.aspx?id=<%= Server.UrlEncode(Request.QueryString["id"]) %>'>删除</a>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/user_board4.aspx">返回收件箱</asp:HyperLink></td></tr>
</table>
