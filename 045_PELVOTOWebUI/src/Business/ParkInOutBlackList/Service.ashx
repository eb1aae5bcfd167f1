<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkInOutBlackList.Service" %>
