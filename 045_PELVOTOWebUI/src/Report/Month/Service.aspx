<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Report.Month.Service" %>
