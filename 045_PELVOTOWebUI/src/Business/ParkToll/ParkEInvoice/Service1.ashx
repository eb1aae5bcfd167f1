<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkToll.ParkEInvoice.Service1" %>
