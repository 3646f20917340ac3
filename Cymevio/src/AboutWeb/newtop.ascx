<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.newtop" %>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/newtopic.gif" AlternateText="发表新帖" />
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../images/reply.gif" AlternateText="回复" />
