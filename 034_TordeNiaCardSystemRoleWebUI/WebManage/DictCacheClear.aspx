<%@ Page Language="C#" AutoEventWireup="true" Inherits="TordeNia.CardSystem.Role.WebUI.WebManage.DictCacheClear" %>
