<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_messagedel" %>
<table id="TABLE3" runat="server">
<tr><td>短消息已删除。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/user_board4.aspx">返回收件箱</asp:HyperLink></td></tr>
</table>
