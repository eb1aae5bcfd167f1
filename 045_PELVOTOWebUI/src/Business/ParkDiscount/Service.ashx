<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkDiscount.Service" %>
