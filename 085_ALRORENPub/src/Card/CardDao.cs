using System.Collections.Generic;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// 卡片DAO
    /// </summary>
    public interface CardDao
    {
        /// <summary>
        /// 判断通行卡是否已经存在
        /// </summary>
        /// <param name="cardNo">通行卡卡号</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool Exists(string cardNo);

        /// <summary>
        /// 判断通行卡ID是否已经存在
        /// </summary>
        /// <param name="cardID">通行卡ID</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsCardID(string cardID);

        /// <summary>
        /// 判断NumNo是否已经存在
        /// </summary>
        /// <param name="numNo">通行卡Number</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsNumNo(string numNo);

        /// <summary>
        /// 判断收费标准是否已经存在
        /// </summary>
        /// <param name="tariffID">收费标准ID</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsTariffID(int tariffID);

        /// <summary>
        /// 根据车类型获取收费标准是否存在
        /// </summary>
        /// <param name="carTypeId">车类型ID</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsTariffByCartypeId(short carTypeId);

        /// <summary>
        /// 新增收费类型
        /// </summary>
        /// <param name="tariffName">类型名称</param>
        /// <param name="carTypeId">类型编码</param>
        /// <returns>影响行数</returns>
        int AddTariffId(string tariffName, short carTypeId);

        /// <summary>
        /// 判断授权区域是否已经存在
        /// </summary>
        /// <param name="parkingArea">授权区域</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsParkingArea(string parkingArea);

        /// <summary>
        /// 判断车辆收费优惠是否已经存在
        /// </summary>
        /// <param name="chargeCarType">收费车型标识</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsStoredLtdCarTypeID(int chargeCarType);

        /// <summary>
        /// 判断时间优惠是否已经存在
        /// </summary>
        /// <param name="chargeCarType">收费车型标识</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsTimeLtdCarTypeID(int chargeCarType);

        /// <summary>
        /// 判断月票优惠是否已经存在
        /// </summary>
        /// <param name="discountSetID">设置优惠ID</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsDiscountSet(int discountSetID);

        /// <summary>
        /// 判断业务和折扣的组合是否已经存在
        /// </summary>
        /// <param name="businessID">业务类型</param>
        /// <param name="discountID">折扣类型</param>
        /// <returns>存在返回true，反之返回false</returns>
        bool ExistsDiscountSet(int businessID, int discountID);

        /// <summary>
        /// 根据卡号获取卡对象
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡对象</returns>
        CardModel GetCardInfo(string cardNo);

        /// <summary>
        /// 根据Number获取通行卡对象
        /// </summary>
        /// <param name="numNo">Number</param>
        /// <returns>通行卡对象</returns>
        CardModel GetCardInfoByNumNo(string numNo);

        /// <summary>
        /// 根据ShortNumber获取通行卡对象
        /// </summary>
        /// <param name="numNo">ShortNumber</param>
        /// <returns>通行卡对象</returns>
        CardModel GetCardInfoByShortNumNo(string numNo);

        /// <summary>
        /// 根据车牌获取通行卡对象
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>通行卡对象</returns>
        CardModel GetCardInfoByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据人员编码获取卡对象
        /// </summary>
        /// <param name="userNo">人员编码</param>
        /// <returns>卡对象</returns>
        List<CardModel> GetCardInfosByUserNo(string userNo);

        /// <summary>
        /// 获取在有效期内的月卡信息
        /// </summary>
        /// <param name="validDays">提前购票日期</param>
        /// <returns>卡对象</returns>
        List<CardModel> GetQrcodeCardInfos(int validDays);

        /// <summary>
        /// 获取指定日期过期的卡
        /// </summary>
        /// <returns>卡对象</returns>
        List<CardModel> GetExpireParkCardInfos();

        /// <summary>
        /// 根据卡号获取停车卡对象
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>停车卡对象</returns>
        ParkCardModel GetParkCardInfo(string cardNo);

        /// <summary>
        /// 根据卡号获取门禁卡对象
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>门禁卡对象</returns>
        AcssCardModel GetAcssCardInfo(string cardNo);

        /// <summary>
        /// 根据卡号获取电梯卡对象
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>电梯卡对象</returns>
        ElevCardModel GetElevCardInfo(string cardNo);

        /// <summary>
        /// 获取最大卡号
        /// </summary>
        /// <returns>卡号</returns>
        string GetMaxCardNo();

        /// <summary>
        /// 获取格式化后的新卡号
        /// </summary>
        /// <returns>卡号</returns>
        string GetNewCardNo();

        /// <summary>
        /// 月收费标准对应的名称
        /// </summary>
        /// <param name="monthTariffID">收费标准</param>
        /// <returns>收费标准名称</returns>
        string GetMonthTariffName(int monthTariffID);

        /// <summary>
        /// 获取默认的月票收费标准
        /// </summary>
        /// <returns>收费标准</returns>
        int GetDefaultMonthTariffID();

        /// <summary>
        /// 获取车类型对应的收费标准
        /// </summary>
        /// <returns>收费标准</returns>
        short GetTariffIdByCarTypeId(short carTypeId);

        /// <summary>
        /// 分区授权对应的名称
        /// </summary>
        /// <param name="grantID">授权标志</param>
        /// <returns>授权名称</returns>
        string GetParkGrantName(int grantID);

        /// <summary>
        /// 权限授权对应的名称
        /// </summary>
        /// <param name="grantID">授权标志</param>
        /// <returns>授权名称</returns>
        string GetAcssGrantName(int grantID);

        /// <summary>
        /// 获取已使用的车位数
        /// </summary>
        /// <param name="groupID">车位组ID</param>
        /// <returns>已使用的车位数</returns>
        int GetUsedBerthNum(int groupID);

        /// <summary>
        /// 绑定卡和人员
        /// </summary>
        /// <param name="userNo">人员编码</param>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>影响行数</returns>
        int BindUser(string userNo, string licensePlate);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="cardInfo">通行卡信息</param>
        /// <returns>返回影响的行数</returns>
        int AddCardInfo(CardModel cardInfo);

        /// <summary>
        /// 新增停车
        /// </summary>
        /// <param name="parkCardInfo">停车卡信息</param>
        /// <returns>返回影响的行数</returns>
        int AddParkCardInfo(ParkCardModel parkCardInfo);

        /// <summary>
        /// 新增门禁
        /// </summary>
        /// <param name="acssCardInfo">门禁卡信息</param>
        /// <returns>返回影响的行数</returns>
        int AddAcssCardInfo(AcssCardModel acssCardInfo);

        /// <summary>
        /// 新增电梯
        /// </summary>
        /// <param name="elevCardInfo">电梯卡信息</param>
        /// <returns>返回影响的行数</returns>
        int AddElevCardInfo(ElevCardModel elevCardInfo);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cardInfo">通行卡信息</param>
        /// <returns>返回影响的行数</returns>
        int UpdateCardInfo(CardModel cardInfo);

        /// <summary>
        /// 修改停车
        /// </summary>
        /// <param name="parkCardInfo">停车卡信息</param>
        /// <returns>返回影响的行数</returns>
        int UpdateParkCardInfo(ParkCardModel parkCardInfo);

        /// <summary>
        /// 修改门禁
        /// </summary>
        /// <param name="acssCardInfo">门禁卡信息</param>
        /// <returns>返回影响的行数</returns>
        int UpdateAcssCardInfo(AcssCardModel acssCardInfo);

        /// <summary>
        /// 修改电梯
        /// </summary>
        /// <param name="elevCardInfo">电梯卡信息</param>
        /// <returns>返回影响的行数</returns>
        int UpdateElevCardInfo(ElevCardModel elevCardInfo);

        /// <summary>
        /// 修改车牌号
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="newLicensePlate">车牌号码</param>
        /// <returns>影响行数</returns>
        int UpdateLicensePlate(string cardNo, string newLicensePlate);

        /// <summary>
        /// 注销通行卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="reason">原因</param>
        /// <returns>影响行数</returns>
        int CancelCard(string cardNo, string reason);

        /// <summary>
        /// 删除通行卡
        /// </summary>
        /// <param name="cardInfo">通行卡信息</param>
        /// <returns>影响行数</returns>
        int DeleteCard(CardModel cardInfo);

        /// <summary>
        /// 删除停车卡
        /// </summary>
        /// <param name="cardNo">通行卡卡号</param>
        /// <returns>返回影响的行数</returns>
        int DeleteParkCard(string cardNo);

        /// <summary>
        /// 根据车牌获取通行卡卡号
        /// </summary>
        /// <param name="licenseplate">车牌号</param>
        /// <returns>卡号</returns>
        string GetCardNoByLicenseplate(string licenseplate);

        /// <summary>
        /// 获取人员绑定的通行卡卡号
        /// </summary>
        /// <param name="userNo">人员编码</param>
        /// <returns>卡号</returns>
        string GetCardNoByUserNo(string userNo);

        /// <summary>
        /// 获取卡状态
        /// </summary>
        /// <param name="cardNo">通行卡卡号</param>
        /// <returns>通行卡状态</returns>
        short GetCardStatus(string cardNo);

        /// <summary>
        /// Returns bool despite its name, so the result is a yes/no answer rather than a count.
        /// </summary>
        bool GetCardCountByUserNo(string userno);

        /// <summary>
        /// The parameter is named userNo but the method looks up by FstName.
        /// </summary>
        string GetCardNoByFstName(string userNo);

        bool ExistsGroupName(string groupName);

        bool ExistsGroupId(int groupId);

        /// <summary>
        /// Updates the group definition identified by groupId with the fields of userGroupM.
        /// </summary>
        int UpdateByGroupId(int groupId, ParkUserGroupMModel userGroupM);

        int AddUserGroupM(ParkUserGroupMModel parkUserGroupM);

        /// <summary>
        /// Returns short although group IDs are int in the other methods, so a group ID above 32767
        /// cannot be returned.
        /// </summary>
        short GetGroupId(string groupName);



        /// <summary>
        /// Loads one group definition by its ID.
        /// </summary>
        ParkUserGroupMModel GetUserGroupModel(int groupId);



        /// <summary>
        /// Returns the number of affected rows.
        /// </summary>
        int DeleteUserGroupM(int groupId);

        /// <summary>
        /// Moves a card into a group and sets its group type in the same call.
        /// </summary>
        int UpdateUserGroupId(string cardNo, int groupId, int groupTypeId);


        /// <summary>
        /// Returns short, matching the group-type field of the card.
        /// </summary>
        short GetCardGroupType(string cardNo);

        /// <summary>
        /// Tests an int group ID, unlike ExistsGroupName, which tests by name.
        /// </summary>
        bool IsUserGroupId(int groupId);

        /// <summary>
        /// 门禁补刷 读取数据
        /// </summary>
        /// <param name="start">登记日期开始</param>
        /// <param name="end">登记日期截止</param>
        List<BrarivexIoRecordModel> GetBrarivexIoRecordModels(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast);

        /// <summary>
        /// 修改标识
        /// </summary>
        int UpdateBrarivexIoRecordModel(long autoId);
        /// <summary>
        /// 查询门禁是在此时间段应该刷卡的人
        /// </summary>
        List<string> GetUser(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast);

        /// <summary>
        /// Updates the in/out record of the person identified by fstName and returns the affected
        /// rows.
        /// </summary>
        int UpdateIoRecordByFstname(string fstName);

        /// <summary>
        /// 根据人员获取
        /// </summary>
        int InsertAcssIorecord(string fstName, string amFirstTime, string amLastTime, string pmFirstTime, string pmLastTime);

        /// <summary>
        /// Takes a string ID; what counts as a charge card is decided by the implementation.
        /// </summary>
        bool IsChargeCard(string id);
    }
}
