<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboardinc" Src="../../AboutWeb/userboardinc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboard_message" Src="../../ArticleData/userboard_message.ascx" %>
<!DOCTYPE html>
<html>
<head><title>我的短消息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:userboardinc id="Userboardinc1" runat="server" />
<uc1:userboard_message id="Userboard_message1" runat="server" />
</form>
</body>
</html>
