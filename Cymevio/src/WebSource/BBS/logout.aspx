<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.WebSource.BBS.logout" %>
