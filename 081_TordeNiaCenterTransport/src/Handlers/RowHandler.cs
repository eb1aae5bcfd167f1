/*
 * Handles single-row upload requests in a chain of handlers: a RowReqPackage is inserted into the
 * table named by its DataType and answered with one RowResPackage carrying 200 or 500, while any
 * other package is passed on to Next.
 */
using TordeNia.Common.Data;
using System.Collections.Generic;

namespace TordeNia.Center.Transport.Handlers
{
    /// <summary>
    /// 用于终端推送，不取结果
    /// </summary>
    public class RowHandler : HandlerBase
    {
        private string _conn;

        private DbContext _db;
        /// <summary>
        /// Created on first access from the connection string given to the constructor, then reused
        /// for every later request on this handler.
        /// </summary>
        public DbContext Db
        {
            get
            {
                if (_db == null)
                {
                    _db = new DbContext(_conn);
                }
                return _db;
            }
        }

        #region 构造

        public RowHandler(string dbconn)
        {
            _conn = dbconn;
        }

        #endregion
        public override IEnumerable<Pakcages.Package> HandleCore(Pakcages.Package package)
        {
            IEnumerable<Pakcages.Package> packages = null;
            //当前类处理
            if (package is Pakcages.RowReqPackage)
            {
                List<Pakcages.Package> pList = new List<Pakcages.Package>();
                var reqPackage = package as Pakcages.RowReqPackage;
                var type = reqPackage.DataType;

                #region 更新数据库

                // The status depends only on this Insert result; "Uploaded" is passed as the field
                // list with invert set.
                bool isOK = Db.Insert(reqPackage.Data, new string[] { "Uploaded" }, invert: true, table: type);

                #endregion

                #region 封装上传结果
                Pakcages.RowResPackage result = new Pakcages.RowResPackage();
                result.Status = isOK ? 200 : 500;
                result.DataType = reqPackage.DataType;

                pList.Add(result);
                #endregion

                packages = pList;
            }
            //调用下一个辅助程序
            else if (Next != null)
            {
                packages = Next.Handle(package);
            }
            // Null is returned when the package is not a RowReqPackage and no Next handler is set.
            return packages;
        }
    }
}
