// Codes the BLL names and no file holds. Where the sources give no number, the choice is said beside it.
namespace MELTERIA.BLL
{
    /// <summary>比对方式 of a face-terminal pass. The sources give no numbers; these lie above the
    /// local compare codes 1-5 the face services produce, so those still fall to the default branch.</summary>
    public enum PassCompareType : short
    {
        IDPass = 11,
        CardIDPass = 12,
        IDPPass = 13,
        QRCodePass = 14,
        WDPass = 15
    }

    /// <summary>刷卡类型, as the face services write CardType: 0 card, 1 ID card, 2 QR code, 3 face;
    /// manual ID entry has no code there and takes 4.</summary>
    public enum SwipeCardType
    {
        Card = 0,
        IDCard = 1,
        QRCode = 2,
        Face = 3,
        IDCARDManual = 4
    }

    /// <summary>Status a face enrolment is sent to its controllers with: 1 add, 6 removal (the DAL marks
    /// a removed face Status=6); a visitor's face is taken off its devices.</summary>
    public enum ControlAssignType : short
    {
        Visitor = 6
    }

    /// <summary>Download state of a face or finger on a controller (the DAL reads 0 as waiting).</summary>
    public enum DownLoadStatus
    {
        Waiting = 0,
        Success = 1
    }

    /// <summary>Temperature-controller module kinds (温控 / 口罩检测); the sources give no numbers.</summary>
    public enum DeviceType
    {
        体温测量度设备 = 1,
        口罩检测 = 2
    }
}
