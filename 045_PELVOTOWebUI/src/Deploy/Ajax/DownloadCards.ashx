<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Deploy.Ajax.DownloadCards" %>
