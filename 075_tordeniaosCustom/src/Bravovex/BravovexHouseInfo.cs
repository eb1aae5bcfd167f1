using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.SysType;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// Data contract for one room record in the layout the city registry expects. Every field is a
    /// string, including the ones documented as int or datetime, so the codes are serialized
    /// exactly as the ToString calls in From produce them.
    /// </summary>
    [DataContract]
    public class BravovexHouseInfo : ResultData
    {
        /// <summary>
        /// TYPE string(40) 是
        /// 信息总纬
        /// 信息总纬
        /// </summary>
        string xXZJW;

        /// <summary>
        /// TYPE string(30) 是
        /// 地址ID
        /// 即人口层ID
        /// </summary>
        string dZBM;

        /// <summary>
        /// TYPE string(250) 是
        /// 小区名称或自然村名称_弄_幢
        /// 小区名称或自然村名称_弄_幢
        /// </summary>
        string dZMC;

        /// <summary>
        /// TYPE int(1) 是
        /// 设备设置省区长
        /// 界面宏中变量为：sbszsqc长者值
        /// </summary>
        string fWSZSQC;

        /// <summary>
        /// TYPE int(1) 是
        /// 设备设置街委区
        /// 界面宏中变量为：sbszjwq长者值
        /// </summary>
        string fWSZJWQ;

        /// <summary>
        /// TYPE string 是
        /// 房屋类别代码
        /// 0：居住楼栋
        /// 1：居住公寓
        /// 2：居民私房
        /// 3：居住民宅
        /// 4：居住别墅
        /// 5：酒店式公寓
        /// 6：职工宿舍
        /// 7：单位用房
        /// 8：军队用房
        /// 9：办公用房/写字楼
        /// 10：商住两用
        /// 11：商业营业用房
        /// 12：出租房屋
        /// 13：旅业接待宿厂
        /// 14：军政机关用房
        /// 15：教育场所用房
        /// 16：医疗场所
        /// 17：工业生产用房
        /// 18：仓储用房
        /// 19：农业畜牧用房
        /// 20：废弃场所
        /// 21：邮政通信用房
        /// 22：文化体育娱乐场所
        /// 23：在建场所
        /// 24：商业综合体
        /// 25：商业街
        /// 26：道路街巷
        /// 27：宗教场所
        /// 28：交通枢纽
        /// 29：市政设施
        /// 30：景区景点
        /// 31：产业园区
        /// 32：社区中心
        /// 33：工地/工棚
        /// 34：临时社会事务服务处、登记点
        /// 35：派出所、警务室
        /// 36：小区出入口
        /// 37：城乡结合部工业用房
        /// 38：居家托养场所
        /// 99：其他
        /// </summary>
        string fWLBDM;

        /// <summary>
        /// TYPE string 是
        /// 房屋用途代码
        /// 0：公互建筑
        /// 1：居住用途
        /// 2：工业用途
        /// 3：宗教用途
        /// 4：公用设施
        /// 5：公共绿地
        /// 6：道路与街巷用地
        /// 7：其他用地
        /// 8：水域
        /// 9：军队
        /// A：公安
        /// B：检察
        /// C：法院
        /// D：监狱
        /// E：劳教
        /// F：政府
        /// Z：其它
        /// 
        /// 根据国家代码规范4882和4883的不同版本分为
        /// :
        ///地址基础编码表–国标房屋用途（含部队）
        ///房屋场所用途（根据4882–2015编制）
        /// </summary>
        string fWYTDM;

        /// <summary>
        /// TYPE string 是
        /// 房屋场所产权性质代码
        /// 0：政务类
        /// 1：城乡民政入户
        /// 2：住宅类
        /// 3：其他
        /// 
        /// 说明：
        /// 1、房屋场所产权性质代码用标识当前房间单元属于政务类，住宅类和城乡民政入户类
        /// 2、当房屋场所产权性质为 1：城乡民政入户时，产权人身份证号和联系电话可为空
        /// </summary>
        string fWCQXZDM;

        /// <summary>
        /// TYPE string 是
        /// 产权人姓名
        /// 产权人姓名
        /// </summary>
        string cQR_XM;

        /// <summary>
        /// TYPE string 是
        /// 产权人国籍（地区）代码
        /// 代码规范是用国籍章程
        /// </summary>
        string cQR_GJHDQDM;

        /// <summary>
        /// TYPE string 是
        /// 产权人证件类型代码
        /// 1、身份证
        /// 2、护照
        /// 3、军官证
        /// 4、警官证
        /// 5、文职干部
        /// 6、学员证
        /// 7、航空、海洋班证
        /// 8、外国护照()
        /// 9、外国人许可证（华）
        /// 10、籍贯地证明
        /// 11、出生证明
        /// 12、港澳通行证
        /// 13、台湾通行证
        /// 14、符合证（华）
        /// 15、符合证（外）
        /// 16、外国人居住证
        /// 17、户口簿（原始）
        /// 18、中华人民共和国往来港澳通行证）
        /// 19、中华人民共和国往来台湾通行证
        /// 20、武警证
        /// 21、解放军士兵证
        /// 22、暂住证
        /// 23、户口簿
        /// 24、临时户口许可证
        /// 25、临时身份证
        /// 26、台湾居民居住证
        /// 27、港澳台居住证
        /// 28、机对兵证
        /// 29、试干证
        /// 30、离休干部证
        /// 31、文化娱乐许可证
        /// 255、其他
        /// </summary>
        string cQR_CYZJDM;

        /// <summary>
        /// TYPE string 是
        /// 产权人证件号码
        /// 产权人证件号码
        /// </summary>
        string cQR_ZJHM;

        /// <summary>
        /// TYPE string(30) 否
        /// 产权人联系电话
        /// 产权人联系电话
        /// </summary>
        string cQR_LXDH;

        /// <summary>
        /// TYPE string 是
        /// 登记时间
        /// 界面宏中变量为：YYYYMMDDHHMISS
        /// </summary>
        string dJSJ;

        /// <summary>
        /// TYPE string 否
        /// 注销类别
        /// 1：迁移  四类人员采集表
        /// 2：嫌疑人
        /// 3：重新精准化
        /// 4：汇总
        /// 5：软件测试
        /// 6：场所未开放/已拆除/不存在
        /// 7：场所数据错误
        /// 9：其它
        /// (当“信息状态”为“1”时必填)
        /// </summary>
        string zXLB;

        /// <summary>
        /// TYPE datetime 否
        /// 注销时间
        /// 格式为YYYYMMDDHH24MISS(当“信息状态”为“1”时必填)
        /// </summary>
        string zXSJ;

        /// <summary>
        /// TYPE string(40) 是
        /// 信息总纬
        /// 信息总纬
        /// </summary>
        [DataMember]
        public string XXZJW { get { return xXZJW; } set { xXZJW = value; } }

        /// <summary>
        /// TYPE string(30) 是
        /// 地址ID
        /// 即人口层ID
        /// </summary>
        [DataMember]
        public string DZBM { get { return dZBM; } set { dZBM = value; } }

        /// <summary>
        /// TYPE string(250) 是
        /// 小区名称或自然村名称_弄_幢
        /// 小区名称或自然村名称_弄_幢
        /// </summary>
        [DataMember]
        public string DZMC { get { return dZMC; } set { dZMC = value; } }

        /// <summary>
        /// TYPE int(1) 是
        /// 设备设置省区长
        /// 界面宏中变量为：sbszsqc长者值
        /// </summary>
        [DataMember]
        public string FWSZSQC { get { return fWSZSQC; } set { fWSZSQC = value; } }

        /// <summary>
        /// TYPE int(1) 是
        /// 设备设置街委区
        /// 界面宏中变量为：sbszjwq长者值
        /// </summary>
        [DataMember]
        public string FWSZJWQ { get { return fWSZJWQ; } set { fWSZJWQ = value; } }

        /// <summary>
        /// TYPE int(2) 是
        /// 房屋类别代码
        /// 0：居住楼栋
        /// 1：居住公寓
        /// 2：居民私房
        /// 3：居住民宅
        /// 4：居住别墅
        /// 5：酒店式公寓
        /// 6：职工宿舍
        /// 7：单位用房
        /// 8：军队用房
        /// 9：办公用房/写字楼
        /// 10：商住两用
        /// 11：商业营业用房
        /// 12：出租房屋
        /// 13：旅业接待宿厂
        /// 14：军政机关用房
        /// 15：教育场所用房
        /// 16：医疗场所
        /// 17：工业生产用房
        /// 18：仓储用房
        /// 19：农业畜牧用房
        /// 20：废弃场所
        /// 21：邮政通信用房
        /// 22：文化体育娱乐场所
        /// 23：在建场所
        /// 24：商业综合体
        /// 25：商业街
        /// 26：道路街巷
        /// 27：宗教场所
        /// 28：交通枢纽
        /// 29：市政设施
        /// 30：景区景点
        /// 31：产业园区
        /// 32：社区中心
        /// 33：工地/工棚
        /// 34：临时社会事务服务处、登记点
        /// 35：派出所、警务室
        /// 36：小区出入口
        /// 37：城乡结合部工业用房
        /// 38：居家托养场所
        /// 99：其他
        /// </summary>
        [DataMember]
        public string FWLBDM { get { return fWLBDM; } set { fWLBDM = value; } }

        /// <summary>
        /// TYPE string(4) 是
        /// 房屋用途代码
        /// 0：公互建筑
        /// 1：居住用途
        /// 2：工业用途
        /// 3：宗教用途
        /// 4：公用设施
        /// 5：公共绿地
        /// 6：道路与街巷用地
        /// 7：其他用地
        /// 8：水域
        /// 9：军队
        /// A：公安
        /// B：检察
        /// C：法院
        /// D：监狱
        /// E：劳教
        /// F：政府
        /// Z：其它
        /// 
        /// 根据国家代码规范4882和4883的不同版本分为
        /// :
        ///地址基础编码表–国标房屋用途（含部队）
        ///房屋场所用途（根据4882–2015编制）
        /// </summary>
        [DataMember]
        public string FWYTDM { get { return fWYTDM; } set { fWYTDM = value; } }

        /// <summary>
        /// TYPE string 是
        /// 房屋场所产权性质代码
        /// 0：政务类
        /// 1：城乡民政入户
        /// 2：住宅类
        /// 3：其他
        /// 
        /// 说明：
        /// 1、房屋场所产权性质代码用标识当前房间单元属于政务类，住宅类和城乡民政入户类
        /// 2、当房屋场所产权性质为 1：城乡民政入户时，产权人身份证号和联系电话可为空
        /// </summary>
        [DataMember]
        public string FWCQXZDM { get { return fWCQXZDM; } set { fWCQXZDM = value; } }

        /// <summary>
        /// TYPE string 是
        /// 产权人姓名
        /// 产权人姓名
        /// </summary>
        [DataMember]
        public string CQR_XM { get { return cQR_XM; } set { cQR_XM = value; } }

        /// <summary>
        /// TYPE string 是
        /// 产权人国籍（地区）代码
        /// 代码规范是用国籍章程
        /// </summary>
        [DataMember]
        public string CQR_GJHDQDM { get { return cQR_GJHDQDM; } set { cQR_GJHDQDM = value; } }

        /// <summary>
        /// TYPE string 是
        /// 产权人证件类型代码
        /// 1、身份证
        /// 2、护照
        /// 3、军官证
        /// 4、警官证
        /// 5、文职干部
        /// 6、学员证
        /// 7、航空、海洋班证
        /// 8、外国护照()
        /// 9、外国人许可证（华）
        /// 10、籍贯地证明
        /// 11、出生证明
        /// 12、港澳通行证
        /// 13、台湾通行证
        /// 14、符合证（华）
        /// 15、符合证（外）
        /// 16、外国人居住证
        /// 17、户口簿（原始）
        /// 18、中华人民共和国往来港澳通行证）
        /// 19、中华人民共和国往来台湾通行证
        /// 20、武警证
        /// 21、解放军士兵证
        /// 22、暂住证
        /// 23、户口簿
        /// 24、临时户口许可证
        /// 25、临时身份证
        /// 26、台湾居民居住证
        /// 27、港澳台居住证
        /// 28、机对兵证
        /// 29、试干证
        /// 30、离休干部证
        /// 31、文化娱乐许可证
        /// 255、其他
        /// </summary>
        [DataMember]
        public string CQR_CYZJDM { get { return cQR_CYZJDM; } set { cQR_CYZJDM = value; } }

        /// <summary>
        /// TYPE string 是
        /// 产权人证件号码
        /// 产权人证件号码
        /// </summary>
        [DataMember]
        public string CQR_ZJHM { get { return cQR_ZJHM; } set { cQR_ZJHM = value; } }

        /// <summary>
        /// TYPE string(30) 否
        /// 产权人联系电话
        /// 产权人联系电话
        /// </summary>
        [DataMember]
        public string CQR_LXDH { get { return cQR_LXDH; } set { cQR_LXDH = value; } }

        /// <summary>
        /// TYPE string 是
        /// 登记时间
        /// 界面宏中变量为：YYYYMMDDHHMISS
        /// </summary>
        [DataMember]
        public string DJSJ { get { return dJSJ; } set { dJSJ = value; } }

        /// <summary>
        /// TYPE string 否
        /// 注销类别
        /// 1：迁移  四类人员采集表
        /// 2：嫌疑人
        /// 3：重新精准化
        /// 4：汇总
        /// 5：软件测试
        /// 6：场所未开放/已拆除/不存在
        /// 7：场所数据错误
        /// 9：其它
        /// (当“信息状态”为“1”时必填)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ZXLB { get { return zXLB; } set { zXLB = value; } }

        /// <summary>
        /// TYPE datetime 否
        /// 注销时间
        /// 格式为YYYYMMDDHH24MISS(当“信息状态”为“1”时必填)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ZXSJ { get { return zXSJ; } set { zXSJ = value; } }

        /// <summary>
        /// A parameterless constructor lets the serializer and From build an instance before
        /// filling it property by property.
        /// </summary>
        public BravovexHouseInfo() { }

        /// <summary>
        /// 从住户变更记录生成市局规范的住户信息
        /// </summary>
        /// <param name="uploadData">住户信息上传记录</param>
        /// <returns></returns>
        public static BravovexHouseInfo From(RoomModel uploadData)
        {
            // A null record yields null rather than an exception, so callers have to handle a null
            // result here as well as from the country lookup below.
            if (uploadData == null)
                return null;

            BravovexHouseInfo bravovexHouse = new BravovexHouseInfo();
            // The numeric AutoID is sent as its decimal text, for example 1024 becomes "1024".
            bravovexHouse.XXZJW = uploadData.AutoID.ToString();
            bravovexHouse.DZBM = uploadData.Code;
            bravovexHouse.DZMC = uploadData.FullName;
            // Both region values come from BravovexConfig rather than the room, so every record sent
            // by this installation carries the same pair.
            bravovexHouse.FWSZSQC = BravovexConfig.SBSZSQC;
            bravovexHouse.FWSZJWQ = BravovexConfig.SBSZJWQ;
            // These three codes are the enum or numeric values turned into text with ToString.
            // They must already match the registry's code tables, because no mapping is done here.
            bravovexHouse.FWLBDM = uploadData.HouseType.ToString();
            bravovexHouse.FWYTDM = uploadData.HouseUse.ToString();
            bravovexHouse.FWCQXZDM = uploadData.HouseRightType.ToString();
            bravovexHouse.CQR_XM = uploadData.OwnerName;

            // The country lookup is skipped for leave updates and whenever OwnerCountry is zero or
            // negative. In those cases CQR_GJHDQDM stays null.
            if (uploadData.SyncType != UptownInfoSyncType.HouseLeaveUpdate
                && uploadData.OwnerCountry > 0)
            {
                SysTypeService countryService = ObjectFactory.GetService<SysTypeService>();
                // OwnerCountry is stored as an ID, and the registry's code is the ItemValue of the
                // "CountryList" entry with that ID.
                SysTypeModel countryModel = countryService.GetModelByID("CountryList", uploadData.OwnerCountry.ToString());
                if (countryModel == null)
                {
                    Logger.GetRoot().Warn(string.Format("[{0}]房间的产权人国籍（地区）代码[{1}]不存在。", uploadData.FullName, uploadData.OwnerCountry));
                    // An unknown country code drops the whole record: null is returned after
                    // logging, and nothing partial is sent.
                    return null;
                }
                bravovexHouse.CQR_GJHDQDM = countryModel.ItemValue;
            }

            bravovexHouse.CQR_CYZJDM = uploadData.OwnerIdentityType.ToString();
            bravovexHouse.CQR_ZJHM = uploadData.OwnerIdentityNo;
            bravovexHouse.CQR_LXDH = uploadData.OwnerPhone;
            // A missing creation time is replaced by the current time, so DJSJ is never left
            // empty.
            if (DateUtil.IsEmpty(uploadData.CDateTime))
            {
                // DJSJ must follow the YYYYMMDDHHMISS layout described on the field, and
                // ToLongText is what produces it here.
                bravovexHouse.DJSJ = DateUtil.ToLongText(DateTime.Now);
            }
            else
            {
                bravovexHouse.DJSJ = DateUtil.ToLongText(uploadData.CDateTime);
            }
            // A leave update is reported as a cancellation. The cancellation category is fixed at
            // "9", the "other" code, and the cancellation time reuses the registration time. Both
            // fields are omitted from the output for any other sync type, because EmitDefaultValue
            // is false.
            if (uploadData.SyncType == UptownInfoSyncType.HouseLeaveUpdate)
            {
                bravovexHouse.ZXLB = "9";
                bravovexHouse.ZXSJ = bravovexHouse.DJSJ;
            }
            return bravovexHouse;
        }
    }
}
