namespace PELVOTO.WebUI.Business.ParkArea {
    
    
    public partial class ParkAreaCount {
    }
}
