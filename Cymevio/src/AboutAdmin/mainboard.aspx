<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.mainboard" %>
<!DOCTYPE html>
<html>
<head><title>后台管理</title></head>
<body>
<h3>后台管理</h3>
<p>系统管理：<a href="Admin/admin_admin.aspx">管理员列表</a> | <a href="Admin/admin_admin_add.aspx">添加管理员</a> | <a href="Admin/admin_admin_passedit.aspx">修改我的密码</a> | <a href="AdminPanel/admin_forget.aspx">取回密码</a></p>
<p>论坛管理：<a href="AdminBBS/admin_bbs_main.aspx">论坛版块</a> | <a href="AdminBBS/admin_bbs_manager.aspx">版主</a> | <a href="AdminBBS/admin_bbs_user.aspx">用户</a> | <a href="AdminBBS/admin_bbs_file.aspx">上传文件</a> | <a href="AdminBBS/admin_bbs_log.aspx">管理日志</a></p>
<p>记录图片与附件：从记录所在的列表进入（论坛版块的图片见论坛版块列表）</p>
<p><a href="AdminHelp/admin_help.aspx">帮助</a> | <a href="logout.aspx">退出</a></p>
</body>
</html>
