<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Alipay.AlipayTradeCreateNotify" %>
