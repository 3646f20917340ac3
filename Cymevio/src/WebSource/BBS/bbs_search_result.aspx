<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bbs_search_result" Src="../../ArticleData/bbs_search_result.ascx" %>
<!DOCTYPE html>
<html>
<head><title>搜索结果</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:search_include id="Filedel1" runat="server" />
<uc1:bbs_search_result id="Bbs_search_result1" runat="server" />
</form>
</body>
</html>
