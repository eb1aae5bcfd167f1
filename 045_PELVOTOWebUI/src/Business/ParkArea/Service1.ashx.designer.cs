namespace PELVOTO.WebUI.Business.ParkArea {
}
