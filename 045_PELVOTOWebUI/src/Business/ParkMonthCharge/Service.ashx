<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkMonthCharge.Service" %>
