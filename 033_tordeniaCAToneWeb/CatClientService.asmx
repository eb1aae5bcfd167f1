<%@ WebService Language="C#" Class="tordenia.CATone.Web.CatClientService" %>
