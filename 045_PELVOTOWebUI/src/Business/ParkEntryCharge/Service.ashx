<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkEntryCharge.Service" %>
