<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Deploy.Forms.LEDService" %>
