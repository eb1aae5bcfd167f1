/*
 * GetMonthCardList pages through cards with ParkCardTypeID 26 or 27 and CardStatus other than 6,
 * filtered by a search on card ID, number or plate and optionally by department. It builds three
 * SQL texts, a page query, a "not in" subquery that skips earlier pages and a count, and returns
 * {data, total}. GetGrantList lists grants not marked deleted as Value/Text pairs.
 * UpdateMonthCardGrant sets the grant on a comma-separated list of cards inside one transaction,
 * and GetItemValue reads a single Sys_InfoSet item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json;

using TordeNia.Web;
using TordeNia.Web.Result;
using MELTERIA.WSProxy;

using PELVOTO.BLL;
using PELVOTO.Recharge.Cards;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using PELVOTO.Custom.BLTaxReport;


namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    /// <summary>
    /// 包月卡业务.
    /// </summary>
    public partial class Service : PELVOTO.WebUI.Base.CardReaderHandler
    {
        /// <summary>
        /// 获取指定车牌已查询的月卡入场信息.
        /// </summary>
        /// <returns>Json对象<see cref="ActionResult"/></returns>
        ///
        /// url:
        ///		module=Business.ParkStoredCharge.Service&action=GetMonthCardList&pageIndex=0&pageSize=15&no=
        /// in:
        ///		no: 查询条件（卡号/卡ID/车牌）
        ///     deptNo: 部门编号
        ///     pageIndex: 页数
        ///     pageSize: 页长
        ///     sortField: 排序字段
        ///     sortOrder: 排序
        /// out:
        ///     按照上述format方式返回
        /// 			期     望：包月卡查询结果
        /// 			参     考：queryMonthCard()
        ///         参考Json:
        ///         {"data":[{"CardNo":"0003032752","CardID":"0003032752","NumNo":"555555","ParkCardTypeID":24,"ParkCardTypeName":"包月卡","CardGroupTypeName":"系统用户组","CardGroupType":65535,"Reserved":0,"MonthTariff":2,"MonthTariffName":"第二月租","FeePerMonth":"0.00","HasBasement":0,"BasementExpiry":"2009-05-28T09:17:00","LicensePlateNo":"111","CarTypeName":"小型客车","BrandName":"→奥迪","GroupName":"","GroupBerth":0,"AllGrant":0,"GrantID":0,"GrantName":"","ExpiryDate":"2009-06-04T09:17:00","BeforeMoney":"0.00","BalanceDatetime":"1899-12-30T16:33:00","StoredCarTypeID":10006,"DeptName":"无部门","CompanyName":"无"},{"CardNo":"0031199130","CardID":"0030216195","NumNo":"10000000000022041391","ParkCardTypeID":26,"ParkCardTypeName":"一般月卡","CardGroupTypeName":"系统用户组","CardGroupType":65535,"Reserved":0,"MonthTariff":1,"MonthTariffName":"5分30秒","FeePerMonth":"0.00","HasBasement":0,"BasementExpiry":"2009-09-13T15:06:00","StoredCarTypeID":3333,"DeptName":"无部门","CompanyName":"无"}],"total":4}
        ///         参考配置表：Park_CardInfo 子Table: Park_CarInfo
        public ActionResult GetMonthCardList(string no, string deptNo = "0", string pageIndex = "0", string pageSize = "15",
           string sortField = "", string sortOrder = "")
        {
            // Both numbers share one try block, so a bad value in either resets both; pageIndex
            // "2" with pageSize "x" gives page 0, not 2.
            int page = 0;
            int rows = 15;
            try
            {
                page = Convert.ToInt32(pageIndex);
                rows = Convert.ToInt32(pageSize);
            }
            catch (Exception)
            {
                page = 0;
                rows = 15;
            }

            // 排序
            string strSort = "";

            // 判定存在property值
            if (!string.IsNullOrWhiteSpace(sortField))
            {
                // 存在，判定order
                if (string.IsNullOrWhiteSpace(sortOrder))
                {
                    // Any order other than asc, compared trimmed and case-insensitively, becomes
                    // desc; an accepted asc is appended as it was posted.
                    sortOrder = "desc";
                }
                else if (!string.Equals(sortOrder.Trim(), "asc", StringComparison.OrdinalIgnoreCase))
                {
                    sortOrder = "desc";
                }

                string Sort = "";
                // Grid column names are mapped to SQL expressions. In "L.ItemValue,CardNo desc"
                // the direction applies only to CardNo, so the first column still sorts ascending.
                if (sortField == "UserName")
                {
                    Sort = "FstName";
                }
                else if (sortField == "ParkCardTypeName")
                {
                    Sort = "L.ItemValue,CardNo";
                }
                else if (sortField == "CardGroupTypeName")
                {
                    Sort = "H.ItemValue,CardNo";
                }
                else if (sortField == "GroupName")
                {
                    Sort = "E.GroupName";
                }
                else if (sortField == "MonthTariffName")
                {
                    Sort = "I.TariffName";
                }
                else if (sortField.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.'))
                {
                    Sort = sortField;
                }
                else
                {
                    Sort = "A.ExpiryDate";
                }
                strSort += " order by ";
                strSort += Sort;
                strSort += " ";
                strSort += sortOrder;
            }

            // Quotes are doubled for the LIKE literals. An empty search gives like '%%', which
            // matches every non-null value.
            string param = string.IsNullOrWhiteSpace(no) ? string.Empty : no.Replace("'", "''");

            // {0} is the search text and {1} the page size in top; the skip subquery appended
            // below uses {2}.
            string str
                    = @"Select top {1} A.CardNo,B.CardID,B.NumNo,A.ParkCardTypeID,L.ItemValue ParkCardTypeName,H.ItemValue CardGroupTypeName,
	                A.CardGroupType,A.Reserved,A.MonthTariff,I.TariffName MonthTariffName,I.Charge FeePerMonth,
	                A.HasBasement,A.BasementExpiry,J.FstName UserName,C.LicensePlateNo,D.CarTypeName,
	                G.BrandName,E.GroupName,E.GroupBerth,AllGrant,A.GrantID,F.GrantName,A.ExpiryDate,
	                isNull(K.Balance,0.0) BeforeMoney,K.BalanceDatetime,K.CarTypeId StoredCarTypeID,
                    M.DeptName,N.FullName CompanyName
                    From Park_CardInfo A
                    Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                    Left Join Park_CarInfo C on B.CardNo=C.CardNo
                    Left Join Park_CarType D on C.CarType=D.CarTypeID
                    Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                    Left Join Park_GrantM F on A.GrantID=F.AutoID
                    Left Join Park_CarBrand G on C.BrandID=G.BrandID
                    Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H 
	                    on A.CardGroupType=H.ItemID
                    Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                    Left Join Pub_HR_User J on B.UserNo=J.UserNo
                    Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                    Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L
                        on A.ParkCardTypeID=L.ItemID
                    left Join Pub_HR_Dept M on j.DeptID=M.DeptID
                    left join  Pub_ExamineCompany N on  J.CompanyName=convert(varchar,N.AutoID)
                    where ( ParkCardTypeID=26 or ParkCardTypeID=27 ) and B.CardStatus<>6 
                    And (B.CardID like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%')                        
                    ";

            // This selects the first page×rows card numbers under the same filter and order. The
            // outer query excludes them, so page 2 with 15 rows skips 30 and returns rows 31–45.
            string skipSql = @" select top {2} A.CardNo
                From Park_CardInfo A
                    Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                    Left Join Park_CarInfo C on B.CardNo=C.CardNo
                    Left Join Park_CarType D on C.CarType=D.CarTypeID
                    Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                    Left Join Park_GrantM F on A.GrantID=F.AutoID
                    Left Join Park_CarBrand G on C.BrandID=G.BrandID
                    Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H 
	                    on A.CardGroupType=H.ItemID
                    Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                    Left Join Pub_HR_User J on B.UserNo=J.UserNo
                    Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                    Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L
                        on A.ParkCardTypeID=L.ItemID
                    left Join Pub_HR_Dept M on j.DeptID=M.DeptID
                    left join  Pub_ExamineCompany N on  J.CompanyName=convert(varchar,N.AutoID)
                where  ( ParkCardTypeID=26 or ParkCardTypeID=27 )  and B.CardStatus<>6
                And (B.CardID like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%') 
                  ";

            // The count joins only the tables its filter needs, and it has no search clause until
            // one is added below.
            string strConut = "select count(*) "
                            + "from Park_CardInfo A "
                            + "Join Pub_CardInfo B on A.CardNo=B.CardNo "
                            + "Left Join Park_CarInfo C on B.CardNo=C.CardNo "
                            + "Left Join Pub_HR_User J on B.UserNo=J.UserNo "
                            + "where ( ParkCardTypeID=26 or ParkCardTypeID=27 )  and B.CardStatus<>6 ";

            //添加参数
            try
            {
                // If deptNo is not a number, the first Convert throws before any append, and the
                // catch leaves all three texts without a department filter.
                if (deptNo != "0")
                {
                    str += "  and j.DeptID=" + Convert.ToInt32(deptNo);
                    skipSql += "  and j.DeptID=" + Convert.ToInt32(deptNo);
                    strConut += " and j.DeptID=" + Convert.ToInt32(deptNo);
                }
            }
            catch
            {

            }
            
            if (String.IsNullOrWhiteSpace(strSort))
            {
                // The skip subquery must use the same order as the outer query; otherwise the
                // skipped rows and the returned page would come from different orderings.
                skipSql = " and A.CardNo not in ( " + skipSql + " order by A.ExpiryDate desc) ";
                str += skipSql;
                str += " order by A.ExpiryDate desc ";
            }
            else
            {
                skipSql = " and A.CardNo not in ( " + skipSql + " " + strSort + ") ";
                str += skipSql;
                str += strSort;
            }

            if (!string.IsNullOrWhiteSpace(no))
            {
                // The count gets the search clause only when a search was given, which matches the
                // page query apart from rows with nulls in all three columns.
                strConut += string.Format("And (B.CardID like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%')",
                    param);
            }

            // On page 0 the subquery is top 0, so no rows are excluded.
            string strQuery = string.Format(str, param, rows, (page * rows));
            IEnumerable<dynamic> queryList = Service.Query(strQuery);

            int total = 0;

            DataTable counttable = Service.QueryTable(strConut);
            if (counttable != null && counttable.Rows != null && counttable.Rows.Count > 0)
            {
                // A NULL count becomes 0.
                total = Convert.ToInt32(counttable.Rows[0][0] == DBNull.Value ? "0" : counttable.Rows[0][0]);
            }

            var result = new Hashtable();
            result["data"] = queryList;
            result["total"] = total;

            return new JsonResult { Data = result };
        }

        /// <summary>
        /// 获取授权信息列表.
        /// </summary>
        /// <returns>Json对象<see cref="ActionResult"/></returns>
        /// 
        /// url：
        /// module=Business.ParkStoredCharge.Service&action=GetGrantList
        /// in：
        /// out：
        ///     数据库表Park_GrantM中IsDeleted为0的数据。格式如下
        ///     {"data":[{"Value":1,"Text":"授权1"}]}
        /// 			期     望：授权列表
        /// 			参     考：GetGrantList()
        ///         参考Json:
        ///         {"data":[{"Value":1,"Text":"授权1"}]}
        ///         
        public ActionResult GetGrantList()
        {
            ////获取授权信息列表
            string str = "select AutoID as Value,GrantName  as Text from Park_GrantM where IsDeleted=0";
            // Each row carries the aliased Value and Text columns that list controls bind to.
            IEnumerable<dynamic> queryList = Service.Query(str);

            return new JsonResult { Data = queryList };
        }

        /// <summary>
        /// 更改卡授权.
        /// </summary>
        /// <returns>Json对象<see cref="ActionResult"/></returns>
        ///
        /// url:
        ///		module=Business.ParkStoredCharge.Service&action=UpdateMonthCardGrant&cardNo=&grantId=
        /// in:
        ///		cardNo: 卡号（逗号分隔）
        ///     grantId: 授权编号
        /// out:
        ///     true
        public ActionResult UpdateMonthCardGrant(string cardNo, int grantId)
        {
            // Split keeps empty entries, so "A,,B" also runs an update for an empty card number.
            string[] cardNos = cardNo.Split(',');

            try
            {
                Service.BeginTransaction();

                if (cardNos.Length > 0)
                {
                    //更改是否全授权
                    if (grantId == 0)
                    {
                        for (int i = 0; i < cardNos.Length; i++)
                        {
                            string str = "UPDATE Park_CardInfo SET AllGrant=1,GrantID={0} WHERE ParkCardTypeID=26 AND CardNo='{1}'";
                            string strExcute = string.Format(str, grantId, cardNos[i].Replace("'", "''"));


                            Service.Excute(strExcute);
                        }


                    }
                    else
                    {
                        for (int i = 0; i < cardNos.Length; i++)
                        {
                            string str = "UPDATE Park_CardInfo SET AllGrant=0,GrantID={0} WHERE ParkCardTypeID=26 AND CardNo='{1}'";
                            string strExcute = string.Format(str, grantId, cardNos[i].Replace("'", "''"));

                            //更改授权信息
                            Service.Excute(strExcute);
                        }
                    }
                }
                //commit数据
                Service.Commit();
            }
            catch (Exception ex)
            {
                //出现异常回滚
                Service.Rollback();
                throw ex;
            }

            return new JsonResult { Data = true };
        }

        //--------------------------------------------------------------------------

        /// <summary>
        /// Sys_InfoSet的sysType,itemName 取值
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public string GetItemValue(string sysType, string itemName)
        {
            // The item is looked up by sysType and itemName; the method returns null when no row
            // exists.
            PELVOTO.Entity.Sys_InfoSet setModel =
                PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName(sysType, itemName);

            if (null != setModel)
            {
                return setModel.ItemValue;
            }

            return null;
        }
    }
}
