<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.filedetail" %>
<table id="TABLE3" runat="server">
<tr><td>类型</td><td><asp:Label id="ftype" runat="server" /></td></tr>
<tr><td>大小</td><td><asp:Label id="fsize" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label id="fdate" runat="server" /></td></tr>
<tr><td colspan="2"><%= FileInfor %></td></tr>
<tr><td colspan="2"><asp:HyperLink id="HyperLink1" runat="server">删除该文件</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/user_board5.aspx">返回我的上传</asp:HyperLink></td></tr>
</table>
