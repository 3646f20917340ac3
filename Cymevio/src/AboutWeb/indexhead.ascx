<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.indexhead" %>
<table id="TABLE1" runat="server">
<tr><td>
用户名 <asp:TextBox id="username" runat="server" Columns="12" />
密码 <asp:TextBox id="password" runat="server" TextMode="Password" Columns="12" />
<asp:DropDownList id="CookieDate" runat="server">
<asp:ListItem Value="0">不保存</asp:ListItem>
<asp:ListItem Value="1">保存一天</asp:ListItem>
<asp:ListItem Value="30">保存一月</asp:ListItem>
<asp:ListItem Value="365">保存一年</asp:ListItem>
</asp:DropDownList>
<asp:Button id="LoginHavier" runat="server" Text="登录" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/register.aspx">注册</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/forgetpass.aspx">忘记密码</asp:HyperLink>
</td></tr>
</table>
<table id="TABLE2" runat="server">
<tr><td>
欢迎您，<asp:Label id="lusername" runat="server" />
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../WebSource/BBS/user_board1.aspx">用户中心</asp:HyperLink>
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="../WebSource/BBS/user_board4.aspx">短消息</asp:HyperLink>
<asp:HyperLink id="HyperLink7" runat="server" Visible="false" NavigateUrl="../WebSource/BBS/user_board4.aspx" />
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="../WebSource/BBS/logout.aspx">退出</asp:HyperLink>
</td></tr>
</table>
<asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="../WebSource/BBS/index.aspx">论坛首页</asp:HyperLink>
<asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="../WebSource/BBS/bbs_search.aspx">搜索</asp:HyperLink>
<asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="../WebSource/BBS/bbshelp.aspx">帮助</asp:HyperLink>
<hr>
