<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.WXPayNotifyV3" %>
