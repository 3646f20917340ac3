<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="article1" Src="../../ArticleData/article1.ascx" %>
<!DOCTYPE html>
<html>
<head><title>帖子存档</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc1:article1 id="Article11" runat="server" />
</form>
</body>
</html>
