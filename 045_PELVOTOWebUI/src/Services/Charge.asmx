<%@ WebService Language="C#" Class="PELVOTO.WebUI.Services.Charge" %>
