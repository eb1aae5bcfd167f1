<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Api.EltaRo" %>
