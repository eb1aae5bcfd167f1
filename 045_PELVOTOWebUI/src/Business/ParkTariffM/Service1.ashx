<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkTariffM.Service1" %>
