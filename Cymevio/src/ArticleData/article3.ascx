<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article3" %>
<table id="TABLE2" runat="server">
<tr><td>帖子</td><td><asp:Label id="announceid" runat="server" /> 版块 <asp:Label id="borderid" runat="server" /> 主题 <asp:Label id="returnid" runat="server" /> 上级 <asp:Label id="parentid" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:Label id="title" runat="server" /> 作者 <asp:Label id="author" runat="server" /> <asp:Label id="LabelB" runat="server" /></td></tr>
<tr><td>操作理由</td><td><asp:TextBox id="reason" runat="server" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="删除" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td>删除成功。
<asp:HyperLink id="HyperLink1" runat="server">返回版块</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server">返回主题</asp:HyperLink></td></tr>
</table>
