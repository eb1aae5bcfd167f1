namespace PELVOTO.WebUI.Report.Customization.Day {
}
