using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using tordenia.os.Pub.Device;

namespace tordenia.os.Custom.Zalronia
{
#if REPEATED_COPY // PersonnelCardInfo stands fuller (and is the one used) in PersonnelCardInfo.cs
    /// <summary>
    /// 人员（储位）IC卡
    /// </summary>
    public class PersonnelCardInfo
    {
        /// <summary>
        /// 储位编号
        /// </summary>
        [Required]
        [StringLength(16)]
        public string storageCode { set; get; }

        /// <summary>
        /// FF~FF的不同值为智能货架设备的定位值
        /// Zone8即硬件第9区域，A~G对应硬件第1到7区域
        /// Row如果电子标签为单排则为1（默认值），如果电子标签为双排则不同的行依次为2，3，4等
        /// Bin即储位第几行
        /// IC卡通讯返回的16位编号为8位序列号+26指纹共24位指纹数据
        /// </summary>
        [Required]
        [StringLength(256)]
        public string locationCode { set; get; }
        
        /// <summary>
        /// device卡类型0、人员IC卡、1储位IC卡
        /// </summary>
        public int device { get; set; }
    }
#endif

    /// <summary>
    /// Data-access side for IC cards. It is not a WCF contract, so it is only reachable in-process.
    /// </summary>
    public interface PersonnelCardDao
    {
        /// <summary>
        /// Returns every card row; there is no paging or filter argument.
        /// </summary>
        List<PersonnelCardInfo> GetPersonnelCards();
    }

    /// <summary>
    /// Service-level mirror of PersonnelCardDao with the same signature. Keep the two in step when
    /// either changes.
    /// </summary>
    public interface PersonnelCardService
    {
        List<PersonnelCardInfo> GetPersonnelCards();
    }
}
