namespace tordenia.os.Custom.Landedor
{
    /// <summary>
    /// 白名单车辆列表信息
    /// </summary>
    public class whiteCarList
    {
        /// <summary>
        /// 1.DA-小型车辆-蓝
        /// 2.XA-小型汽车-黄
        /// 3.HA-大型汽车-黄
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        public string carNo { get; set; }

        /// <summary>
        /// 白名单描述
        /// </summary>
        public string whiteDescription { get; set; }

        /// <summary>
        /// 访客名称
        /// </summary>
        public string visitor { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public int visitTypeId { get; set; }

        /// <summary>
        /// 是否免费
        /// </summary>
        public int isFree { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public long startTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public long endTime { get; set; }

        /// <summary>
        /// 车辆类型:1.DA-小型车辆-蓝 2.XA-小型汽车-黄 3.HA-大型汽车-黄
        /// </summary>
        public int carType { get; set; }

        /// <summary>
        /// 车牌颜色：1.蓝色 2.黄色 3.黑色 4.白色 5.绿色 6.绿色渐变 7.农黄色 8.红色
        /// </summary>
        public int carNoColor { get; set; }
        /// <summary>
        ///  车身颜色:0.不识别	1.白色    2.灰色    3.黄色    4.粉色    5.红色    6.紫色	
        ///7.绿色	 8.蓝色 	9.棕色	10.黑色	11.银色/金色	12.青色/金色/青绿色/青古铜
        /// </summary>
        public int carColor { get; set; }

        /// <summary>
        /// 纠正品牌型号:0.不识别	1.奥迪	3.本田	4.北京	5.比亚迪	6.标志	7.宝骏
        ///8.奔驰 	9.宝马	10.标致	11.大众	12.道奇/方程	13.东风	14.丰田	15.福特
        ///16.菲亚特	17.各类重型货车	18.各类轻型货车	19.各类中型货车 	20.各类轻型客车
        ///21.各类中型客车		22.各类大型客车			23.各类工程车  	24.各类吉普 	25.各类卡车	
        ///26.广汽传祺 	27.哈弗	28.吉利	29.江淮	30.解放	31.凯迪拉克	32.克莱斯勒	33.雷诺
        ///34.路虎	35.兰博基尼	36.猎豹	37.陆风	38.玛莎拉蒂	39.名爵	40.欧宝	41.欧菲莱
        ///42.日产	43.三菱	44.尼维.卡威/利亚卡	45.帕加尼	46.其他品牌	47.奇瑞	48.起亚
        ///49.全顺	50.荣威	51.三菱	52.双环	53.斯巴鲁	54.斯柯达	55.斯堪尼亚	56.宋家庄
        ///57.众泰	58.沃尔沃	59.吉旺达
        /// </summary>
        public int carMaker { get; set; }
        /// <summary>
        ///车型细分类:0.不识别	1.轿车	2.小巴	3.中巴	4.大巴	5.摩托车	6.SUV/MPV	7.面包车
        ///8.货车	9.不处理	10.电三轮车	11.三轮摩托车
        /// </summary>
        public string carMakerType { get; set; }

        /// <summary>
        /// 车辆下载须知通知书编号
        /// </summary>
        public string certificateId { get; set; }
    }
}
