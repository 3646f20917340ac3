<%@ Application Language="c#" Inherits="Cymevio.Global" %>
