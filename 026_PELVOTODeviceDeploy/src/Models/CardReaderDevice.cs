/*
 * Describes a card reader device: validation attributes on its editable fields, a reader-type
 * lookup cached for the whole process, and the DeviceBase overrides that supply its type, prefix
 * and display values. Saving enforces a unique number and a unique serial port per PC, then passes
 * the object to the repository that RepositoryService creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using PELVOTO.DeviceDeploy.Repositories.Linq;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    public class CardReaderDevice : DeviceBase
    {
        private static readonly object _lock = new object();
        /// <summary>
        /// Shared by all instances; it is filled on the first read of ReaderTypes, guarded by
        /// _lock, and never refreshed.
        /// </summary>
        private static Dictionary<int, string> _readerTypes;
    
        protected override int TypeID
        {
            get { return (int)DeviceType.Reader; }
        }

        protected override string Prefix
        {
            get { return "CR"; }
        }

        public override string AliasName
        {
            get { return string.Empty; }
        }

        public override string Name
        {
            get { return CardReaderNo; }
        }

        public override string TypeName
        {
            get { return "发卡器"; }
        }

        public override string Ip
        {
            get { return Channel; }
        }


        /// <summary>
        /// [\w\W] matches any character, so this pattern only limits the length to 1–20; an empty
        /// value also fails Required.
        /// </summary>
        [Display(Name = "编号")]
        [Required]
        [RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        public string CardReaderNo { get; set; }
        public string PCNo { get; set; }
        /// <summary>
        /// Accepts one or two digits, e.g. "3" or "12", but not "123" or "COM3".
        /// </summary>
        [RegularExpression(@"^\d{1,2}$", ErrorMessage = "格式错误,请指定1-2个数字")]
        [Display(Name = "通讯串口")]
        [Required]
        public string Channel { get; set; }
        [Display(Name = "读头类型")]
        public short? ReaderType { get; set; }
        [Display(Name = "主动上传卡号")]
        public bool? AutoSend { get; set; }
        [Display(Name = "是否扫描优惠券")]
        public bool? ScanDiscount { get; set; }
        [RegularExpression("^[\\w\\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name = "备注")]
        public string Remark { get; set; }


        /// <summary>
        /// Double-checked lock: the outer null test skips locking once the lookup is loaded, and
        /// the inner one stops two threads from both querying. Only rows with SysType "ReaderType"
        /// and LangID 1 are kept, and ToDictionary throws if two such rows share an ItemID.
        /// </summary>
        public Dictionary<int, string> ReaderTypes
        {
           get {

               if (_readerTypes == null)
               {
                   lock (_lock)
                   {
                       if (_readerTypes == null)
                       {
                           _readerTypes = PELVOTO.BLL.Sys_TypeList.Instance()
                               .GetList()
                               .Where(i => i.SysType == "ReaderType" && i.LangID == 1)
                               .ToDictionary(i => i.ItemID, i => i.ItemValue);
                       }
                   }
               }

               return _readerTypes;
           }
       }
  

       public override string GetDefaultNo()
        {
            var helper = new HelperRepository();
            // The existing numbers are handed to the inherited overload as an unexecuted query.
            var existsNos = helper.Context.Pub_CardReader
                .Select(i => i.CardReaderNo);
            return GetDefaultNo(existsNos);
        }

       protected override bool SaveDevice()
       {
           var devices = Gets<CardReaderDevice>();

           // Only new devices are checked against stored numbers; an existing record would match
           // its own row.
           if (IsNew)
           {
               var helper = new HelperRepository();
               if (helper.Context.Pub_CardReader.Any(i => i.CardReaderNo == this.CardReaderNo))
                   throw new Exception("编号不能重复");
           }


           // Another device on the same PC and port blocks the save, and the device itself is
           // excluded by number. E.g. with CR01 on PCNo "1" and Channel "3", saving CR02 with PCNo
           // "1" and Channel "3" throws.
           if (devices.Any(i => i.CardReaderNo != this.CardReaderNo
               && i.PCNo == this.PCNo
               && i.Channel == this.Channel))
           {
               throw new Exception("串口不能重复");
           }

           return RepositoryService.Create<CardReaderDevice>().Save(this);
       }

      

       internal override bool DeleteDevice()
       {
           return RepositoryService  
                   .Create<CardReaderDevice>()
                   .Delete(this);
       }
    }
}
