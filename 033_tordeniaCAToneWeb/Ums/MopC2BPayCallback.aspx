<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Ums.MopC2BPayCallback" %>
