<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bbs_search" Src="../../ArticleData/bbs_search.ascx" %>
<!DOCTYPE html>
<html>
<head><title>论坛搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:bbs_search id="Bbs_search1" runat="server" />
</form>
</body>
</html>
