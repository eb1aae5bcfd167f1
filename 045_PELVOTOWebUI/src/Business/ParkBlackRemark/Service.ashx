<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkBlackRemark.Service" %>
