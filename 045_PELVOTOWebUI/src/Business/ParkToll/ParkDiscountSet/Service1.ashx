<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkToll.ParkDiscountSet.Service1" %>
