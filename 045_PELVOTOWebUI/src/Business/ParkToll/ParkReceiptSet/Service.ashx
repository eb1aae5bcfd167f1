<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkToll.ParkReceiptSet.Service" %>
