<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.errorinfor" %>
<table id="Table1" runat="server" visible="false"><tr><td>错误：您没有管理这个帖子的权限。</td></tr></table>
<table id="Table2" runat="server" visible="false"><tr><td>错误：您的帐号已被锁定，不能发表文章。</td></tr></table>
<table id="Table3" runat="server" visible="false"><tr><td>错误：收信人不存在。</td></tr></table>
<table id="Table4" runat="server" visible="false"><tr><td>错误：这不是您的短消息或文件，不能查看或删除。</td></tr></table>
<table id="Table5" runat="server" visible="false"><tr><td>错误：您的上传空间已用完。<a href="user_board5.aspx">我的上传</a></td></tr></table>
<p><a href="javascript:history.back()">返回</a> <a href="index.aspx">论坛首页</a></p>
