<%@ Page Language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="logine" Src="../../AboutWeb/logine.ascx" %>
<!DOCTYPE html>
<html>
<head><title>登录失败</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:logine id="Logine1" runat="server" />
</form>
</body>
</html>
