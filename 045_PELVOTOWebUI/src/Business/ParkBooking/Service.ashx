<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkBooking.Service" %>
