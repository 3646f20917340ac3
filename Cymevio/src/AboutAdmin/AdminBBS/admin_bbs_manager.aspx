<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_manager" %>
<!DOCTYPE html>
<html>
<head><title>版主</title></head>
<body>
<p>版主按版块设置：在论坛版块列表中点击该版块的“版主”，添加或删除版主。版主须是已注册的用户。</p>
<a href="admin_bbs_main.aspx">论坛版块</a> <a href="../mainboard.aspx">后台首页</a>
</body>
</html>
