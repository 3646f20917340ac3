<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_inforup" %>
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:Label id="username" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="usermale" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="男孩">男孩</asp:ListItem>
<asp:ListItem Value="女孩">女孩</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>邮箱</td><td><asp:TextBox id="useremail" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox id="useroicq" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:TextBox id="userhomepage" runat="server" /></td></tr>
<tr><td>签名</td><td><asp:TextBox id="usersign" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td>资料修改成功。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/user_board2.aspx">返回</asp:HyperLink></td></tr>
</table>
