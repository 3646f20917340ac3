<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.logine" %>
<p>登录失败：用户名或密码错误。<a href="login.aspx">重新登录</a> <a href="forgetpass.aspx">忘记密码</a></p>
