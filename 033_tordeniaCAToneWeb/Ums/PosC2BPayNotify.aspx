<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Ums.PosC2BPayNotify" %>
