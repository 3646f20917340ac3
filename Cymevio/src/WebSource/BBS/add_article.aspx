<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.add_article" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebaradd" Src="../../AboutWeb/sitebaradd.ascx" %>
<%@ Register TagPrefix="uc1" TagName="add_article" Src="../../ArticleData/add_article.ascx" %>
<!DOCTYPE html>
<html>
<head><title>发表新帖</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebaradd id="Sitebaradd1" runat="server" />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<uc1:add_article id="Add_Article1" runat="server" />
</form>
</body>
</html>
