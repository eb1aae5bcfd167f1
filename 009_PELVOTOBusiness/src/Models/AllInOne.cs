/*
 * Holds the settings of one all-in-one unit as a model with display names, and moves them to and
 * from the Park_AllInOne entity through the BLL.Park_AllInOne singleton. Gets and Get read
 * entities and copy each one into a new model with EntityToModel. Save and Delete act on the
 * current instance, and Save copies the model back through ModelToEntity. The value of ID picks
 * the path: 0 inserts a new row, and any other value loads the stored row and then updates it. The
 * two private copy methods are where properties cross between model and entity, so a property
 * added on one side needs a line in both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using PELVOTO.Entity;
using BLL = PELVOTO.BLL;


namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 一体机信息
    /// </summary>
    public class AllInOne
    {
        /// <summary>
        /// 编号
        /// </summary>
        [Display(Name = "编号")]
        public int ID { get; set; }

        /// <summary>
        /// 控制机编号
        /// </summary>
        [Display(Name = "控制机编号")]
        public string ControllerNo { get; set; }

        /// <summary>
        /// 显示屏地址
        /// </summary>
        [Display(Name = "显示屏地址")]
        public int LedAddress { get; set; }

        /// <summary>
        /// 挂接的车牌识别器IP
        /// </summary>
        [Display(Name = "挂接的车牌识别器IP")]
        public string PlateDevIp { get; set; }

        /// <summary>
        /// 第一行无车时固定信息
        /// </summary>
        [Display(Name = "第一行无车时固定信息")]
        public string FixInfo1 { get; set; }

        /// <summary>
        /// 第二行无车时固定信息
        /// </summary>
        [Display(Name = "第二行无车时固定信息")]
        public string FixInfo2 { get; set; }

        /// <summary>
        /// 第三行无车时固定信息
        /// </summary>
        [Display(Name = "第三行无车时固定信息")]
        public string FixInfo3 { get; set; }

        /// <summary>
        /// 第四行无车时固定信息
        /// </summary>
        [Display(Name = "第四行无车时固定信息")]
        public string FixInfo4 { get; set; }

        /// <summary>
        /// 一体机(快速通行屏)
        /// </summary>
        [Display(Name = "一体机(快速通行屏)")]
        public bool AllInOne4 { get; set; }

        /// <summary>
        /// 无车时，显示车位信息
        /// </summary>
        [Display(Name = "无车时，显示车位信息")]
        public bool ShowParkingSpace { get; set; }

        /// <summary>
        /// 第一行信息仅显示时间
        /// </summary>
        [Display(Name = "第一行信息仅显示时间")]
        public bool OnlyShowTime1 { get; set; }

        /// <summary>
        /// 1、3行屏内容显示在1、2行中
        /// </summary>
        [Display(Name = "1、3行屏内容显示在1、2行中")]
        public bool Line3To2 { get; set; }

        /// <summary>
        /// 显示临时信息时长
        /// </summary>
        [Display(Name = "显示临时信息时长")]
        public int DelaySecond { get; set; }

        /// <summary>
        /// 第一行信息 前静态
        /// </summary>
        [Display(Name = "第一行信息 前静态")]
        public string FrontStatic1 { get; set; }

        /// <summary>
        /// 第一行信息 前动态 区域
        /// </summary>
        [Display(Name = "第一行信息 前动态 区域")]
        public string FrontAreaNo1 { get; set; }

        /// <summary>
        /// 第一行信息 前动态 总位/空位
        /// </summary>
        [Display(Name = "第一行信息 前动态 总位/空位")]
        public int? FrontContent1 { get; set; }

        /// <summary>
        /// 临时信息移动方式 0 立即显示 1 从右向左移动 2 从左向右移动 3 从下向上移动 4 从上向下移动 5 向下拉窗 6 向上拉窗 7 向左拉窗 8 向右拉窗 9 逐字显示 10连续左移
        /// </summary>
        [Display(Name = "临时信息移动方式 0 立即显示 1 从右向左移动 2 从左向右移动 3 从下向上移动 4 从上向下移动 5 向下拉窗 6 向上拉窗 7 向左拉窗 8 向右拉窗 9 逐字显示 10连续左移")]
        public int? DisplayType { get; set; }

        /// <summary>
        /// 第一行信息 后静态
        /// </summary>
        [Display(Name = "第一行信息 后静态")]
        public string BackStatic1 { get; set; }
        /// <summary>
        /// 第一行信息 后动态 区域
        /// </summary>
        [Display(Name = "第一行信息 后动态 区域")]
        public string BackAreaNo1 { get; set; }

        /// <summary>
        /// 第一行信息 后动态 总位/空位
        /// </summary>
        [Display(Name = "第一行信息 后动态 总位/空位")]
        public int? BackContent1 { get; set; }

        /// <summary>
        /// 第二行信息 前静态
        /// </summary>
        [Display(Name = "第二行信息 前静态")]
        public string FrontStatic2 { get; set; }

        /// <summary>
        /// 第二行信息 前动态 总位/空位
        /// </summary>
        [Display(Name = "第二行信息 前动态 总位/空位")]
        public int? FrontContent2 { get; set; }

        /// <summary>
        /// 第二行信息 后静态
        /// </summary>
        [Display(Name = "第二行信息 后静态")]
        public string BackStatic2 { get; set; }

        /// <summary>
        /// 第二行信息 前动态 区域
        /// </summary>
        [Display(Name = "第二行信息 前动态 区域")]
        public string FrontAreaNo2 { get; set; }

        /// <summary>
        /// 第二行信息 后动态 区域
        /// </summary>
        [Display(Name = "第二行信息 后动态 区域")]
        public string BackAreaNo2 { get; set; }
        /// <summary>
        /// 第二行信息 后动态 总位/空位
        /// </summary>
        [Display(Name = "第二行信息 后动态 总位/空位")]
        public int? BackContent2 { get; set; }

        /// <summary>
        /// 临时车第一行提示
        /// </summary>
        [Display(Name = "临时车第一行提示")]
        public string TempcarHint1 { get; set; }

        /// <summary>
        /// 临时车第二行提示
        /// </summary>
        [Display(Name = "临时车第二行提示")]
        public string TempcarHint2 { get; set; }

        /// <summary>
        /// 月卡车第一行提示
        /// </summary>
        [Display(Name = "月卡车第一行提示")]
        public string MonthcarHint1 { get; set; }

        /// <summary>
        /// 月卡车第二行提示
        /// </summary>
        [Display(Name = "月卡车第二行提示")]
        public string MonthcarHint2 { get; set; }

        /// <summary>
        /// 语音播报车牌
        /// </summary>
        [Display(Name = "语音播报车牌")]
        public bool PlayPlateNo { get; set; }

        /// <summary>
        /// 使用LCD显示屏显示提示信息
        /// </summary>
        [Display(Name = "使用LCD显示屏显示提示信息")]
        public bool UseLCD { get; set; }

        /// <summary>
        /// LCD屏主机IP地址
        /// </summary>
        [Display(Name = "LCD屏主机IP地址")]
        public string LCDIp { get; set; }

        /// <summary>
        /// LCD2屏主机IP地址
        /// </summary>
        [Display(Name = "LCD2屏主机IP地址")]
        public string LCDIp2 { get; set; }
      

        /// <summary>
        /// 固定信息时显示时间
        /// </summary>
        [Display(Name = "固定信息时显示时间")]
        public bool ShowTime { get; set; }

        /// <summary>
        /// 四行屏为单控制卡
        /// </summary>
        [Display(Name = "四行屏为单控制卡")]
        public bool OneCard { get; set; }

        /// <summary>
        /// 显示屏自带语音播放
        /// </summary>
        [Display(Name = "显示屏自带语音播放")]
        public bool LedPlaySound { get; set; }

        /// <summary>
        /// 双色屏
        /// </summary>
        [Display(Name = "双色屏")]
        public bool DoubleColor { get; set; }

        /// <summary>
        /// 一体机B型
        /// </summary>
        [Display(Name = "一体机B型")]
        public int AllInOneTypeB { get; set; }

        /// <summary>
        /// 启用IC卡读头
        /// </summary>
        [Display(Name = "启用IC卡读头")]
        public bool ReadIC { get; set; }

        /// <summary>
        /// 操作系统类型
        /// </summary>
        [Display(Name = "操作系统类型")]
        public int SystemType { get; set; }

        /// <summary>
        /// LCD屏的尺寸
        /// </summary>
        [Display(Name = "LCD屏的尺寸")]
        public int LCDSize { get; set; }

        /// <summary>
        /// 是否需要使用串口设备
        /// </summary>
        [Display(Name = "是否需要使用串口设备")]
        public bool UseCom1 { get; set; }

        /// <summary>
        /// 串口设备一的串口号/串口名称
        /// </summary>
        [Display(Name = "串口设备一的串口号/串口名称")]
        public string ComName1 { get; set; }

        /// <summary>
        /// 串口设备一的波特率
        /// </summary>
        [Display(Name = "串口设备一的波特率")]
        public int BaudRate1 { get; set; }


        /// <summary>
        /// 是否通过LCD播放语音
        /// </summary>
        [Display(Name = "是否通过LCD播放语音")]
        public bool LCDSpeak { get; set; }

        /// <summary>
        /// 支持的支付方式
        /// </summary>
        [Display(Name = "支持的支付方式")]
        public int PayType { get; set; }


        /// <summary>
        /// 是否通过LCD播放语音
        /// </summary>
        [Display(Name = "是否通过LCD播放语音")]
        public bool LCDCash { get; set; }

        /// <summary>
        /// 是否使用LCD开闸 
        /// </summary>
        [Display(Name = "是否使用LCD开闸 ")]
        public bool LCDOpenGate { get; set; }

        /// <summary>
        /// 是否通过LCD播放语音
        /// </summary>
        [Display(Name = "是否通过LCD播放语音")]
        public bool LCDTypeB { get; set; }

        /// <summary>
        /// 地感持续XX秒后弹扫码出入场的二维码
        /// </summary>
        [Display(Name = "地感持续XX秒后弹扫码出入场的二维码")]
        public int LCDSenseCoilDuration { get; set; }

        /// <summary>
        /// 启用LCD检查地感
        /// </summary>
        [Display(Name = "启用LCD检查地感")]
        public bool LCDSenseCoil { get; set; }

        /// <summary>
        /// 卡号为十六进制
        /// </summary>
        [Display(Name = "卡号为十六进制")]
        public bool CardNumHEX { get; set; }

        /// <summary>
        /// 卡号为反序
        /// </summary>
        [Display(Name = "卡号为反序")]
        public bool Antitone { get; set; }

        /// <summary>
        /// 程序的服务地址
        /// </summary>
        [Display(Name = "程序的服务地址")]
        public string UpgradePath { get; set; }

        /// <summary>
        /// 音量
        /// </summary>
        [Display(Name = "音量")]
        public int Volume { get; set; }

        /// <summary>
        /// 语速
        /// </summary>
        [Display(Name = "语速")]
        public int SpeechRate { get; set; }

        /// <summary>
        /// 进出场时的欢迎/欢送词
        /// </summary>
        [Display(Name = "进出场时的欢迎/欢送词")]
        public string InOutMessage { get; set; }

        /// <summary>
        /// VIP车自定义语音
        /// </summary>
        [Display(Name = "VIP车自定义语音")]
        public string VIPCustomPlay { get; set; }

        /// <summary>
        /// VIP车第一行提示
        /// </summary>
        [Display(Name = "VIP车第一行提示")]
        public string VIPCustomDisplay1 { get; set; }

        /// <summary>
        /// VIP车第二行提示 车牌号+
        /// </summary>
        [Display(Name = "VIP车第二行提示 车牌号+")]
        public string VIPCustomDisplay2 { get; set; }

        #region 附加扩展的字段
        /// <summary>
        /// 字体颜色 R 0--255
        /// </summary>
        [Display(Name = "字体颜色 R 0--255")]
        public int AllInOneFontColorR { get; set; }

        /// <summary>
        /// 字体颜色 G 0--255
        /// </summary>
        [Display(Name = "字体颜色 G 0--255")]
        public int AllInOneFontColorG { get; set; }

        /// <summary>
        /// 字体颜色 B 0--255
        /// </summary>
        [Display(Name = "字体颜色 B 0--255")]
        public int AllInOneFontColorB { get; set; }

        /// <summary>
        /// 字体大小 0--7
        /// </summary>
        [Display(Name = "字体大小 0--7")]
        public int AllInOneFontSize { get; set; }

        /// <summary>
        /// 字体颜色 十六进制值
        /// </summary>
        [Display(Name = "字体颜色 十六进制值")]
        public string AllInOneFontColor16 { get; set; }
        #endregion

        #region 静态方法
        #region Gets 获取所有的Park_AllInOne为List<Park_AllInOne>
        /// <summary>
        /// 获取所有的Park_AllInOne
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<AllInOne> Gets()
        {
            // Fetches the whole stored list in one call, before any mapping happens.
            IList<Park_AllInOne> list = BLL.Park_AllInOne.Instance().GetList();
            // A null result from GetList is treated the same as an empty table, so callers never
            // have to check for null.
            if (list != null)
            {
                // Select is deferred, so models are built only when the caller enumerates the
                // result. Each enumeration creates fresh AllInOne objects from the same fetched
                // list, which means changes made to models from one pass do not show up in the
                // next pass. A null element in the list would make EntityToModel throw during
                // enumeration, not inside Gets.
                return list.Select(i => { AllInOne model = new AllInOne(); EntityToModel(i, model); return model; });
            }
            // Returns a zero-item sequence rather than null.
            return Enumerable.Empty<AllInOne>();
        }
        #endregion

        #region Get 获取指定主键的Park_AllInOne
        /// <summary>
        /// 获取指定主键的Park_AllInOne
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public static AllInOne Get(int id)
        {
            // Starts as null so that an id with no stored row returns null instead of a model
            // filled with default values.
            AllInOne model = null;
            // Looks up a single row by primary key.
            var entity = BLL.Park_AllInOne.Instance().GetModel(id);
            if (entity != null)
            {
                model = new AllInOne();
                // Fills the new model from the entity, starting with ID, so a later Save on this
                // model takes the update path.
                EntityToModel(entity, model);
            }
            // Returns null when nothing matched id, so callers must check before using the result.
            return model;
        }
        #endregion
        #endregion

        #region 实例方法
        #region Save 保存当前初始化Park_AllInOne
        /// <summary>
        /// 保存当前初始化Park_AllInOne
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Stays false when the update path finds no stored row for a non-zero ID.
            bool saved = false;
            Park_AllInOne entity = null;
            // An ID of 0 marks an unsaved record. For example, a model created with new AllInOne()
            // keeps the default ID of 0 and is inserted.
            if (this.ID == 0)
            {
                // The entity receives every property, including ID 0, before it is handed to Add.
                entity = new Park_AllInOne(); ModelToEntity(this, entity);
                // Success is reported as soon as Add returns, and any value Add produces is not
                // read here. this.ID is not written back, so calling Save again on the same object
                // takes this insert branch again.
                BLL.Park_AllInOne.Instance().Add(entity); saved = true;
            }
            else
            {
                // Loads the stored row first so that ModelToEntity overwrites an entity obtained
                // from the BLL. For example, ID 7 with no stored row skips the update, inserts
                // nothing, and returns false.
                entity = BLL.Park_AllInOne.Instance().GetModel(this.ID);
                if (entity != null)
                {
                    // Every mapped property is overwritten, so unset model properties replace the
                    // stored values with null, false or 0 on the entity before Update runs.
                    ModelToEntity(this, entity);
                    // The result is whatever Update reports.
                    saved = BLL.Park_AllInOne.Instance().Update(entity);
                }
            }
            return saved;
        }
        #endregion

        #region Delete 删除当前初始化Park_AllInOne
        /// <summary>
        /// 删除当前初始化Park_AllInOne
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Deletes by ID alone, and all other properties are ignored. An ID of 0 is still
            // passed to the BLL, and its result is returned unchanged.
            return BLL.Park_AllInOne.Instance().Delete(this.ID);
        }
        #endregion
        #endregion

        #region 实体与实体Model转换方法
        /// <summary>
        /// Copies each stored property onto the model one by one. Gets and Get call it on a freshly
        /// created model, so no earlier model state is left over.
        /// </summary>
        private static void EntityToModel(Park_AllInOne entity, AllInOne model)
        {
            // Both arguments are required, and the exception carries no parameter name.
            if (entity == null || model == null) throw new ArgumentNullException();

            // ID is copied like any other property. It decides whether a later Save updates the
            // row or inserts a new one.
            model.ID = entity.ID;
            model.ControllerNo = entity.ControllerNo;
            model.LedAddress = entity.LedAddress;
            model.PlateDevIp = entity.PlateDevIp;
            model.FixInfo1 = entity.FixInfo1;
            model.FixInfo2 = entity.FixInfo2;
            model.FixInfo3 = entity.FixInfo3;
            model.FixInfo4 = entity.FixInfo4;
            model.AllInOne4 = entity.AllInOne4;
            model.ShowParkingSpace = entity.ShowParkingSpace;
            // DelaySecond is copied as a plain int, with no range check made here.
            model.DelaySecond = entity.DelaySecond;
            model.FrontStatic1 = entity.FrontStatic1;
            model.FrontAreaNo1 = entity.FrontAreaNo1;
            // The nullable ints FrontContent1, BackContent1, FrontContent2 and BackContent2 are
            // copied as they are, so a null in storage stays null on the model.
            model.FrontContent1 = entity.FrontContent1;
            model.BackStatic1 = entity.BackStatic1;
            model.BackAreaNo1 = entity.BackAreaNo1;
            model.BackContent1 = entity.BackContent1;
            model.FrontStatic2 = entity.FrontStatic2;
            model.FrontContent2 = entity.FrontContent2;
            model.BackStatic2 = entity.BackStatic2;
            model.FrontAreaNo2 = entity.FrontAreaNo2;
            model.BackAreaNo2 = entity.BackAreaNo2;
            model.BackContent2 = entity.BackContent2;
            model.TempcarHint1 = entity.TempcarHint1;
            model.TempcarHint2 = entity.TempcarHint2;
            model.MonthcarHint1 = entity.MonthcarHint1;
            model.MonthcarHint2 = entity.MonthcarHint2;
            model.PlayPlateNo = entity.PlayPlateNo;
            model.UseLCD = entity.UseLCD;
            model.LCDIp = entity.LCDIp;
            // LCDIp2 sits next to LCDIp here but comes later in ModelToEntity. The order does not
            // matter because each assignment is independent.
            model.LCDIp2 = entity.LCDIp2;
            model.ShowTime = entity.ShowTime;
            model.OneCard = entity.OneCard;
            model.LedPlaySound = entity.LedPlaySound;
            model.DoubleColor = entity.DoubleColor;
            model.SystemType = entity.SystemType;
            model.LCDSize = entity.LCDSize;
            model.UseCom1 = entity.UseCom1;
            model.ComName1 = entity.ComName1;
            model.BaudRate1 = entity.BaudRate1;
            model.LCDSpeak = entity.LCDSpeak;
            model.PayType = entity.PayType;
            model.UpgradePath = entity.UpgradePath;
            // The VIP voice and display texts are copied as they are, with no trimming or null
            // replacement.
            model.VIPCustomPlay = entity.VIPCustomPlay;
            model.VIPCustomDisplay1 = entity.VIPCustomDisplay1;
            model.VIPCustomDisplay2 = entity.VIPCustomDisplay2;
            model.Volume = entity.Volume;
            model.SpeechRate = entity.SpeechRate;
            model.OnlyShowTime1 = entity.OnlyShowTime1;
            model.InOutMessage = entity.InOutMessage;
            model.LCDCash = entity.LCDCash;
            model.ReadIC = entity.ReadIC;
            model.Line3To2 = entity.Line3To2;
            model.AllInOneTypeB = entity.AllInOneTypeB;
            model.LCDTypeB = entity.LCDTypeB;
            // DisplayType is nullable on both sides, so a row with no move mode gives a null model
            // value rather than 0.
            model.DisplayType = entity.DisplayType;
            model.LCDOpenGate = entity.LCDOpenGate;
            // The R, G and B parts and the hex color string are each copied separately. Nothing in
            // this method works out one from the other, so they agree only if storage already has
            // them agreeing.
            model.AllInOneFontColorR = entity.AllInOneFontColorR;
            model.AllInOneFontColorG = entity.AllInOneFontColorG;
            model.AllInOneFontColorB = entity.AllInOneFontColorB;
            // AllInOneFontSize is passed through without being held to the 0 to 7 range given in
            // its description.
            model.AllInOneFontSize = entity.AllInOneFontSize;
            model.AllInOneFontColor16 = entity.AllInOneFontColor16;
            model.LCDSenseCoil = entity.LCDSenseCoil;
            // LCDSenseCoilDuration and the LCDSenseCoil flag are copied separately, so a duration
            // can be present while the flag is false.
            model.LCDSenseCoilDuration = entity.LCDSenseCoilDuration;
            model.CardNumHEX = entity.CardNumHEX;
            // This is the last mapped property. A property missing from this list is left at its
            // default on every model built by Gets and Get.
            model.Antitone = entity.Antitone;
        }
        /// <summary>
        /// The reverse of EntityToModel, used by both Save paths. On the update path it writes onto
        /// an entity loaded from the BLL, so any entity property not listed here keeps its stored
        /// value.
        /// </summary>
        private static void ModelToEntity(AllInOne model, Park_AllInOne entity)
        {
            // Same null rule as EntityToModel: either argument being null throws before anything
            // is copied.
            if (model == null || entity == null) throw new ArgumentNullException();
            entity.ID = model.ID;
            entity.ID = model.ID;
            // From here on, each assignment mirrors one in EntityToModel in the opposite
            // direction.
            entity.ControllerNo = model.ControllerNo;
            entity.LedAddress = model.LedAddress;
            entity.PlateDevIp = model.PlateDevIp;
            entity.FixInfo1 = model.FixInfo1;
            entity.FixInfo2 = model.FixInfo2;
            entity.FixInfo3 = model.FixInfo3;
            entity.FixInfo4 = model.FixInfo4;
            entity.AllInOne4 = model.AllInOne4;
            entity.ShowParkingSpace = model.ShowParkingSpace;
            // DelaySecond goes back to the entity unchecked, so a negative value typed into the
            // model reaches storage as it is.
            entity.DelaySecond = model.DelaySecond;
            entity.FrontStatic1 = model.FrontStatic1;
            entity.FrontAreaNo1 = model.FrontAreaNo1;
            // A null nullable-int on the model becomes null on the entity rather than 0.
            entity.FrontContent1 = model.FrontContent1;
            entity.BackStatic1 = model.BackStatic1;
            entity.BackAreaNo1 = model.BackAreaNo1;
            entity.BackContent1 = model.BackContent1;
            entity.FrontStatic2 = model.FrontStatic2;
            entity.FrontContent2 = model.FrontContent2;
            entity.BackStatic2 = model.BackStatic2;
            entity.FrontAreaNo2 = model.FrontAreaNo2;
            entity.BackAreaNo2 = model.BackAreaNo2;
            entity.BackContent2 = model.BackContent2;
            entity.TempcarHint1 = model.TempcarHint1;
            entity.TempcarHint2 = model.TempcarHint2;
            entity.MonthcarHint1 = model.MonthcarHint1;
            entity.MonthcarHint2 = model.MonthcarHint2;
            entity.PlayPlateNo = model.PlayPlateNo;
            // UseLCD is saved independently of LCDIp, so the flag can be on while the address is
            // null or empty.
            entity.UseLCD = model.UseLCD;
            entity.LCDIp = model.LCDIp;
            entity.ShowTime = model.ShowTime;
            entity.OneCard = model.OneCard;
            entity.LedPlaySound = model.LedPlaySound;
            entity.DoubleColor = model.DoubleColor;
            entity.SystemType = model.SystemType;
            entity.LCDSize = model.LCDSize;
            entity.UseCom1 = model.UseCom1;
            entity.ComName1 = model.ComName1;
            // ComName1 and BaudRate1 are saved whether or not UseCom1 is set, so stale port
            // settings are kept while the flag is off.
            entity.BaudRate1 = model.BaudRate1;
            entity.LCDSpeak = model.LCDSpeak;
            entity.PayType = model.PayType;
            entity.UpgradePath = model.UpgradePath;
            // LCDIp2 is written here, after the other main settings. Its position has no effect on
            // the result.
            entity.LCDIp2 = model.LCDIp2;
            entity.VIPCustomDisplay1 = model.VIPCustomDisplay1;
            entity.VIPCustomDisplay2 = model.VIPCustomDisplay2;
            entity.VIPCustomPlay = model.VIPCustomPlay;
            entity.Volume = model.Volume;
            entity.SpeechRate = model.SpeechRate;
            // OnlyShowTime1 and ShowTime are separate flags, and both are saved as they are, with
            // no check that they agree.
            entity.OnlyShowTime1 = model.OnlyShowTime1;
            entity.InOutMessage = model.InOutMessage;
            entity.LCDCash = model.LCDCash;
            entity.ReadIC = model.ReadIC;
            entity.Line3To2 = model.Line3To2;
            // AllInOneTypeB is an int, unlike the bool type flags around it, and is copied without
            // translation.
            entity.AllInOneTypeB = model.AllInOneTypeB;
            entity.LCDTypeB = model.LCDTypeB;
            // A null DisplayType on the model clears the entity value rather than keeping the
            // previous one.
            entity.DisplayType = model.DisplayType;
            entity.LCDOpenGate = model.LCDOpenGate;
            // The font color parts go back unchanged. If the hex string and R, G, B disagree on
            // the model, they disagree on the entity too.
            entity.AllInOneFontColorR = model.AllInOneFontColorR;
            entity.AllInOneFontColorG = model.AllInOneFontColorG;
            entity.AllInOneFontColorB = model.AllInOneFontColorB;
            entity.AllInOneFontSize = model.AllInOneFontSize;
            entity.AllInOneFontColor16 = model.AllInOneFontColor16;
            entity.LCDSenseCoil = model.LCDSenseCoil;
            entity.LCDSenseCoilDuration = model.LCDSenseCoilDuration;
            // CardNumHEX and Antitone are saved as two independent bools. Any reading of card
            // numbers based on them happens outside this method.
            entity.CardNumHEX = model.CardNumHEX;
            // A property added to the model must also be added here, otherwise Save keeps the old
            // stored value for it on update and leaves the entity default on insert.
            entity.Antitone = model.Antitone;
        }
        #endregion

    }
}
