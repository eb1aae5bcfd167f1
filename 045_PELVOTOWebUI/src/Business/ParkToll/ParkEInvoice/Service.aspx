<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkToll.ParkEInvoice.Service" %>
