<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user_det" %>
<!DOCTYPE html>
<html>
<head><title>用户资料</title></head>
<body>
<table>
<tr><td>编号</td><td><asp:Label id="userid" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:Label id="username" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:Label id="male" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:Label id="email" runat="server" /></td></tr>
<tr><td>OICQ</td><td><asp:Label id="oicq" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:Label id="homepage" runat="server" /></td></tr>
<tr><td>签名</td><td><asp:Label id="sign" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Label id="ip" runat="server" /></td></tr>
<tr><td>发帖</td><td><asp:Label id="post" runat="server" /></td></tr>
<tr><td>权限</td><td><asp:Label id="level" runat="server" /></td></tr>
<tr><td>状态</td><td><asp:Label id="iflock" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:Label id="regdate" runat="server" /></td></tr>
</table>
<asp:HyperLink id="HyperLink1" runat="server">用户列表</asp:HyperLink>
</body>
</html>
