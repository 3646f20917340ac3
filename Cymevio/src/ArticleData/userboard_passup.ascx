<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_passup" %>
<table id="TABLE1" runat="server">
<tr><td>旧密码</td><td><asp:TextBox id="oldpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="oldpass" ErrorMessage="请填写旧密码" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox id="newpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="newpass" ErrorMessage="请填写新密码" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox id="newpass1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="newpass1" ErrorMessage="请确认新密码" />
<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="newpass1" ControlToCompare="newpass" ErrorMessage="两次输入的密码不一致" /></td></tr>
<tr><td></td><td><asp:Button id="ButtonPass" runat="server" Text="修改密码" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td>密码修改成功，下次登录请使用新密码。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../WebSource/BBS/user_board1.aspx">返回用户中心</asp:HyperLink></td></tr>
</table>
