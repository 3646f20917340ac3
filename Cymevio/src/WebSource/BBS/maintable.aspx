<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.maintable" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebarlist" Src="../../AboutWeb/sitebarlist.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleList" Src="../../ArticleData/ArticleList.ascx" %>
<!DOCTYPE html>
<html>
<head><title>版面</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebarlist id="Sitebarlist1" runat="server" />
<p><asp:Label id="MainBoardText" runat="server" /> 版主：<%=boardmanager%></p>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<uc1:ArticleList id="ArticleList1" runat="server" />
</form>
</body>
</html>
