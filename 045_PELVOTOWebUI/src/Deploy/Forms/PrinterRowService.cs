/*
 * Ajax handler that reads and writes the rows of a printed bill layout stored in Park_PrintBillD,
 * keyed by bill ID and row number. Gets lists all of a bill's rows, looking up each content slot's
 * display text in Sys_TypeList and translating it through T.T. Get returns one row or a default
 * stub, Delete removes one row, and Save inserts or updates depending on whether the key already
 * exists. GetContentTypes supplies the content-type choices, headed by -1 for none. Save and the
 * model also store -1 when no content is chosen, so these two places must use the same value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Common.Ajax;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using TordeNia.Web;
using TordeNia.Web.Providers;
namespace PELVOTO.WebUI.Deploy.Forms
{
    public class PrinterRowService : DefaultHandler
    {     

        /// <summary>
        /// 获取打印单据行列表
        /// </summary>
        /// <returns>模型绑定对象</returns>
        public virtual ActionResult Gets(int id)
        {
            // Each row has two content slots, RowContent and RowContentB, so the BillContent type
            // list is joined twice under separate aliases. The left joins keep rows whose code has
            // no match, and those rows get a null display column. LangID=1 fixes the language of
            // the raw text before it is translated.
            string sql = @"
              select A.*,RowContentDisplay,RowContentBDisplay
              from Park_PrintBillD A
              left join 
              (select ItemID,ItemValue RowContentDisplay from Sys_TypeList 
                where  LangID=1 and SysType='BillContent') B on B.ItemID=A.RowContent
              left join 
              (select ItemID,ItemValue RowContentBDisplay from Sys_TypeList 
                where  LangID=1 and SysType='BillContent') C on C.ItemID=A.RowContentB
            where A.BillID={0}";

            var result = this.Service.Query(string.Format(sql,id));
            // The rows come back as dynamic objects. Both display columns are replaced in place
            // with their T.T translations before the list is serialized to JSON.
            foreach(dynamic row in result)
            {
                row.RowContentDisplay = T.T(row.RowContentDisplay);
                row.RowContentBDisplay = T.T(row.RowContentBDisplay);
            }
            return new JsonResult { Data = result };
        }

        /// <summary>
        /// 获取打印单据行
        /// </summary>
        /// <returns>模型绑定对象</returns>
        public virtual ActionResult Get(int id,int rowNo)
        {
            string sql = @"select * from Park_PrintBillD where BillID={0} and  RowNo={1}";

            var result = this.Service.Query(string.Format(sql, id,rowNo));
            object objResult = null;
            // When no row matches, the method returns a stub with the requested BillID but with
            // RowNo always 1, not rowNo. For example, Get(5, 3) with no match returns {BillID: 5,
            // RowNo: 1}.
            if (result != null && result.Count() > 0)
                objResult = result.First();
            else
                objResult = new { BillID = id, RowNo = 1 };
            return new JsonResult { Data = objResult };
        }

        /// <summary>
        /// 删除打印单据行。
        /// </summary>
        public ActionResult Delete(int id,int rowNo)
        {
            

            string sql = @"delete Park_PrintBillD where BillID={0} and RowNo={1}";
            // The result of the execute call is not checked, so the method returns true whether or
            // not a row was deleted.
            this.Service.Excute(string.Format(sql,id,rowNo));

            return new JsonResult { Data = true };
        }

        /// <summary>
        /// 保存打印单据行。
        /// </summary>
        /// <param name="json">客户端提交的JSon格式数据</param>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            ModelBinder binder = new ModelBinder();
            string sql = "SELECT * FROM Park_PrintBillD where BillID={0} and RowNo={1}";
            // BillID and RowNo are read from the submitted JSON to look up an existing row. The
            // update branch also uses them as its key columns.
            int BillID = json.BillID;
            int RowNo = json.RowNo;

            string strWhere = string.Format(sql, BillID,RowNo);
            var result = this.Service.Query<Park_PrintBillD>(strWhere);
            // No row has this key. The constructor already sets both content codes to -1, and then
            // the JSON is bound over the new model before the creator ID and time are set.
            if(result==null || result.Count()==0)
            {
                var model = new Park_PrintBillD();                
                binder.BindModel(json,model);
                model.COperID = (short)this.OperID;
                model.CDateTime = DateTime.Now;
                // If a content code is still null after binding, it is reset to -1, the same
                // "none" code that GetContentTypes offers. This also happens in the update branch.
                if (model.RowContentB == null)
                    model.RowContentB = -1;
                if (model.RowContent == null)
                    model.RowContent = -1;
                this.Service.Insert(model, null, false, "Park_PrintBillD");
            }
            else
            {
                // A row exists. The loaded record is overwritten with the submitted fields, and
                // this branch sets only the last-modifier ID and time.
                var model = result.First();
                binder.BindModel(json,model);
                model.LMOperID = (short)this.OperID;
                model.LMDateTime = DateTime.Now;
                if(model.RowContentB==null)
                    model.RowContentB=-1;
                if(model.RowContent==null)
                    model.RowContent=-1;
                // BillID and RowNo are the columns that select the row to update.
                this.Service.Update(model, new string[] { "BillID", "RowNo" }, null, false, "Park_PrintBillD");    
            }
            
            
            return new JsonResult { Data = true };
        }

        /// <summary>
        /// 获取单据内容类型。
        /// </summary>
        public ActionResult GetContentTypes()
        {
            var rowTypeProvider = new SysTypeProvider();
            var app = rowTypeProvider.GetSysTypes("BillContent");
            // Enumerable.Repeat with a count of 1 produces a single -1 entry whose label is the
            // translated word for none. The BillContent types from SysTypeProvider follow it, so
            // -1 is always the first choice.
            var content=  Enumerable.Repeat(new KeyValuePair<int, string>(-1,T.T("无")), 1).Concat(app);
            return new JsonResult { Data = content };
                
        }

        #region Model
        /// <summary>
        /// Private model that matches the Park_PrintBillD columns, used by the typed query, the
        /// insert and the update. Nullable members are optional columns. The C and LM pairs record
        /// who created a row and when, and who last modified it and when.
        /// </summary>
        private class Park_PrintBillD
        {
            private short _BillID;
            private short _RowNo;
            private short _ColNo;
            private string _RowCaption;
            private short? _ContentColNo;
            private short? _RowContent;
            private short? _ColNoB;
            private string _RowCaptionB;
            private short? _ContentColNoB;
            private short? _RowContentB;
            private short? _COperID;
            private DateTime? _CDateTime;
            private short? _LMOperID;
            private DateTime? _LMDateTime;

            /// <summary>
            /// Defaults both content codes to -1, so a new row means no content until the JSON sets
            /// a code.
            /// </summary>
            public Park_PrintBillD()
            {
                RowContent = -1;
                RowContentB = -1;
            }

            public short BillID
            {
                set { _BillID = value; }
                get { return _BillID; }
            }
            public short RowNo
            {
                set { _RowNo = value; }
                get { return _RowNo; }
            }
            public short ColNo
            {
                set { _ColNo = value; }
                get { return _ColNo; }
            }
            public string RowCaption
            {
                set { _RowCaption = value; }
                get { return _RowCaption; }
            }
            public short? ContentColNo
            {
                set { _ContentColNo = value; }
                get { return _ContentColNo; }
            }
            public short? RowContent
            {
                set { _RowContent = value; }
                get { return _RowContent; }
            }
            public short? ColNoB
            {
                set { _ColNoB = value; }
                get { return _ColNoB; }
            }
            public string RowCaptionB
            {
                set { _RowCaptionB = value; }
                get { return _RowCaptionB; }
            }
            public short? ContentColNoB
            {
                set { _ContentColNoB = value; }
                get { return _ContentColNoB; }
            }
            public short? RowContentB
            {
                set { _RowContentB = value; }
                get { return _RowContentB; }
            }
            public short? COperID
            {
                set { _COperID = value; }
                get { return _COperID; }
            }
            public DateTime? CDateTime
            {
                set { _CDateTime = value; }
                get { return _CDateTime; }
            }
            public short? LMOperID
            {
                set { _LMOperID = value; }
                get { return _LMOperID; }
            }
            public DateTime? LMDateTime
            {
                set { _LMDateTime = value; }
                get { return _LMDateTime; }
            }
        }
        #endregion
    }     
}
