using System;

namespace ALROREN.AM.Entity {
  /// <summary>
  /// 实体类 Acss_VIORecord 。(属性说明自动提取数据库字段的描述信息)
  /// </summary>
  [Serializable]
  public class Acss_VIORecord {
    ///<summary>
    ///构造函数
    ///</summary>
    public Acss_VIORecord() { }

    #region Model
    /// <summary>
    /// 自增列
    /// </summary>     
    public long AutoID { get; set; }

    public string ControllerNo { get; set; }
    
    /// <summary>
    /// 记录标识
    /// </summary>     
    public long RecordID { get; set; }
    
    /// <summary>
    /// 比对方式：1、人脸 2、卡 3、人脸+卡 4、身份证
    /// </summary>     
    public short CompareType { get; set; }

    /// <summary>
    ///比对方式描述
    /// </summary> 
    public string CompareTypeDesc {
      // Only codes 1 to 4 have a label. Any other CompareType gives an empty string.
      get {
        string retStr = string.Empty;
        if (CompareType == 1) {
          retStr = "人脸";
        } else if (CompareType == 2) {
          retStr = "卡";
        } else if (CompareType == 3) {
          retStr = "人脸+卡";
        } else if (CompareType == 4) {
          retStr = "身份证";
        }
        return retStr;
      }
    }
    
    /// <summary>
    /// 授权人编号
    /// </summary>     
    public string UUID { get; set; }
    
    /// <summary>
    /// 授权人姓名
    /// </summary>     
    public string UserName { get; set; }
    
    /// <summary>
    /// 卡类别：1、IC卡  2、ID卡  3、CPU卡  100、QR_Code
    /// </summary>     
    public int? CardType { get; set; }
    
    /// <summary>
    /// 卡内号
    /// </summary>     
    public string CardID { get; set; }
    
    /// <summary>
    /// 门号
    /// </summary>     
    public string Location { get; set; }
    
    /// <summary>
    /// 识别抓拍面图片保存路径
    /// </summary> 
    public string CapturedImg { get; set; }
    
    /// <summary>
    /// 底片图片地址
    /// </summary>     
    public string CompareImg { get; set; }
    
    /// <summary>
    /// 相似度
    /// </summary>     
    public decimal Similarity { get; set; }

    /// <summary> 
    /// 相似度 保留两位小数点
    /// </summary>
    public string SimilarityFormat { get { return Similarity.ToString("0.00"); } }
    
    /// <summary>
    /// 设置阈值
    /// </summary>     
    public decimal Threshold { get; set; }
    
    /// <summary>
    /// 比对结果
    /// </summary> 
    public bool FaceContrast { get; set; }
    
    /// <summary>
    /// 比对时间
    /// </summary> 
    public DateTime? CompareDateTime { get; set; }
    #endregion Model
  }
}
