<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="article2" Src="../../ArticleData/article2.ascx" %>
<!DOCTYPE html>
<html>
<head><title>帖子置顶</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc1:article2 id="Article21" runat="server" />
</form>
</body>
</html>
