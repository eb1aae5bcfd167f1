/*
 * Serves as the business layer for settings rows, each holding a SysType, an ItemName and an
 * ItemValue, and forwards most calls unchanged to a data access object made by DataAccess.
 * GetModelByCache, GetModelByAcss and GetModelByExamine each load rows through GetList and pick
 * items by name into a typed entity or a Hashtable. Add and Update(Sys_InfoSet) remove the
 * DataCache entry named by the static key after writing. The static properties at the end read one
 * item per access through Instance().GetModelByItemName, so every read goes back to the data
 * layer.
 */
using MELTERIA.Entity;using MELTERIA.Factory;using MELTERIA.Interface;
using System.Collections.Generic;using System;
using System.Linq;
using System.Collections;
using TordeNia.CardSystem.Function;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Sys_InfoSet
    /// </summary>
    public partial class Sys_InfoSet
    {
        /// <summary>
        /// Returns a new object on each call, with its own data access object. Methods here call
        /// Instance() rather than using this, so each such call builds a fresh instance; only the
        /// static key is shared.
        /// </summary>
        public static Sys_InfoSet Instance()
        {
            return new Sys_InfoSet();
        }
        /// <summary>
        /// The initializer runs on every construction, so each Sys_InfoSet, including every one
        /// made by Instance(), asks the DataAccess factory for its own ISys_InfoSet. All reads and
        /// writes in this class go through it.
        /// </summary>
        private readonly ISys_InfoSet dal = DataAccess.CreateSys_InfoSet();
        public Sys_InfoSet()
        { }
        /// <summary>
        /// 获取表字段结构PubSysTableStruct
        /// </summary>
        public IList<Pub_SysTableStruct> GetSysTableStruct(string TableName)
        {
            // Forwards the table name unchanged and returns whatever structure list the data layer
            // builds for it.
            return dal.GetSysTableStruct(TableName);
        }
        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public bool Exists(string SysType,string ItemName,string ItemValue,int AutoID = 0)
        {
            // AutoID is forwarded as given and is 0 when the caller omits it. How it narrows the
            // existence check is decided by the data layer.
            return dal.Exists(SysType, ItemName, ItemValue, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Sys_InfoSet model)
        {
            // The row is written first. The cache entry is removed only after dal.Add returns, so
            // an exception from the write leaves the cache as it was.
            var result = dal.Add(model);
            // Runs whatever id or result dal.Add returned, so the next reader of the cache entry
            // named by key has to rebuild it.
            DataCache.ReMoveCache(key);
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Sys_InfoSet model)
        {
            // Same order as Add: write first, then drop the cache entry named by key, whatever
            // bool the data layer returns.
            var result =  dal.Update(model);
            DataCache.ReMoveCache(key);
            return result;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.SysInfoSetBySysType model)
        {
            // This overload, UpdateToll and Update(Acss_SysParam) only forward to the data layer.
            // None of them touches the DataCache entry named by key.
            return dal.Update(model);
        }
        public bool UpdateToll(string CSector, string TollPsw)
        {
            return dal.UpdateToll(CSector, TollPsw);
        }
        /// <summary>
        /// 停车场接口配置
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_SysParam model)
        {
            return dal.Update(model);
        }
        
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
            
            // Forwards the id. The return value is whatever the data layer reports, and no cache
            // entry is removed here.
            return dal.Delete(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_InfoSet GetModel(long AutoID)
        {
            
            // Returns the entity the data layer builds for this AutoID.
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 根据SysType和ItemName获取返回结果
        /// </summary>
        public MELTERIA.Entity.Sys_InfoSet GetModelByItemName(string SysType, string ItemName)
        {
            // Single quotes are doubled and null becomes an empty string before the values are
            // placed in the SQL fragment. For example, SysType "Access" with ItemName "O'Neil"
            // gives " where SysType='Access' and ItemName='O''Neil' ".
            string strWhere = string.Format(" where SysType='{0}' and ItemName='{1}' ", (SysType ?? "").Replace("'", "''"), (ItemName ?? "").Replace("'", "''"));

            int RecordCount = 0;
            // PageSize 1 and PageIndex 1 ask for at most one row. No ordering is given, so if
            // several rows match, the one returned is whichever the data layer puts first.
            IList<MELTERIA.Entity.Sys_InfoSet> list = Instance().GetList(1, 1, strWhere, "", ref RecordCount);
            // The row is returned only when the data layer reports a positive RecordCount through
            // the ref argument. Otherwise the method returns null, which the static properties
            // below test for.
            if (RecordCount > 0) return list[0];
            return null;
        }

        /// <summary>
        /// Public, static and mutable. Add and Update(Sys_InfoSet) pass this name to
        /// DataCache.ReMoveCache, so a change here changes which cache entry those writes remove.
        /// </summary>
        public static string key = "SysInfoSetBySysType";
        /// <summary>
        /// 获取系统参数
        /// </summary>
        public SysInfoSetBySysType GetModelByCache()
        {
            string SysType = "System";

            string strWhere = " where SysType='" + SysType + "' ";
            int RecordCount = 0;

            // The Where argument is empty, so rows of every SysType are loaded, up to 10000 on
            // page 1. An item matched by ItemName alone below must therefore be unique across all
            // SysTypes, not just within "System".
            IList<MELTERIA.Entity.Sys_InfoSet> list = Instance().GetList(10000, 1, "", "", ref RecordCount);
            // A new entity is built and filled on every call. Nothing here stores it.
            var model = new SysInfoSetBySysType();
            // This applies to every lookup below that has no null check. SingleOrDefault throws
            // InvalidOperationException when two rows match. When no row matches it returns null,
            // and reading ItemValue then throws NullReferenceException. Each such item must
            // therefore exist exactly once or the whole method fails.
            model.CardIDLen = list.SingleOrDefault(a => a.ItemName == "CardIDLen").ItemValue;
            model.CompanyName = list.SingleOrDefault(a => a.ItemName == "CompanyName").ItemValue;
            model.CustomerCode = list.SingleOrDefault(a => a.ItemName == "CustomerCode").ItemValue;
            model.IDCardLen = list.SingleOrDefault(a => a.ItemName == "IDCardLen").ItemValue;
            model.LSector = list.SingleOrDefault(a => a.ItemName == "LSector").ItemValue;
            model.NumNoLen = list.SingleOrDefault(a => a.ItemName == "NumNoLen").ItemValue;
            model.RFIDCardLen = list.SingleOrDefault(a => a.ItemName == "RFIDCardLen").ItemValue;
            // Convert.ToInt32 turns the stored text into an int: "30" becomes 30. Text such as
            // "30d" or "" throws FormatException and aborts the method.
            model.QRCodeMonthExpireDays = Convert.ToInt32(list.SingleOrDefault(a => a.ItemName == "QRCodeMonthExpireDays").ItemValue);
            model.EnableQRCodeMonth = list.SingleOrDefault(a => a.ItemName == "EnableQRCodeMonth").ItemValue;
            model.KeepCardIDInQRCode = list.SingleOrDefault(a => a.ItemName == "KeepCardIDInQRCode").ItemValue;
            // Parsed the same way as QRCodeMonthExpireDays. For example, "120" becomes 120, and
            // any non-numeric text throws.
            model.QRCodeMonthEffectiveSeconds = Convert.ToInt32(list.SingleOrDefault(a => a.ItemName == "QRCodeMonthEffectiveSeconds").ItemValue);
            // From here most names are compared after ToLower on both sides, so a stored "icasid"
            // or "ICASID" both match. The predicate runs on every loaded row, so a row with a null
            // ItemName throws here.
            model.ICASID = list.SingleOrDefault(a => a.ItemName.ToLower() == "ICASID".ToLower()).ItemValue;
            model.PSector1 = list.SingleOrDefault(a => a.ItemName.ToLower() == "PSector1".ToLower()).ItemValue;
            model.AccessCardType = list.SingleOrDefault(a => a.ItemName.ToLower() == "AccessCardType".ToLower()).ItemValue;
            model.ASector1 = list.SingleOrDefault(a => a.ItemName.ToLower() == "ASector1".ToLower()).ItemValue;
            model.ASector2 = list.SingleOrDefault(a => a.ItemName.ToLower() == "ASector2".ToLower()).ItemValue;
            model.AccessCardReverse = list.SingleOrDefault(a => a.ItemName.ToLower() == "AccessCardReverse".ToLower()).ItemValue;
            model.EnablePrompt4IllegalOpen = list.SingleOrDefault(a => a.ItemName.ToLower() == "EnablePrompt4IllegalOpen".ToLower()).ItemValue;
            model.EnableNoRightWarn = list.SingleOrDefault(a => a.ItemName.ToLower() == "EnableNoRightWarn".ToLower()).ItemValue;
            model.EnableFaceStudentAttendance = list.SingleOrDefault(a => a.ItemName.ToLower() == "EnableFaceStudentAttendance".ToLower()).ItemValue;
            model.Enable16CtrlCrossWeb = list.SingleOrDefault(a => a.ItemName.ToLower() == "Enable16CtrlCrossWeb".ToLower()).ItemValue;
            // This lookup is case-sensitive again, unlike its neighbours, so the stored name must
            // be exactly "CtrlDefaultIpTwo".
            model.CtrlDefaultIpTwo = list.SingleOrDefault(a => a.ItemName == "CtrlDefaultIpTwo").ItemValue;
            model.EnableCardholderAsVisitor = list.SingleOrDefault(a => a.ItemName.ToLower() == "EnableCardholderAsVisitor".ToLower()).ItemValue;

            // These four settings follow the same rule: case-insensitive name match, and the item
            // is required.
            model.GateCardType = list.SingleOrDefault(a => a.ItemName.ToLower() == "GateCardType".ToLower()).ItemValue;
            model.GSector1 = list.SingleOrDefault(a => a.ItemName.ToLower() == "GSector1".ToLower()).ItemValue;
            model.GSector2 = list.SingleOrDefault(a => a.ItemName.ToLower() == "GSector2".ToLower()).ItemValue;
            model.GEnableFingerCtrl = list.SingleOrDefault(a => a.ItemName.ToLower() == "GEnableFingerCtrl".ToLower()).ItemValue;


            // Server and file server values are copied as stored text, with no parsing or
            // validation.
            model.BSServer = list.SingleOrDefault(a => a.ItemName.ToLower() == "BSServer".ToLower()).ItemValue;
            model.FileServer = list.SingleOrDefault(a => a.ItemName.ToLower() == "FileServer".ToLower()).ItemValue;
            model.GetPicByFileServer = list.SingleOrDefault(a => a.ItemName.ToLower() == "GetPicByFileServer".ToLower()).ItemValue;
            model.ControllerLanguage = list.SingleOrDefault(a => a.ItemName.ToLower() == "ControllerLanguage".ToLower()).ItemValue;
            model.AllowLoginWithUnAndPw = list.SingleOrDefault(a => a.ItemName.ToLower() == "AllowLoginWithUnAndPw".ToLower()).ItemValue;
            // CardForegift and CurrencyUnit stay strings here, so any numeric conversion is left
            // to whoever reads the entity.
            model.CardForegift = list.SingleOrDefault(a => a.ItemName.ToLower() == "CardForegift".ToLower()).ItemValue;
            model.CSector = list.SingleOrDefault(a => a.ItemName.ToLower() == "CSector".ToLower()).ItemValue;
            model.ElevCardType = list.SingleOrDefault(a => a.ItemName.ToLower() == "ElevCardType".ToLower()).ItemValue;
            model.CurrencyUnit = list.SingleOrDefault(a => a.ItemName.ToLower() == "CurrencyUnit".ToLower()).ItemValue;
            model.ESector = list.SingleOrDefault(a => a.ItemName.ToLower() == "ESector".ToLower()).ItemValue;
            // Adding SysType "Elev" to the predicate means a row with the same name under another
            // SysType is neither matched nor counted as a duplicate.
            model.ElevHasQrCode = list.SingleOrDefault(a => a.SysType == "Elev" && a.ItemName.ToLower() == "ElevHasQrCode".ToLower()).ItemValue; //开启手机实时访客二维码
            model.ElevEnableHxjl = list.SingleOrDefault(a => a.SysType == "Elev" && a.ItemName.ToLower() == "ElevEnableHxjl".ToLower()).ItemValue;
            model.ElevEnableDalretorQrcode = list.SingleOrDefault(a => a.SysType == "Elev" && a.ItemName.ToLower() == "ElevEnableDalretorQrcode".ToLower()).ItemValue;
            

            //开启体温检测
            model.EnableTemperatureCheck = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EnableTemperatureCheck").ItemValue;
            //体温合格范围-最低，体温合格范围-最高
            model.MinTemperature = (float)Convert.ToDouble( list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "MinTemperature").ItemValue);
            model.MaxTemperature = (float)Convert.ToDouble(list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "MaxTemperature").ItemValue);
            //人脸温度特征照片保存路径
            model.TemperaturePhotoPath = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "TemperaturePhotoPath").ItemValue;
            //体温记录保留天数，删除多少天前体温记录
            model.TemperatureRecordExpireDay = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "TemperatureRecordExpireDay").ItemValue;
            //备访问设备进出记录中每通行记录允许通行照片数
            model.ExamineAllowUseCount = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "ExamineAllowUseCount").ItemValue;
            //是否允许一个通行证登记使用多次
            model.ExamineAllowRegisteredAgain = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "ExamineAllowRegisteredAgain").ItemValue;
            //允许显示进出人员类别
            model.EnableEntrancePersonType = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EnableEntrancePersonType").ItemValue;



            //至少身份核验接口或人脸注册接口中有一个接口服务成功，即视为通行证登记成功
            model.IsSuccessWhenOneSuccess = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IsSuccessWhenOneSuccess").ItemValue;
            //异步人脸注册接口
            model.AsyncFaceInGuestRegisterInterface = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "AsyncFaceInGuestRegisterInterface").ItemValue;

            //默认被访问人员
            model.DefaultVisitedUser = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "DefaultVisitedUser").ItemValue;
            //邮箱服务器
            model.EmailServer = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailServer").ItemValue;
            //是否启用SSL
            model.EmailEnableSSL = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailEnableSSL").ItemValue == "1";
            //服务器发送端口
            model.EmailServerPort = Convert.ToInt32( list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailServerPort").ItemValue);
            //发送端Email账户
            model.EmailAccount = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailAccount").ItemValue;
            //验证码
            model.EmailAuthorizeCode = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailAuthorizeCode").ItemValue;
            //发送人名称
            model.EmailDisplayName = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailDisplayName").ItemValue;
            //发送人显示名称:显示名称内容
            model.EmailAccountAddress = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EmailAccountAddress").ItemValue;

            //人脸图片文件夹路径
            model.FaceCtrlPhotoPath = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "FaceCtrlPhotoPath").ItemValue;

            //无操作x秒，自动锁定屏幕
            model.AutoSleepTimeOnNoOperator = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "AutoSleepTimeOnNoOperator").ItemValue;

            //首选证件类型
            model.UsePreparedIdentityType = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "UsePreparedIdentityType").ItemValue;


            //访客离场后立即删除访客真实人脸
            model.FCtrlClearVister = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "FCtrlClearVister").ItemValue;

            //访客离场后N天后删除访客真实人脸
            model.FCtrlClearVisterTime = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "FCtrlClearVisterTime").ItemValue;
            //停车计费是否分离统计
            model.ParkChargeSeparateDisplay = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "ParkChargeSeparateDisplay").ItemValue;
            //停车场是否允许多次赠送
            model.MultiGrant = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "MultiGrant").ItemValue;
            //使用VCtrl指令控制闸机则不要人脸
            model.VCtrlNoFace = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "VCtrlNoFace").ItemValue;
            //自动清除数据
            model.AutoClearData = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "AutoClearData").ItemValue;
            //自动清除N天前数据
            model.AutoClearDataDay = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "AutoClearDataDay").ItemValue;
            //无操作素存退出系统分钟数
            model.AutoExitSysNoOperate = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "AutoExitSysNoOperate").ItemValue;

            //访客首次识别人脸识别少于关联人脸N秒则直接启用，而不用人工识别
            model.VFaceValid = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "VFaceValid").ItemValue;
            //启用强密码
            model.EnableStrongPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EnableStrongPsw").ItemValue;
            //IncludeUpperCaseInPsw:包含大写字母
            model.IncludeUpperCaseInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IncludeUpperCaseInPsw").ItemValue;
            //IncludeLowerCaseInPsw:包含小写字母
            model.IncludeLowerCaseInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IncludeLowerCaseInPsw").ItemValue;
            //IncludeNumberInPsw:包含数字字母
            model.IncludeNumberInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IncludeNumberInPsw").ItemValue;
            //IncludeSpecCharInPsw:包含特殊字母
            model.IncludeSpecCharInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IncludeSpecCharInPsw").ItemValue;
            //DisableSerialNumberInPsw:不允许连续数字
            model.DisableSerialNumberInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "DisableSerialNumberInPsw").ItemValue;
            //DisabledNormalPswInPsw:不允许是常用密码
            model.DisabledNormalPswInPsw = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "DisabledNormalPswInPsw").ItemValue;
            //MinPswLength:密码长度要求
            model.MinPswLength = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "MinPswLength").ItemValue;

            //开启底层通讯加密
            model.EnableCipherText = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EnableCipherText").ItemValue;
            
            //欲签名服务器发送此Key，并保证Key的一致性
            model.SignKey = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SignKey").ItemValue;

            //是否脱敏
            model.IsDesensitized = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "IsDesensitized").ItemValue;

            //访客离场后删除人脸照片
            model.DelFacePhotoOnGuestLogout = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "DelFacePhotoOnGuestLogout").ItemValue;



            //访客现场登记界面人工识别是否启用添加
            model.EnableAddFaceTip = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "EnableAddFaceTip").ItemValue;

            //脱机同步配置
            model.LossDownloadAcss = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "LossDownloadAcss").ItemValue;
            //反转卡号
            var reversal = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "FaceCardReverse");
            // FaceCardReverse is the one optional item in this method. When its row is missing,
            // the model keeps whatever default the entity gives it, instead of throwing.
            if (reversal != null)
            {
                model.FaceCardReverse = reversal.ItemValue;
            }

            // The five single sign-on items are required like the others, and the text is copied
            // unchanged.
            model.SsoPlatformType = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SsoPlatformType").ItemValue;
            model.SsoAddress = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SsoAddress").ItemValue;
            model.SsoAppID = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SsoAppID").ItemValue;
            model.SsoAppSecret = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SsoAppSecret").ItemValue;
            model.SsoEnabled = list.SingleOrDefault(a => a.SysType == "System" && a.ItemName == "SsoEnabled").ItemValue;


            // At this point every required lookup has succeeded. Any missing or duplicated item
            // would already have ended the method with an exception.
            return model;
        }

        /// <summary>
        /// 获取门禁接口配置信息
        /// </summary>
        public MELTERIA.Entity.Acss_SysParam GetModelByAcss(string SysType = "Access")
        {
            // Single quotes in SysType are doubled and null becomes an empty string. The default
            // "Access" gives " where SysType='Access' ", so only that type's rows are loaded.
            string strWhere = " where SysType='" + (SysType ?? "").Replace("'", "''") + "' ";
            int RecordCount = 0;

            // Up to 10000 rows of the chosen SysType on page 1. Names below only need to be unique
            // within that SysType.
            IList<MELTERIA.Entity.Sys_InfoSet> list = Instance().GetList(10000, 1, strWhere, "", ref RecordCount);
            var model = new Acss_SysParam();
            // CANBaudRate, MenaceSignal and RemotePort are required. A missing row throws
            // NullReferenceException, a duplicate throws InvalidOperationException, and
            // non-numeric text in the two int items throws FormatException.
            model.CANBaudRate = Convert.ToInt32(list.SingleOrDefault(a => a.ItemName == "CANBaudRate").ItemValue);
            model.MenaceSignal = list.SingleOrDefault(a => a.ItemName == "MenaceSignal").ItemValue;
            model.RemotePort =Convert.ToInt32( list.SingleOrDefault(a => a.ItemName == "RemotePort").ItemValue);
            // The optional items follow this pattern: when the row is missing, the entity keeps
            // its default. A row that is present but holds non-numeric text still throws
            // FormatException from Convert.ToInt32.
            var HealthType = list.SingleOrDefault(a => a.ItemName == "HealthType");
            if (HealthType != null)
            {
                model.HealthType = Convert.ToInt32(HealthType.ItemValue);
            }

            var GreenReleaseSet = list.SingleOrDefault(a => a.ItemName == "GreenReleaseSet");
            if (GreenReleaseSet != null)
            {
                model.GreenReleaseSet = Convert.ToInt32(GreenReleaseSet.ItemValue);
            }

            var YellowReleaseSet = list.SingleOrDefault(a => a.ItemName == "YellowReleaseSet");
            if (YellowReleaseSet != null)
            {
                model.YellowReleaseSet = Convert.ToInt32(YellowReleaseSet.ItemValue);
            }

            var RedReleaseSet = list.SingleOrDefault(a => a.ItemName == "RedReleaseSet");
            if (RedReleaseSet != null)
            {
                model.RedReleaseSet = Convert.ToInt32(RedReleaseSet.ItemValue);
            }

            // The three health-code alarm settings parse exactly like the release settings above
            // and are independent of them. Any subset may be present.
            var GreenHealthCodeAlarmSet = list.SingleOrDefault(a => a.ItemName == "GreenHealthCodeAlarmSet");
            if (GreenHealthCodeAlarmSet != null)
            {
                model.GreenHealthCodeAlarmSet = Convert.ToInt32(GreenHealthCodeAlarmSet.ItemValue);
            }

            var YellowHealthCodeAlarmSet = list.SingleOrDefault(a => a.ItemName == "YellowHealthCodeAlarmSet");
            if (YellowHealthCodeAlarmSet != null)
            {
                model.YellowHealthCodeAlarmSet = Convert.ToInt32(YellowHealthCodeAlarmSet.ItemValue);
            }

            var RedHealthCodeAlarmSet = list.SingleOrDefault(a => a.ItemName == "RedHealthCodeAlarmSet");
            if (RedHealthCodeAlarmSet != null)
            {
                model.RedHealthCodeAlarmSet = Convert.ToInt32(RedHealthCodeAlarmSet.ItemValue);
            }
            
            // Flag items map to bool by exact comparison with "1". So "1" gives true, while "0",
            // "true" or " 1" give false. A missing row leaves the entity's default.
            var acdi = list.SingleOrDefault(a => a.ItemName == "AllowCardReapeatInData");
            if (acdi != null)
            {
                model.AllowCardReapeatInData = acdi.ItemValue == "1";
            }
            var pdr = list.SingleOrDefault(a => a.ItemName == "PushIODataRecord");
            if (pdr != null)
            {
                model.PushIODataRecord = pdr.ItemValue == "1";
            }
            var accdo = list.SingleOrDefault(a => a.ItemName == "AllowCardReapeatOutData");
            if (accdo != null)
            {
                model.AllowCardReapeatOutData = accdo.ItemValue == "1";
            }
            var podr = list.SingleOrDefault(a => a.ItemName == "PushOutDataRecord");
            if (podr != null)
            {
                model.PushOutDataRecord = podr.ItemValue == "1";
            }
            var efc = list.SingleOrDefault(a => a.ItemName == "EnableFingerCtrl");
            if (efc != null)
            {
                model.EnableFingerCtrl = efc.ItemValue == "1";
            }
            var adf = list.SingleOrDefault(a => a.ItemName == "AllowDownFace");
            if (adf != null)
            {
                // AllowDownFace is stored as an int rather than a bool, so values other than 0 and
                // 1 survive unchanged.
                model.AllowDownFace = Convert.ToInt32(adf.ItemValue);
            }
            // The empty catch swallows any failure of this lookup, whether a missing row, a
            // duplicate, or anything else. In each case CameraPath keeps its default and the
            // method goes on.
            try
            {
                model.CameraPath = list.SingleOrDefault(a => a.ItemName == "CameraPath").ItemValue;
            }
            catch
            {
            }
            var rrc = list.SingleOrDefault(a => a.ItemName == "ReverseReadCard");
            if (rrc != null)
            {
                model.ReverseReadCard = rrc.ItemValue == "1";
            }
            var sqrc = list.SingleOrDefault(a => a.ItemName == "SetQrCodeOpenDoor");
            if (sqrc != null)
            {
                model.SetQrCodeOpenDoor = sqrc.ItemValue == "1";
            }
            var SnapFace = list.SingleOrDefault(a => a.ItemName == "SnapFaceOnRemoteOpen");
            if (SnapFace != null)
            {
                model.SnapFaceOnRemoteOpen = SnapFace.ItemValue == "1";
            }
            // Copied as raw text when present, otherwise left at the entity default. The static
            // BlueSecret property below reads the same item separately.
            var BlueSecret = list.SingleOrDefault(a => a.ItemName == "BlueSecret");
            if (BlueSecret != null)
            {
                model.BlueSecret = BlueSecret.ItemValue;
            }
            //人脸录入是否开启下发
            var FaceAddDownloadCtrl = list.SingleOrDefault(a => a.ItemName == "FaceAddDownloadCtrl");
            if (FaceAddDownloadCtrl != null)
            {
                model.FaceAddDownloadCtrl = FaceAddDownloadCtrl.ItemValue == "1";
            }

            //开启楼控功能
            var enableIBMS = list.SingleOrDefault(a => a.ItemName == "EnableIBMS");
            // Like the flags above, only an exact "1" turns these switches on.
            if (enableIBMS != null)
            {
                model.EnableIBMS = enableIBMS.ItemValue == "1";
            }
            //开启非通行记录记拍照
            var noNormal = list.SingleOrDefault(a => a.ItemName == "NoNormal");
            if (noNormal != null)
            {
                model.NoNormal = noNormal.ItemValue == "1";
            }
            //开启抓拍
            var enableFaceCamera = list.SingleOrDefault(a => a.ItemName == "EnableFaceCamera");
            if (enableFaceCamera != null)
            {
                model.EnableFaceCamera = enableFaceCamera.ItemValue == "1";
            }

            //启用健康检测
            var enableCheckHealth = list.SingleOrDefault(a => a.ItemName == "EnableCheckHealth");
            if (enableCheckHealth != null)
            {
                model.EnableCheckHealth = enableCheckHealth.ItemValue == "1";
            }
            //刷新健康码间隔
            var refreshQRCodeInterval = list.SingleOrDefault(a => a.ItemName == "RefreshQRCodeInterval");
            // The interval is parsed as an int. Its unit is whatever the entity's consumer
            // assumes, and nothing here scales it.
            if (refreshQRCodeInterval != null)
            {
                model.RefreshQRCodeInterval = Convert.ToInt32(refreshQRCodeInterval.ItemValue);
            }
            //健康码来源
            var qRCodeSource = list.SingleOrDefault(a => a.ItemName == "QRCodeSource");
            // QRCodeSource is kept as a numeric code parsed from the stored text. A present but
            // non-numeric value throws FormatException.
            if (qRCodeSource != null)
            {
                model.QRCodeSource = Convert.ToInt32(qRCodeSource.ItemValue);
            }
            //本地健康码路径
            var qRCodePath = list.SingleOrDefault(a => a.ItemName == "QRCodePath");
            if (qRCodePath != null)
            {
                // Convert.ToString copies the stored path text unchanged.
                model.QRCodePath = Convert.ToString(qRCodePath.ItemValue);
            }

            //启动用户地上录入识别灯光
            var enableShowLightByUserFaceRecognition = list.SingleOrDefault(a => a.ItemName == "EnableShowLightByUserFaceRecognition");
            if (enableShowLightByUserFaceRecognition != null)
            {
                model.EnableShowLightByUserFaceRecognition = enableShowLightByUserFaceRecognition.ItemValue == "1";
            }

            //启动访客客现场录入识别灯光
            var enableShowLightByGuestFaceRecognition = list.SingleOrDefault(a => a.ItemName == "EnableShowLightByGuestFaceRecognition");
            if (enableShowLightByGuestFaceRecognition != null)
            {
                model.EnableShowLightByGuestFaceRecognition = enableShowLightByGuestFaceRecognition.ItemValue == "1";
            }

            // The returned entity carries the required items plus whichever optional items were
            // found. Optional ones that are missing stay at their defaults.
            return model;
        }
        /// <summary>
        /// 获取模拟核验参数
        /// </summary>
        public object GetModelByExamine()
        {
            // Results are collected in a Hashtable of string keys and string values. It is
            // returned as object, so callers must cast it back to read entries.
            var model =  new System.Collections.Hashtable();
            string SysType = "Examine";

            string strWhere = " where SysType='" + SysType + "' ";
            int RecordCount = 0;

            // Loads up to 10000 rows where SysType is "Examine". The literal contains no quotes,
            // so no escaping is needed.
            IList<MELTERIA.Entity.Sys_InfoSet> list = Instance().GetList(10000, 1, strWhere, "", ref RecordCount);
            // UserID and ImgLocalPath are required. If either row is missing, the method throws
            // before returning anything.
            model.Add("UserID", list.SingleOrDefault(a => a.ItemName == "UserID").ItemValue);
            model.Add("ImgLocalPath", list.SingleOrDefault(a => a.ItemName == "ImgLocalPath").ItemValue);
            string IDRBrandString;
            // When IDRBrand is missing, the exception is swallowed and neither IDRBrandCALTAVIO nor
            // IDRBrand is added, so callers must handle both keys being absent.
            try
            {
                // A missing row makes ItemValue throw NullReferenceException here, before any Add.
                // That is why neither key ends up in the table in that case.
                IDRBrandString = list.SingleOrDefault(a => a.ItemName == "IDRBrand").ItemValue;
                // IDRBrandCALTAVIO is stored as the string "true" or "false", not as a bool.
                if (IDRBrandString == "CALTAVIO")
                {
                    model.Add("IDRBrandCALTAVIO", "true");
                    model.Add("IDRBrand", IDRBrandString);
                }
                else
                {
                    model.Add("IDRBrandCALTAVIO", "false");
                    model.Add("IDRBrand", IDRBrandString);
                }
            }
            catch (Exception)
            {
            }
            // VisitorRetentionTime is optional. When its row is absent, the key is not added at
            // all, rather than added with a null value.
            var visit = list.SingleOrDefault(a => a.ItemName == "VisitorRetentionTime");
            if (visit != null)
            {
                model.Add("VisitorRetentionTime", visit.ItemValue);
            }
            // For example, with all rows present and IDRBrand "CALTAVIO", the table holds UserID,
            // ImgLocalPath, IDRBrandCALTAVIO "true", IDRBrand and VisitorRetentionTime.
            return model;
        }
        /// <summary>
        /// 获取整个列表
        /// </summary>
        public IList<MELTERIA.Entity.Sys_InfoSet> GetList()
        {
            // Returns every row the data layer yields, with no filter or paging.
            return dal.GetList();
        }
        /// <summary>
        /// 获取分页记录数
        /// </summary>
        public IList<MELTERIA.Entity.Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where and OrderBy reach the data layer verbatim. Callers that put values into Where,
            // as GetModelByItemName does, must double quotes themselves first.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获取分页记录数
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            // RecordCount starts at 0 and holds whatever total the data layer writes back through
            // ref.
            int RecordCount = 0;
            Hashtable ht = new Hashtable();

            // A sort field is used only if it is non-blank and made of letters, digits, '_' or
            // '.'. For example, "a.ItemName" is accepted, while "ItemName desc" or "ItemName;" is
            // rejected, and then no ordering is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && sortField.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.'))
            {
                // Direction is trimmed and lowercased, and only "asc" or "desc" survive. So " DESC
                // " becomes "desc", and "up" becomes "", giving " order by ItemName " with the
                // database's default direction.
                string direction = (sortOrder ?? "").Trim().ToLower();
                if (direction != "asc" && direction != "desc") direction = "";
                sortOrder = " order by " + sortField + " " + direction;
            }
            else
            {
                // Any caller-supplied sortOrder is discarded when the field fails the check, so an
                // invalid field never leaves a partial order clause.
                sortOrder = "";
            }

            // The built clause is passed as the OrderBy argument, while Where is forwarded
            // unchanged.
            IList<MELTERIA.Entity.Sys_InfoSet> ds = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);

            // "data" is always added, even when the data layer returns null.
            ht.Add("data", ds);

            // "total" is present only when a list came back. Callers must check for the key before
            // reading it.
            if(ds!=null)
                ht.Add("total", RecordCount);

            return ht;
        }

        /// <summary>
        /// 配置收费报表信息
        /// </summary>
        public bool UpdateChargeReport(bool parkChargeSeparateDisplay)
        {
            // Forwards the flag to the data layer. Nothing here removes the cache entry named by
            // key.
            return dal.UpdateChargeReport(parkChargeSeparateDisplay);
        }
        /// <summary>
        /// 开启远程摄像
        /// </summary>
        public static bool SnapFaceOnRemoteOpen
        {
            // Each read builds a new instance and queries the data layer again, so changes are
            // seen at once but every access costs a query. Any exception, including one from the
            // data layer, is swallowed and reported as false.
            get
            {
                try
                {
                    var sipSecret = Instance().GetModelByItemName("Access", "SnapFaceOnRemoteOpen");
                    // Only the exact text "1" under SysType "Access" means true. A missing row,
                    // another value or a failure all give false.
                    if (sipSecret != null && sipSecret.ItemValue == "1")
                    {
                        return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }
        /// <summary>
        /// 本地蓝牙卡分电脑远成成功的访问密钥
        /// </summary>
        public static string BlueSecret
        {
            get
            {
                // Unlike SnapFaceOnRemoteOpen, there is no try here, so data layer exceptions
                // reach the caller.
                var sipSecret = Instance().GetModelByItemName("Access", "BlueSecret");
                // Null means the "Access"/"BlueSecret" row does not exist. An existing row returns
                // its ItemValue as stored.
                return sipSecret != null ? sipSecret.ItemValue : null;
            }
        }
        /// <summary>
        /// 是否需要读取车牌颜色
        /// </summary>
        public static string NeedPlateColor
        {
            get
            {
                // Reads ItemName "PlateColor" under SysType "Parking" on every access. The raw
                // text is returned, such as "1", with no conversion to bool.
                var needPlateColor = Instance().GetModelByItemName("Parking", "PlateColor");

                // Null means no such row was found. Callers have to tell that apart from a stored
                // value and decide what counts as enabled.
                return needPlateColor != null ? needPlateColor.ItemValue : null;
            }
        }
    }

}
