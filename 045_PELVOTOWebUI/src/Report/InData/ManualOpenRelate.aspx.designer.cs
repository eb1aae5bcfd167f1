namespace PELVOTO.WebUI.Report.InData {
    
    
    public partial class ManualOpenRelate {
    }
}
