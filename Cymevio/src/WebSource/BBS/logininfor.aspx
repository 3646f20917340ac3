<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.logininfor" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="logininfor" Src="../../AboutWeb/logininfor.ascx" %>
<!DOCTYPE html>
<html>
<head><title>登录成功</title><meta http-equiv="refresh" content="3;URL=<%=filenameto%>"></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:logininfor id="Logininfor1" runat="server" />
<a href="<%=filenameto%>">返回</a>
</form>
</body>
</html>
