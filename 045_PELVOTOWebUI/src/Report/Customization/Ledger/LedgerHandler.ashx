<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Report.Customization.Ledger.LedgerHandler" %>
