<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkToll.ParkVipSet.Service" %>
