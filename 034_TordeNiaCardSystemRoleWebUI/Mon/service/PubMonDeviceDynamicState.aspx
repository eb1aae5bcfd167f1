<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELTERIA.WebUI.Mon.service.PubMonDeviceDynamicState" %>
