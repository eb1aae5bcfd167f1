<%@ WebHandler Language="C#" Class="TordeNia.CardSystem.Role.WebUI.WebManage.service.MenuLoader" %>
