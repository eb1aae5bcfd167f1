<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.LogonService" %>
