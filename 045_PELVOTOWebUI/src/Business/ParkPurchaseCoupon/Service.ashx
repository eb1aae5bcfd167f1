<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkPurchaseCoupon.Service" %>
