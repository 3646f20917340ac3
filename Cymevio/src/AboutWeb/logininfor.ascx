<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.logininfor" %>
<p>登录成功，3秒后返回。</p>
