<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Monitor.service" %>
