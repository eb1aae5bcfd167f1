/*
 * Serves a vehicle blacklist for park entry and exit as JSON actions: paged listing, fetching one
 * record or a blank template, add or edit, two kinds of delete, lookup lists and a free-text
 * search. Every write action first loads the operator for OperID; unless that operator's
 * LoginRoleID is 1, the role must be linked to a given resource code or the action is refused.
 * Save checks that the date range runs forward, calls CheckTimeValid to reject periods that
 * overlap for the same plate, and resolves the hint through GetBlackHintID, which may insert a new
 * hint row. Reads go through raw SQL on this.Service or through the BLL singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Collections;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Common.Log;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.BLL;


namespace PELVOTO.WebUI.Business.ParkInOutBlackList
{
    /// <summary>
    /// Uses Service and OperID from its DefaultHandler base; neither is declared in this class.
    /// </summary>
    public class Service : DefaultHandler
    {
        /// <summary>
        /// pageIndex is zero-based and rowId starts at 1, so a page covers rows startIndex+1
        /// through endIndex. For example, pageIndex 2 with pageSize 10 gives startIndex 20 and
        /// endIndex 30, which returns rows 21–30. If either argument is null, the first 25 rows
        /// come back.
        /// </summary>
        public JsonResult Gets(int? pageIndex, int? pageSize)
        {
            int startIndex = 0;
            int endIndex = 25;
            if (pageSize != null && pageIndex != null)
            {
                startIndex = pageIndex.Value * pageSize.Value;
                endIndex = startIndex + pageSize.Value;
            }

            //数量
            string CountSQL = "select count(1) from Park_InOutBlackList ";
            // The total is counted on the base table Park_InOutBlackList while the page is read
            // from the VW_Park_InOutBlackList view. This count runs outside the try, so its
            // exceptions propagate instead of yielding null Data.
            int totalCount = this.Service.GetSingle<int>(CountSQL);
            //数据
            string dataSQL = @"select * from 
 (select a.* ,ROW_NUMBER() over (order by  a.CDatetime desc) as rowId  from VW_Park_InOutBlackList a ) C";
            // ROW_NUMBER ordered by CDatetime descending puts the newest records first, and the
            // rowId window selects the page.
            dataSQL += " where rowId > {0} and rowid<= {1}";
            dataSQL = string.Format(dataSQL, startIndex, endIndex);
            try
            {
                List<VW_Park_InOutBlackList> data = this.Service.Query<VW_Park_InOutBlackList>(dataSQL).ToList();
                // The response shape is { data: page rows, total: full count }, which a paging
                // grid needs.
                Hashtable reslut = new Hashtable();
                reslut.Add("data", data);
                reslut.Add("total", totalCount);
                return new JsonResult
                {
                    Data = reslut
                };
            }
            catch (Exception ex)
            {
                return new JsonResult
                {
                    Data = null
                };
            }
        }

        /// <summary>
        /// For a positive id, it loads the stored record and formats both dates as yyyy-MM-dd
        /// HH:mm:ss strings. Otherwise it returns a template for a new entry: AutoID 0, start set
        /// to now and a fixed far-future end, without BlackType, BlackHintID or Remark.
        /// </summary>
        public ActionResult Get(long id)
        {
            
            object blk = null;
            if (id > 0)
            {
                var bg = PELVOTO.BLL.Park_InOutBlackList.Instance().GetModel(id);
                blk = new
                {
                    AutoID = bg.AutoID,
                    PlateNo = bg.PlateNo,
                    StartDateTime = bg.StartDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    EndDateTime = bg.EndDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    BlackType=bg.BlackType,
                    BlackHintID=bg.BlackHintID,
                    Remark = bg.Remark

                };
            }
            else {
                
                blk = new
                {
                    AutoID = 0,
                    PlateNo ="",
                    StartDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    EndDateTime = "2099-12-30 00:00:00"
                };

            }
            return new JsonResult
            {
                Data = blk
            };
        }
        /// <summary>
        /// Returns true on success and false on any exception, including a permission refusal, so
        /// the refusal message never reaches the client.
        /// </summary>
        public ActionResult Delete(long id)
        {
            try
            {
                PELVOTO.Entity.Pub_Operator partner = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)OperID);
                // Role 1 skips the resource lookup and always passes the permission check.
                if (partner.LoginRoleID != 1)
                {
                    TordeNia.CardSystem.Role.Entity.Pub_Role_Resource resource = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("11028963");
                    bool operRoleExist = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(partner.LoginRoleID, resource.AutoID);
                    if (!operRoleExist)
                    {
                        throw new Exception("您没有删除的权限！");
                    }
                }


                // The plate is written to CaldaFen_DeleteRecord with Type 3 before the blacklist
                // row is deleted, because after the delete the record can no longer be read.
                PELVOTO.Entity.Park_InOutBlackList model = PELVOTO.BLL.Park_InOutBlackList.Instance().GetModel(id);
                PELVOTO.Entity.CaldaFen_DeleteRecord record = new PELVOTO.Entity.CaldaFen_DeleteRecord()
                {
                    Plate = model.PlateNo,
                    Type = 3//类型静态为3
                };
                PELVOTO.BLL.CaldaFen_DeleteRecord.Instance().Add(record);

                PELVOTO.BLL.Park_InOutBlackList.Instance().Delete(id);
            }
            catch
            {
                return new JsonResult
                {
                    Data = false
                };
            }
            return new JsonResult
            {
                Data = true
            };
        }

        /// <summary>
        /// Delegates to the BLL's DelSetStatus. Its permission check uses the same resource code as
        /// the edit branch of Save, not the one Delete uses. Failures map to false, as in Delete.
        /// </summary>
        public ActionResult DelSetStatus(long id)
        {
            try
            {
                PELVOTO.Entity.Pub_Operator partner = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)OperID);
                if (partner.LoginRoleID != 1)
                {
                    TordeNia.CardSystem.Role.Entity.Pub_Role_Resource resource = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("11028962");
                    bool operRoleExist = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(partner.LoginRoleID, resource.AutoID);
                    if (!operRoleExist)
                    {
                        throw new Exception("您没有编辑的权限！");
                    }
                }
                PELVOTO.BLL.Park_InOutBlackList.Instance().DelSetStatus(id);

            }
            catch
            {
                return new JsonResult
                {
                    Data = false
                };
            }
            return new JsonResult
            {
                Data = true
            };
        }

        /// <summary>
        /// An AutoID of 0 takes the insert branch and any other value edits that record. Unlike
        /// Delete, exceptions thrown here are not caught and propagate to the caller; only an empty
        /// plate on insert returns false.
        /// </summary>
        public ActionResult Save([Bind(Format = Format.Json)]
                                dynamic json)
        {
            PELVOTO.Entity.Park_InOutBlackList blk = new PELVOTO.Entity.Park_InOutBlackList();

            PELVOTO.Entity.Pub_Operator partner = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)OperID);

            if (json.AutoID == 0)
            {
                if (partner.LoginRoleID != 1)
                {
                    TordeNia.CardSystem.Role.Entity.Pub_Role_Resource resource = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("11028961");
                    bool operRoleExist = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(partner.LoginRoleID, resource.AutoID);
                    if (!operRoleExist)
                    {
                        throw new Exception("您没有新增的权限！");
                    }
                }
                // Only the insert branch requires a plate number; the edit branch copies PlateNo
                // as given.
                if (string.IsNullOrEmpty(json.PlateNo))
                {
                    return new JsonResult
                    {
                        Data = false
                    };
                }
                blk.PlateNo = json.PlateNo;

                if (json.BlackType != null)
                {
                    // The insert branch parses BlackType with int.Parse, so it expects a string,
                    // while the edit branch uses Convert.ToInt32. When BlackType is null, the
                    // field keeps its default.
                    blk.BlackType = int.Parse(json.BlackType);
                }
                blk.StartDateTime = DateTime.Parse(json.StartDateTime);

                blk.EndDateTime = DateTime.Parse(json.EndDateTime);

                // The end must be strictly after the start; equal times are rejected as well.
                if (blk.EndDateTime <= blk.StartDateTime)
                {
                    throw new Exception("黑名单失效时间必须大于黑名单生效时间！");
                }

                // Passing edit=false excludes no row, because a new record has no AutoID of its
                // own to skip.
                if (!CheckTimeValid(false, blk))
                {
                    throw new Exception("黑名单时段重叠！");
                }
                // Returns 0 for an empty hint; otherwise it returns an existing hint id or inserts
                // the text as a new hint.
                blk.BlackHintID = GetBlackHintID(json.BlackHintID);
                blk.Remark = json.Remark;
                blk.IsDelete = false;
                blk.COperID = (int)OperID;
                blk.CDateTime = DateTime.Now;
                blk.LMOperID = (int)OperID;
                blk.LMDateTime = DateTime.Now;
                // On insert, DelOperID and DelDateTime are also filled with the creating operator
                // and the current time.
                blk.DelOperID = (int)OperID;
                blk.DelDateTime = DateTime.Now;

                try
                {
                    PELVOTO.BLL.Park_InOutBlackList.Instance().Add(blk);
                }
                catch (Exception ex)
                {
                    // The underlying exception is replaced by a generic "add failed" message.
                    throw new Exception("新增失败！");
                }
            }
            else
            {
                if (partner.LoginRoleID != 1)
                {
                    TordeNia.CardSystem.Role.Entity.Pub_Role_Resource resource = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("11028962");
                    bool operRoleExist = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(partner.LoginRoleID, resource.AutoID);
                    if (!operRoleExist)
                    {
                        throw new Exception("您没有编辑的权限！");
                    }
                }
                int ID = Convert.ToInt32(json.AutoID);
                // The stored row is loaded first so that fields this branch does not set, such as
                // IsDelete, COperID and CDateTime, keep their stored values on Update.
                blk = PELVOTO.BLL.Park_InOutBlackList.Instance().GetModel(ID);
                blk.PlateNo = json.PlateNo;
                if (json.BlackType != null)
                {
                    blk.BlackType = Convert.ToInt32(json.BlackType);
                }
                blk.StartDateTime = Convert.ToDateTime(json.StartDateTime);
                blk.EndDateTime = Convert.ToDateTime(json.EndDateTime);
                if (blk.EndDateTime <= blk.StartDateTime)
                {
                    throw new Exception("黑名单失效时间必须大于黑名单生效时间！");
                }

                // Passing edit=true excludes this record's own AutoID, so its old period is not
                // counted as an overlap with its new one.
                if (!CheckTimeValid(true, blk))
                {
                    throw new Exception("黑名单时段重叠！");
                }
                // An empty or "0" hint clears the link to 0 without calling GetBlackHintID; any
                // other value is resolved and may create a new hint.
                blk.BlackHintID = string.IsNullOrEmpty(Convert.ToString(json.BlackHintID)) || Convert.ToString(json.BlackHintID) == "0" ? 0 : (int)GetBlackHintID(Convert.ToString(json.BlackHintID));
                blk.Remark = json.Remark;

                blk.LMOperID = (int)OperID;
                blk.LMDateTime = DateTime.Now;
                try
                {
                    PELVOTO.BLL.Park_InOutBlackList.Instance().Update(blk);
                }
                catch (Exception ex)
                {
                    throw new Exception("修改失败！");
                }

            }
            return new JsonResult
            {
                Data = true
            };
        }

        /// <summary>
        /// The "data" key is added only when the list has rows, so an empty or null list gives an
        /// empty object.
        /// </summary>
        public object GetBlackTypeList()
        {
            Hashtable reslut = new Hashtable();
            var list = PELVOTO.BLL.Park_BlackRemark.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                reslut.Add("data", list.ToList());
            }
            return new JsonResult
            {
                Data = reslut
            };
        }

        /// <summary>
        /// Same shape as GetBlackTypeList, built from Park_BlackHint.
        /// </summary>
        public object GetBlackHintList()
        {
            Hashtable reslut = new Hashtable();
            var list = PELVOTO.BLL.Park_BlackHint.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                reslut.Add("data", list.ToList());
            }
            return new JsonResult
            {
                Data = reslut
            };
        }

        //获取黑名单提示ID，若没有新增
        public int GetBlackHintID(string BlackHintID)
        {
            // A null or empty input returns 0 straight away.
            if (string.IsNullOrEmpty(BlackHintID)) return 0;
            int iID = 0;
            try
            {
                // Non-numeric text converts to 0 and is treated below as the text of a new hint.
                iID = Convert.ToInt32(BlackHintID);
            }
            catch
            {
                iID = 0;
            }
            bool exist = false;
            //如果是一个数字
            if (iID > 0)
            {
                // A positive id that already exists is returned unchanged. For example, "5" with
                // hint 5 present returns 5. The text "Stolen", or "9" when id 9 does not exist,
                // falls through and is inserted as the hint text.
                exist = PELVOTO.BLL.Park_BlackHint.Instance().Exists(iID);
                if (exist)
                    return iID;
            }


            PELVOTO.Entity.Park_BlackHint model = new PELVOTO.Entity.Park_BlackHint();
            model.BlackHint = BlackHintID;
            model.COperID = (int)OperID;
            model.CDateTime = DateTime.Now;
            model.LMOperID = (int)OperID;
            model.LMDateTime = DateTime.Now;
            try
            {
                PELVOTO.BLL.Park_BlackHint.Instance().Add(model);
                // Reads the row back by its text to learn the BlackHintID that the insert
                // generated.
                model = PELVOTO.BLL.Park_BlackHint.Instance().GetModel(BlackHintID);

                return model.BlackHintID;
            }
            catch
            {
                // Any failure in the insert or the read-back resolves to 0, which means no hint.
                return 0;
            }
        }

        public ActionResult GetSearchCard(string no)
        {
            // A null or blank search string becomes empty, so the pattern '%%' matches every row
            // of the view.
            string cardNo = string.IsNullOrWhiteSpace(no) ? string.Empty : no;

            string withdrawSQL = @" Select * from VW_Park_InOutBlackList
                Where  PlateNo like '%{0}%' or BlackTypeName like '%{0}%' or BlackHintName like '%{0}%' 
                ";

            // Single quotes are doubled before the term is placed into the LIKE patterns, and one
            // term is matched against plate, type name and hint name.
            string _sql = string.Format(withdrawSQL, cardNo.Replace("'", "''"));

            IEnumerable<object> item = this.Service.Query(_sql);
            return new JsonResult
            {
                Data = item
            };
        }

        //检查时段，返回true或者false
        private Boolean CheckTimeValid(Boolean edit, PELVOTO.Entity.Park_InOutBlackList model)
        {
             // Together, the clauses find stored periods for the same plate with IsDelete=0 that
             // intersect the new range. Periods that only touch are allowed: with 08:00–12:00
             // stored, a new 12:00–14:00 matches no clause, because clause one needs
             // @start<EndDateTime and clause four needs @end<=EndDateTime. Likewise 06:00–08:00
             // fails clause three's @end>StartDateTime and is accepted.
             string sql = @"
            declare @start datetime
            declare @end datetime
            set @start='" + model.StartDateTime + @"'
            set @end='" + model.EndDateTime + @"'
            select * from Park_InOutBlackList where PlateNo='" + (model.PlateNo ?? string.Empty).Replace("'", "''") + @"' 
            and
            ( (@start>=StartDateTime and @end>=StartDateTime and @start<EndDateTime and @end>=EndDateTime)
            or (@start<=StartDateTime and @end>=StartDateTime and @start<=EndDateTime and @end>=EndDateTime)
            or (@start<=StartDateTime and @end>StartDateTime and @start<=EndDateTime and @end<=EndDateTime)
            or (@start>=StartDateTime and @end>=StartDateTime and @start<=EndDateTime and @end<=EndDateTime)
            or (@start=StartDateTime and @end=EndDateTime)
            ) 
            and IsDelete=0

            ";
            if (edit)
            {
                // When editing, the record itself is excluded so that it cannot conflict with its
                // own stored period.
                sql += "  and AutoID<>  " + model.AutoID;
            }
            var item = this.Service.Query(sql);
           
            // Any matching row means an overlap, so the method returns false and Save rejects the
            // change.
            if (item != null && item.Count() > 0)
                return false;
            else
                return true;

            
        }
    }
}
