<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboardinc" Src="../../AboutWeb/userboardinc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboard_passup" Src="../../ArticleData/userboard_passup.ascx" %>
<!DOCTYPE html>
<html>
<head><title>修改密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:userboardinc id="Userboardinc1" runat="server" />
<uc1:userboard_passup id="Userboard_passup1" runat="server" />
</form>
</body>
</html>
