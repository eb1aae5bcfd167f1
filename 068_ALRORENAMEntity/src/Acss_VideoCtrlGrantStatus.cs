using System;

namespace ALROREN.AM.Entity {

  /// <summary>
  /// CtrlVideoDoor管理表
  /// </summary>
  [Serializable]
  public class Acss_VideoCtrlGrantStatus {


    /// <summary>
    /// A plain holder with no conversion from rows. All values are set through the auto-properties.
    /// </summary>
    public Acss_VideoCtrlGrantStatus() {

    }

    #region 公共属性
    /// <summary>
    /// 控制器SN
    /// </summary>
    public string ControllerNo { get; set; }

    /// <summary>
    /// 控制器IP
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// 控制器端口
    /// </summary>
    public int PortNo { get; set; }

    public string SerialNo { get; set; }

    public string Location { get; set; }

    /// <summary>
    /// 授权状态
    /// </summary>
    public bool IsGrant { get; set; }
    #endregion
  }
}
