<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userboardinc" Src="../../AboutWeb/userboardinc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="filedetail" Src="../../ArticleData/filedetail.ascx" %>
<!DOCTYPE html>
<html>
<head><title>文件详细</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:userboardinc id="Userboardinc1" runat="server" />
<uc1:filedetail id="Filedetail1" runat="server" />
</form>
</body>
</html>
