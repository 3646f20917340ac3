<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminHelp.admin_help" %>
<!DOCTYPE html>
<html>
<head><title>后台帮助</title></head>
<body>
<h3>后台帮助</h3>
<p>登录：输入用户名、密码和图片中的四位验证码。忘记密码时可取回临时密码，它会发到管理员的注册邮箱，登录后请修改密码。</p>
<p>管理员设置（XYZASP）：添加、编辑、删除管理员。高级管理员拥有全部权限；普通管理员只能进入分配给他的频道。不能删除最后一个高级管理员。</p>
<p>论坛设置（D10）：版块、版主、用户、上传文件、管理日志。</p>
<p><a href="../mainboard.aspx">返回后台首页</a></p>
</body>
</html>
