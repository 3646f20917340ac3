<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.filedel" %>
<table id="TABLE3" runat="server">
<tr><td>文件已删除。 <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/user_board5.aspx">返回我的上传</asp:HyperLink></td></tr>
</table>
