<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELTERIA.WebUI.CardCommonManage.ParkInDataAdd" %>
