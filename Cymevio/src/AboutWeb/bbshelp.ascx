<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.bbshelp" %>
<h3>论坛帮助</h3>
<ul>
<li>注册：点击页首的“注册”，填写用户名、密码和电子邮件，注册信息会发到您的邮箱。</li>
<li>登录：在页首或<a href="login.aspx">登录页</a>输入用户名和密码，可选择保存登录的时间。忘记密码可在<a href="forgetpass.aspx">找回密码</a>取得临时密码。</li>
<li>发帖：进入版面后点击“发表新帖”；在帖子里点击“回复”。标题至少2个字，内容至少3个字。作者本人和版主可以编辑帖子。</li>
<li>上传：可上传 gif、jpg、jpeg、bmp、png、rar、txt、doc、zip 文件。每发一帖增加上传空间，普通会员单个文件最大150K。图片自动插入帖子。</li>
<li>UBB：[IMG]图片地址[/IMG] 显示图片；[URL=地址]文字[/URL] 或 [URL]地址[/URL] 显示链接。</li>
<li>用户中心：查看我的帖子、修改资料和密码、短消息和上传的文件。</li>
</ul>
