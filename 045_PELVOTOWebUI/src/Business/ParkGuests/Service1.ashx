<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkGuests.Service1" %>
