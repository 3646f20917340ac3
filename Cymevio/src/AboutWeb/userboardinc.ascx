<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.userboardinc" %>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/user_board1.aspx">我的主题</asp:HyperLink> |
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../WebSource/BBS/user_board2.aspx">我的资料</asp:HyperLink> |
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../WebSource/BBS/user_board3.aspx">修改密码</asp:HyperLink> |
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="../WebSource/BBS/user_board4.aspx">我的短消息</asp:HyperLink> |
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="../WebSource/BBS/user_board5.aspx">我的上传</asp:HyperLink>
<hr>
