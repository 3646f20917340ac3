<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.reply_article" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebareply" Src="../../AboutWeb/sitebareply.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Reply_Article" Src="../../ArticleData/Reply_Article.ascx" %>
<!DOCTYPE html>
<html>
<head><title>回复帖子</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebareply id="Sitebareply1" runat="server" />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../../images/reply.gif" AlternateText="回复" />
<uc1:Reply_Article id="Add_Article1" runat="server" />
</form>
</body>
</html>
