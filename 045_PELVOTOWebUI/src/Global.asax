<%@ Application Language="C#" Inherits="PELVOTO.WebUI.Global" %>
