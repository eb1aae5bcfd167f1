<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkCoupon.Service" %>
