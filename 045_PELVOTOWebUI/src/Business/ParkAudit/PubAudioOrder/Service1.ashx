<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder.Service1" %>
