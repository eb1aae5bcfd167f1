/*
 * Serves visitor car registrations as JSON: Gets pages through a view, Get looks one up by plate,
 * Save inserts or edits, and Delete removes by plate. Save ties each registration to the car's
 * current entry row in Park_InData, so a car must be in the park before it can be registered.
 * After an insert or a delete, Update calls the stored procedure spSetChargeType, with operation
 * type 0 after an insert and 1 after a delete. Text values go into SQL literals through EscapeSql,
 * while numeric values are formatted in directly.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Function;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.Common.Ajax;

namespace PELVOTO.WebUI.Business.ParkGuests
{
    public class Service1 : DefaultHandler
    {
        /// <summary>
        /// pageIndex is zero-based. Both arguments must be given, or the first 25 rows are
        /// returned. For example, pageIndex 2 and pageSize 10 give start 20 and end 30, which
        /// selects rowId 21 to 30 by CardInId descending.
        /// </summary>
        public JsonResult Gets(int? pageIndex, int? pageSize)
        {
            int start = 0;
            int end = 25;

            if (pageSize != null && pageIndex !=null)
            {
                start = pageIndex.Value * pageSize.Value;
                end = start + pageSize.Value;
            }

            // The total counts the Park_Visitor table, while the page rows are read from the
            // V_GUESTS_PARKGUESTS view.
            string sql = "select count(CardInId) from Park_Visitor ";            
            int total = Service.GetSingle<int>(sql);


            sql = string.Format(@"select * from (select *,
                 ROW_NUMBER() over (order by CardInId desc) as rowId
                 from V_GUESTS_PARKGUESTS ) b");

            // ROW_NUMBER starts at 1, so the lower bound is exclusive and the upper bound
            // inclusive.
            sql = sql + " where rowId > {0} and rowid<= {1}";
            sql = string.Format(sql, start, end);

            var ret = Service.Query<Park_VisitoCarRegister>(sql).ToList();
            

            Hashtable ht = new Hashtable();
            ht.Add("data",ret);
            ht.Add("total",total);

            return new JsonResult() { Data = ht };
        }

        /// <summary>
        /// Only the empty string takes the blank branch, so a null plate goes through the lookup.
        /// When no registration matches, the blank model is kept and its IDs of 0 are still used to
        /// look up names.
        /// </summary>
        public ActionResult Get(string plateNo)
        {
            
            object result = null;
            if (plateNo != "")
            {
                var model = new Park_VisitoCarRegister();
                model = GetParkVisitoCarRegisterByPlateNo(plateNo) ?? model;
                model.Village = GetVill(model.VillageID);
                model.Build = GetBuild(model.BuildID);
                result = new
                {
                    model.CardInId,
                    model.PlateNo,
                    model.VisitorName,
                    model.VisitorTel, 
                    model.Interviewee,
                    model.VillageID,
                    model.BuildID,
                    IdCardNo = model.PlateNo,
                    model.Village,
                    model.Build
                };
            }
            else
            {
                result = new
                {
                    CardInId = 0,
                    PlateNo = "",
                    VisitorName = "",
                    VisitorTel = "",
                    Interviewee = "",
                    VillageID = 0,
                    BuildID =0
                };
            }
            return new JsonResult(){Data = result};
        }

        public string _plateNoOld = "";
        private string _villageOld = "";
        private string _buildOld = "";
        /// <summary>
        /// The posted JSON is bound onto a fresh model. An empty _plateNoOld in the JSON means
        /// insert; any other value means edit. Every failure is rethrown wrapped under one message,
        /// with the cause kept as the inner exception. Success returns true.
        /// </summary>
        public ActionResult Save([Bind(Format=Format.Json)] dynamic json)
        {
            var modelBinder = new ModelBinder();
            var model = new Park_VisitoCarRegister();
            modelBinder.BindModel(json, model);
            try
            {
                if (!String.IsNullOrEmpty(model.PlateNo))
                {
                    // The CardInId sent by the client is always replaced by the car's entry row,
                    // so the registration is keyed to that entry and -1 means the car is not in
                    // the park.
                    model.CardInId = FindCarInPark(model.PlateNo);
                    if (model.CardInId == -1)
                    {
                        throw new Exception("该访客车未进场");
                    }
                }
                else
                {
                    throw new Exception("未输入访客车牌号");
                }
                if (json._plateNoOld == "")
                {                    
                    // With edit false, no exclusion clause is added, so any registration with this
                    // CardInId blocks the insert.
                    if (ExistCardInId(false,model.CardInId))
                    {
                        throw new Exception("新增失败！该访客车已登记！");
                    }
                    if (model.BuildID >= 0)
                    {
                        var buildSql = string.Format("SELECT FullName FROM Pub_UptownStruct WHERE AutoId = {0}", model.BuildID);
                        model.Build = Service.GetSingle<string>(buildSql);
                    }
                    if (model.VillageID >= 0)
                    {
                        var villSql = string.Format("SELECT FullName FROM Pub_UptownStruct WHERE AutoId = {0}", model.VillageID);
                        model.Village = Service.GetSingle<string>(villSql);
                    }

                    // Numbers appear unquoted in the insert. The four text fields are quoted after
                    // EscapeSql doubles their apostrophes.
                    var insertSql = @"
                    insert into Park_Visitor(CardInId,PlateNo,VisitorName,VisitorTel,Interviewee,VillageId,BuildId)
                    values({0},'{1}','{2}','{3}','{4}',{5},{6})";
                    insertSql = string.Format(insertSql, model.CardInId, EscapeSql(model.PlateNo), EscapeSql(model.VisitorName), EscapeSql(model.VisitorTel), EscapeSql(model.Interviewee), model.VillageID, model.BuildID);                    
                    Service.Excute(insertSql);

                    //访客信息修改成功后，修改ParkIndata 中的ch_type 字段为 ‘访客’
                    if (!Update(model.PlateNo,0))
                    {
                        // The Park_Visitor row has already been inserted when this throws, and
                        // nothing here removes it.
                        throw new Exception("访客登记时将收费车型修改为访客的收费车型失败");
                    }
                }
                else
                {
                    // An edit must keep the same plate as the one originally loaded.
                    if (json._plateNoOld !=model.PlateNo)
                    {
                        throw new Exception("不能修改访客车牌号");                        
                    }
                    // Buildings and villages share Pub_UptownStruct, and a building's PID is its
                    // village. For example, a building whose PID is 3 passes only when VillageID
                    // is 3.
                    var sql1 = string.Format("SELECT PID FROM Pub_UptownStruct WHERE AutoID = {0}", model.BuildID);
                    var pId = Service.GetSingle<int>(sql1);

                    if (pId != model.VillageID)
                    {
                        throw new Exception("楼栋不属于该小区");                   
                    }

                    // The update is matched on the CardInId found from the car's current entry
                    // row, not on the old plate.
                    var updateSql = "update Park_Visitor set PlateNo='{1}',VisitorName='{2}',VisitorTel='{3}',Interviewee='{4}',VillageId={5},BuildId={6} WHERE CardInId={0}";
                    updateSql = string.Format(updateSql, model.CardInId, EscapeSql(model.PlateNo), EscapeSql(model.VisitorName), EscapeSql(model.VisitorTel), EscapeSql(model.Interviewee), model.VillageID, model.BuildID);
                    Service.Excute(updateSql);
                }
            }
            catch (Exception e)
            {
                throw new Exception("访客登记失败.", e);
            }
            return new JsonResult() { Data = true };
        }

        

        /// <summary>
        /// Removes every registration for the plate. Only a car still present in Park_InData gets
        /// its charge type reset, through operation type 1. Any exception, including one from
        /// Update, yields false instead of propagating.
        /// </summary>
        public ActionResult Delete(string plateNo)
        {
            try
            {
                
                var deltesql = "DELETE Park_Visitor WHERE PlateNo='{0}'";
                deltesql = string.Format(deltesql, EscapeSql(plateNo));
                Service.Excute(deltesql);

                bool ret = ExsisPlate(plateNo);
                if (ret)
                {
                    //存储过程实现这个修改。
                    if (!Update(plateNo, 1))
                    {
                        throw new Exception("访客登记时将收费车型修改为访客的收费车型失败");
                    }
                }
            }
            catch
            {
                return new JsonResult { Data = false };
            }
            return new JsonResult() { Data = true };
        }

        /// <summary>
        /// Doubling apostrophes keeps the value inside a quoted SQL literal, so O'Neil becomes
        /// O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when at least one Park_InData row carries this license plate.
        /// </summary>
        private bool ExsisPlate(string plateNo)
        {
            string sql = "select COUNT(LicensePlate) from park_indata where LicensePlate='{0}'";
            sql = String.Format(sql, EscapeSql(plateNo));
            var count = Service.GetSingle<int>(sql);
            return (count > 0);
        }

        /// <summary>
        /// Counts registrations with this cardInId. With edit set, rows equal to oldcardInId are
        /// also excluded, so passing the same id twice always yields false.
        /// </summary>
        private bool ExistCardInId(bool edit, long cardInId,int oldcardInId=0)
        {
            string sql = "select COUNT(cardInId) from Park_Visitor where cardInId={0}";
            sql = String.Format(sql, cardInId);
            if (edit)
            {
                sql = sql+"  and cardInId<>  "+oldcardInId;
            }

            var count = Service.GetSingle<int>(sql);

            return (count > 0);
        }

        /// <summary>
        /// Counting first separates "not in the park" (returning -1) from a real CardInId. Only
        /// then is the id itself read.
        /// </summary>
        private long FindCarInPark(string plateNo)
        {
            var carInParkSql = String.Format(@"SELECT Count(CardInId) FROM Park_InData WHERE Licenseplate = '{0}'", EscapeSql(plateNo));
            var carInParkCount = Service.GetSingle<int>(carInParkSql);
            if (carInParkCount != 0)
            {
                var carInParkCardInSql = String.Format(@"SELECT CardInId FROM Park_InData WHERE Licenseplate = '{0}'", EscapeSql(plateNo));
                var carInParlCardIn = Service.GetSingle<long>(carInParkCardInSql);
                return carInParlCardIn;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns null when the plate has no registration; otherwise it uses the row with the
        /// lowest CardInId. Each column is copied in its own try block. Convert on a DBNull value
        /// throws, so a missing number leaves that field at 0 while the other fields are still
        /// filled. ToString on DBNull gives an empty string.
        /// </summary>
        private Park_VisitoCarRegister GetParkVisitoCarRegisterByPlateNo(string plateNo)
        {
            var sql = "select * from Park_Visitor where PlateNo='" + EscapeSql(plateNo) + "'"+" order by CardInId ";
            DataTable dt= Service.QueryTable(sql);
            if (dt.Rows.Count < 1)
                return null;
            DataRow rowItem = dt.Rows[0];
            var model = new Park_VisitoCarRegister();
            model.PlateNo = plateNo;       
            try
            {
                model.CardInId = Convert.ToInt64(rowItem["CardInId"]);
            }
            catch
            { }
            try
            {
                model.VisitorName = rowItem["VisitorName"].ToString();
            }
            catch
            { }
            try
            {
                model.VisitorTel = rowItem["VisitorTel"].ToString();
            }
            catch
            { }
            try
            {
                model.Interviewee = rowItem["Interviewee"].ToString();
            }
            catch
            { }
            try
            {
                model.VillageID = Convert.ToInt32(rowItem["VillageId"]);
            }
            catch
            { }
            try
            {
                model.BuildID = Convert.ToInt32(rowItem["BuildId"]);
            }
            catch
            { }
            return model;
        }

        /// <summary>
        /// Looks up a building's FullName by its AutoID in Pub_UptownStruct, the same table GetVill
        /// reads.
        /// </summary>
        private string GetBuild(int buildId)
        {
            var r = "";
            var buildSql = String.Format("select FullName from Pub_UptownStruct where AutoID ={0}", buildId);
            r = Service.GetSingle<string>(buildSql);
            return r;
        }

        /// <summary>
        /// Looks up a village's FullName by its AutoID in Pub_UptownStruct.
        /// </summary>
        private string GetVill(int villid)
        {
            var r = "";
            var villSql = String.Format("select FullName from Pub_UptownStruct where AutoID ={0}", villid);
            r = Service.GetSingle<string>(villSql);
            return r;
        }

        /// <summary>
        /// Runs spSetChargeType with the plate, sent as varchar(20), and the operation type. It
        /// returns true only when the procedure's output result is positive. Procedure errors are
        /// wrapped under one message.
        /// </summary>
        public bool Update(string plateNo, int operType)
        {
            try
            {
                int result = 0;

                SqlParameter[] parameters = {
					                            new SqlParameter("@PlateNo", SqlDbType.VarChar,20) 
                                                ,
					                            new SqlParameter("@OperType", SqlDbType.Int)                                                ,

                                            };

                parameters[0].Value = plateNo;
                parameters[1].Value = operType;

                DbHelperMSSQL.RunProcedure("spSetChargeType", parameters, out result);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("将收费车型修改为访客的收费车型时失败.", e);
            }


        }
    }

    public class Result
    {
        public bool IsSuccess = false;
        public string Msg = "";
        public string Data = "";
    }     

    /// <summary>
    /// Holds one visitor registration. VillageID and BuildID are AutoIDs in Pub_UptownStruct, while
    /// Village and Build hold their FullName text. Save fills the model from posted JSON, and
    /// GetParkVisitoCarRegisterByPlateNo fills it from a Park_Visitor row.
    /// </summary>
    public class Park_VisitoCarRegister
    {
        private long _CardInId;
        public long CardInId
        {
            get { return _CardInId; }
            set { _CardInId = value; }
        }
        private string _PlateNo;
        public string PlateNo
        {
            get { return _PlateNo; }
            set { _PlateNo = value; }
        }
        private string _IdCardNo;
        public string IdCardNo
        {
            get { return _IdCardNo; }
            set { _IdCardNo = value; }
        }
        private string _IdCardId;
        public string IdCardId
        {
            get { return _IdCardId; }
            set { _IdCardId = value; }
        }
        private string _VisitorName;
        public string VisitorName
        {
            get { return _VisitorName; }
            set { _VisitorName = value; }
        }
        private string _VisitorTel;
        public string VisitorTel
        {
            get { return _VisitorTel; }
            set { _VisitorTel = value; }
        }
        private string _Interviewee;
        public string Interviewee
        {
            get { return _Interviewee; }
            set { _Interviewee = value; }
        }
        private string _Village;
        public string Village
        {
            get { return _Village; }
            set { _Village = value; }
        }
        private string _Build;
        public string Build
        {
            get { return _Build; }
            set { _Build = value; }
        }
        private int _VillageID;
        public int VillageID
        {
            get { return _VillageID; }
            set { _VillageID = value; }
        }
        private int _BuildID;
        public int BuildID
        {
            get { return _BuildID; }
            set { _BuildID = value; }
        }
    }        
}
