<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkInOutParams.ParamsService" %>
