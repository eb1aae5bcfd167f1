<%@ Page Language="C#" Inherits="tordenia.CATone.Web.HttpServices.Notification" %>
