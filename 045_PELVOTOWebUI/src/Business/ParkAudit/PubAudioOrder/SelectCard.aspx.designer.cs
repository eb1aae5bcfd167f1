namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder {
    
    
    public partial class SelectCard {
    }
}
