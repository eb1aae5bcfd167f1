<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Ums.CcbPayCallback" %>
