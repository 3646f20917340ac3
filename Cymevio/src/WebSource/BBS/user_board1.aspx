<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboardinc" Src="../../AboutWeb/userboardinc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboard_article" Src="../../ArticleData/userboard_article.ascx" %>
<!DOCTYPE html>
<html>
<head><title>我的主题</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:userboardinc id="Userboardinc1" runat="server" />
<uc1:userboard_article id="Userboard_article1" runat="server" />
</form>
</body>
</html>
