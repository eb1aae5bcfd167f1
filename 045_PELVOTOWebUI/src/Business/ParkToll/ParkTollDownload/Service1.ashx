<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkToll.ParkTollDownload.Service1" %>
