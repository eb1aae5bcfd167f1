<%@ Application Language="C#" Inherits="TordeNia.CardSystem.Role.WebUI.Global" %>
