<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article1" %>
<table id="TABLE2" runat="server">
<tr><td>帖子</td><td><asp:Label id="announceid" runat="server" /> 版块 <asp:Label id="borderid" runat="server" /> 主题 <asp:Label id="returnid" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:Label id="author" runat="server" /> <asp:Label id="author1" runat="server" Visible="false" /> 发表于 <asp:Label id="pubtime" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox id="title" runat="server" Columns="60" /></td></tr>
<tr><td>内容</td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td>存档栏目</td><td><asp:DropDownList id="smalltype" runat="server" /></td></tr>
<tr><td>操作理由</td><td><asp:TextBox id="reason" runat="server" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="存档" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td>存档成功。
<asp:HyperLink id="HyperLink1" runat="server">返回版块</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server">返回主题</asp:HyperLink></td></tr>
</table>
