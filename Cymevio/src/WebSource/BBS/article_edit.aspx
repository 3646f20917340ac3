<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.article_edit" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebaredit" Src="../../AboutWeb/sitebaredit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Article_edit" Src="../../ArticleData/Article_edit.ascx" %>
<!DOCTYPE html>
<html>
<head><title>编辑帖子</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebaredit id="Sitebaredit1" runat="server" />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<uc1:Article_edit id="Add_Article1" runat="server" />
</form>
</body>
</html>
