<%@ Page Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.logout" %>
