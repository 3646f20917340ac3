<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.article_det" %>
<%@ Register TagPrefix="uc1" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitebardet" Src="../../AboutWeb/sitebardet.ascx" %>
<%@ Register TagPrefix="uc1" TagName="newtop" Src="../../AboutWeb/newtop.ascx" %>
<%@ Register TagPrefix="uc1" TagName="article_det" Src="../../ArticleData/article_det.ascx" %>
<!DOCTYPE html>
<html>
<head><title>帖子</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:indexhead id="Indexhead1" runat="server" />
<uc1:sitebardet id="Sitebardet1" runat="server" />
<uc1:newtop id="Newtop1" runat="server" />
<uc1:article_det id="Article_det1" runat="server" />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../../images/reply.gif" AlternateText="回复" />
<asp:ImageButton id="ImageButton11" runat="server" ImageUrl="../../images/newtopic.gif" AlternateText="发表新帖" />
<asp:ImageButton id="ImageButton22" runat="server" ImageUrl="../../images/reply.gif" AlternateText="回复" />
</form>
</body>
</html>
