using System;

namespace ALROREN.AM.Entity {
  /// <summary>
  /// 实体类 Acss_FaceEnroll 。(属性说明自动提取数据库字段的描述信息)
  /// </summary>
  [Serializable]
  public class Acss_FaceEnroll {
    ///<summary>
    ///构造函数
    ///</summary>
    public Acss_FaceEnroll() { }

    #region Model
    /// <summary>
    /// 从认证设备端推送的实体外键编号
    /// </summary>     
    public string UUID { get; set; }
    
    /// <summary>
    /// 姓名
    /// </summary>     
    public string UserName { get; set; }
    
    /// <summary>
    /// 登记时间
    /// </summary>     
    public DateTime RegisterTime { get; set; }
    
    /// <summary>
    /// 录入人脸失效时间(为空表示永久有效)
    /// </summary>     
    public DateTime? ExpiryTime { get; set; }
    
    /// <summary>
    /// 人脸是否失效(是否已过期：已过期=TRUE)
    /// </summary>     
    public bool IsExpired { get { return ExpiryTime.HasValue && ExpiryTime.Value < DateTime.Now; } }
    
    /// <summary>
    /// 卡类别，1：ID卡 2：IC卡 3：CPU卡 100：二维码  
    /// </summary>     
    public short? CardType { get; set; }
    
    /// <summary>
    /// 卡信息,二维码或者身份证号
    /// </summary>     
    public string CardID { get; set; }
    
    /// <summary>
    /// 认证方式:  0：代表人脸  1：代表卡  2：代表按钮
    /// </summary>     
    public short CertificationType { get; set; }
    
    /// <summary>
    /// 性别:  0：未知 ；1：男  2：女
    /// </summary>     
    public short? Gender { get; set; }

    /// <summary>
    /// 性别描述
    /// </summary>
    public string GenderDesc {
      // A null Gender and any value other than 0, 1 or 2 both give an empty string. 0 gives "不详".
      get {
        string genderDesc = string.Empty;
        if (Gender != null) {
          if (Gender == 0) {
            genderDesc = "不详";
          } else if (Gender == 1) {
            genderDesc = "男";
          } else if (Gender == 2) {
            genderDesc = "女";
          }
        }
        return genderDesc;
      }
    }

    public string FaceImgData { get; set; }
    
    public string FaceFeature { get; set; }
    
    public short Status { get; set; }
    
    /// <summary>
    /// 是否授权所有门禁
    /// </summary>     
    public bool AllGrant { get; set; }
    
    public int? GrantID { get; set; }
    
    /// <summary>
    /// 备注
    /// </summary>     
    public string Remark { get; set; }
    
    /// <summary>
    /// 创建人
    /// </summary>     
    public int? COperID { get; set; }
    
    /// <summary>
    /// 创建日期
    /// </summary>     
    public DateTime? CDateTime { get; set; }
    
    /// <summary>
    /// 最后修改人
    /// </summary>     
    public int? LMOperID { get; set; }
    
    /// <summary>
    /// 最后修改日期
    /// </summary>     
    public DateTime? LMDateTime { get; set; }
    #endregion Model
  }
}
