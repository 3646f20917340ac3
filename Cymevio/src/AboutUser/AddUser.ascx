<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutUser.AddUser" %>
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="username" ErrorMessage="请填写用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="password" ErrorMessage="请填写密码" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox id="password1" runat="server" TextMode="Password" />
<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="password1" ControlToCompare="password" ErrorMessage="两次密码不一致" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="usermale" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Selected="True">男孩</asp:ListItem><asp:ListItem>女孩</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="useremail" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="useremail" ErrorMessage="请填写电子邮件" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="useremail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /></td></tr>
<tr><td>OICQ</td><td><asp:TextBox id="useroicq" runat="server" Text="0" /></td></tr>
<tr><td>主页</td><td><asp:TextBox id="userhomepage" runat="server" /></td></tr>
<tr><td>签名</td><td><asp:TextBox id="usersign" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="注册" /> <asp:Label id="lblMessage" runat="server" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td>注册成功，注册信息已发到您的电子邮箱，5秒后返回<a href="index.aspx">论坛首页</a>。</td></tr>
</table>
