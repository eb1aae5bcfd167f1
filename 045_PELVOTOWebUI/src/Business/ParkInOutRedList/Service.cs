/*
 * Serves the red list of vehicle plates to a web client: it lists all entries, fetches one for
 * editing, deletes, saves (inserts or updates) and searches by plate text. Reads for the list and
 * the search go through raw SQL on the inherited Service helper. Single-record work goes through
 * the Park_InOutRedList BLL singleton. Save uses AutoID to choose insert or update. List and
 * delete failures come back as null or false, while save failures are thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.Common;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Web.Handlers;

namespace PELVOTO.WebUI.Business.ParkInOutRedList
{
    using Result = TordeNia.Web.Result;

    public class Service : DefaultHandler
    {
        /// <summary>
        /// Loads every red-list row, newest CDatetime first, and wraps the list in a Hashtable
        /// under the key "data". A failing query yields Data null.
        /// </summary>
        public Result.JsonResult Gets()
        {
            var countSql = @"select count(1) from Park_InOutRedList ";
            var count = Service.GetSingle<int>(countSql);
            // ROW_NUMBER gives rowId 1 to the row with the latest CDatetime. The outer select
            // returns every numbered row.
            string sql = @"select * from 
            (select a.* ,ROW_NUMBER() over (order by  a.CDatetime desc) as rowId  from Park_InOutRedList a ) C";

            try
            {
                var Data = Service.Query<PELVOTO.Entity.Park_InOutRedList>(sql).ToList();

                System.Collections.Hashtable d = new System.Collections.Hashtable();
                d.Add("data", Data);
                return new Result.JsonResult { Data = d };

            }
            catch (Exception ex)
            {
                return new Result.JsonResult { Data = null };
            }

        }
        /// <summary>
        /// For id &gt; 0, maps the stored record to id/name/alertName from AutoID/PlateNo/Remark.
        /// Otherwise it returns an empty template with id 0, which Save later treats as a new
        /// record.
        /// </summary>
        public Result.ActionResult Get(long id)
        {
            object rObj = null;

            if (id > 0)
            {
                var dModel = PELVOTO.BLL.Park_InOutRedList.Instance().GetModel(id);

                rObj = new { id = dModel.AutoID, name = dModel.PlateNo, alertName = dModel.Remark };
            }
            else
            {
                rObj = new { id = 0, name = "", alertName = "" };
            }


            return new Result.JsonResult { Data = rObj };
        }

        /// <summary>
        /// Returns true when the BLL delete completes and false if it throws. The exception itself
        /// is not passed back.
        /// </summary>
        public Result.ActionResult Delete(long id)
        {
            try
            {
                PELVOTO.BLL.Park_InOutRedList.Instance().Delete(id);
                return new Result.JsonResult { Data = true };

            }
            catch (Exception ex)
            {
                return new Result.JsonResult { Data = false };
            }

        }

        /// <summary>
        /// AutoID 0 means insert; any other value updates that record. Both paths first reject a
        /// plate that Exists reports as taken. The update check also passes true and the edited
        /// record's id.
        /// </summary>
        public Result.ActionResult Save([Bind(Format = Format.Json)]
           dynamic json)
        {
            //保存数据,接受传参 

            PELVOTO.Entity.Park_InOutRedList Model = new PELVOTO.Entity.Park_InOutRedList();

            if (json.AutoID == 0)
            {//新增

                #region
                //新增////

                bool ITEM_Exists = false;
                ITEM_Exists = PELVOTO.BLL.Park_InOutRedList.Instance().Exists(false, 0, Convert.ToString(json.PlateNo));
                if (ITEM_Exists)
                {
                    throw new Exception(string.Format("红名单车辆 [{0}] 已存在!", Convert.ToString(json.PlateNo)));
                }

                // On insert, an empty plate returns false and nothing is stored.
                if (string.IsNullOrEmpty(json.PlateNo)) return new Result.JsonResult { Data = false }; //不保存 


                Model.PlateNo = json.PlateNo;

                Model.Remark = json.Remark;




                // On insert, creator and last modifier are both the current operator, stamped with
                // the current time.
                Model.COperID = (int)OperID;
                Model.CDateTime = DateTime.Now;

                Model.LMOperID = (int)OperID;
                Model.LMDateTime = DateTime.Now;//修改日期

                try
                {
                    PELVOTO.BLL.Park_InOutRedList.Instance().Add(Model);
                }
                catch (Exception e)
                {
                    // The BLL error is replaced by a fixed message, so its details do not reach
                    // the caller.
                    throw new Exception("新增失败！");
                }


                #endregion


            }
            else
            {
                #region


                //修改////

                //确定记录是否已经存在

                int modelid = Convert.ToInt32(json.AutoID);

                bool ITEM_Exists = PELVOTO.BLL.Park_InOutRedList.Instance().Exists(true, modelid, Convert.ToString(json.PlateNo));
                if (ITEM_Exists)
                {
                    throw new Exception(string.Format("红名单车辆 [{0}] 已存在!", Convert.ToString(json.PlateNo)));
                }



                // Reloads the stored record so that only PlateNo, Remark and the last-modified
                // pair change. The creation fields keep their stored values.
                Model = PELVOTO.BLL.Park_InOutRedList.Instance().GetModel(modelid);


                Model.PlateNo = json.PlateNo;

                Model.Remark = json.Remark;





                Model.LMOperID = (int)OperID;
                Model.LMDateTime = DateTime.Now;//修改日期
               
                try
                {
                    PELVOTO.BLL.Park_InOutRedList.Instance().Update(Model);

                }
                catch (Exception e)
                {
                    throw new Exception("修改失败！");
                }

                #endregion 主记录 










            }
            // Reached only when the chosen branch neither threw nor returned early.
            return new Result.JsonResult { Data = true };
        }

        /// <summary>
        /// Matches PlateNo as a substring. A null or blank input becomes empty, so the pattern '%%'
        /// returns every row.
        /// </summary>
        public Result.ActionResult GetSearchCard(string no)
        {

            PELVOTO.Entity.VW_Park_InOutBlackList model = new PELVOTO.Entity.VW_Park_InOutBlackList();

            string name = string.IsNullOrWhiteSpace(no) ? string.Empty : no;


            string sql = @" Select * from Park_InOutRedList
                Where   PlateNo like '%{0}%'
                ";

            // Doubles single quotes so the text stays inside the SQL literal, e.g. A'B becomes
            // A''B.
            sql = String.Format(sql, name.Replace("'", "''"));

             IEnumerable<object> data = this.Service.Query(sql);
             return new Result.JsonResult { Data =data };
             
        }



    }
}
