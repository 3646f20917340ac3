<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article4" %>
<table id="TABLE2" runat="server">
<tr><td>帖子</td><td><asp:Label id="announceid" runat="server" /> 版块 <asp:Label id="borderid" runat="server" /> 主题 <asp:Label id="returnid" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:Label id="author" runat="server" /></td></tr>
<tr><td>屏蔽</td><td><asp:RadioButtonList id="iflock" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">解除屏蔽</asp:ListItem>
<asp:ListItem Value="1">屏蔽该用户</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>操作理由</td><td><asp:TextBox id="reason" runat="server" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="确定" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td>操作成功。
<asp:HyperLink id="HyperLink1" runat="server">返回版块</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server">返回主题</asp:HyperLink></td></tr>
</table>
