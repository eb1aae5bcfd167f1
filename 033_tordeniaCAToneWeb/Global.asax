<%@ Application Language="C#" Inherits="tordenia.CATone.Web.Global" %>
