<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="article3" Src="../../ArticleData/article3.ascx" %>
<!DOCTYPE html>
<html>
<head><title>帖子删除</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc1:article3 id="Article31" runat="server" />
</form>
</body>
</html>
