<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkAudit.PubAuditCheckPort.Service" %>
