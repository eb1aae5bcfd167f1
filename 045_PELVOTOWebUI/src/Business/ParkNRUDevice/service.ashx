<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkNRUDevice.service" %>
