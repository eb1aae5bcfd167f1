/*
 * Handles batch upload requests: for a RowsReqPackage, each dynamic row in Data replaces the
 * stored row with the same KeyField value in the table named by DataType, and one SimpleResPackage
 * reports 200 or 500 for the whole batch. Any other package goes to Next. The constructor reads
 * the "transport" section once to decide whether error messages are appended to a debug file.
 * Dispose closes the connection of the lazily created DbContext.
 */
using TordeNia.Center.Transport.Configuration;
using TordeNia.Center.Transport.Pakcages;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TordeNia.Center.Transport.Handlers
{
    public class RowsHandler : HandlerBase, IDisposable
    {
        protected bool _debug;
        protected string _path;
        #region 构造

        private string _conn;
        public RowsHandler(string dbconn)
        {
            _conn = dbconn;
            // When the section is missing or debug is disabled, _debug stays false and no log file
            // is written.
            var section = ConfigurationManager.GetSection("transport") as TransportSection;
            if (section != null && section.Debug.Enable)
            {
                _debug = true;
                _path = section.Debug.Path;
            }
        }

        #endregion
        #region 公共

          private DbContext _db;
          /// <summary>
          /// Created on first access and shared by all requests until Dispose.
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

        #endregion

        public override IEnumerable<Pakcages.Package> HandleCore(Pakcages.Package package)
        {
            IEnumerable<Pakcages.Package> packages = null;
            //当前类处理
            if (package is Pakcages.RowsReqPackage)
            {
                List<Pakcages.Package> pList = new List<Pakcages.Package>();
                var reqPackage = package as RowsReqPackage;
                var type = reqPackage.DataType;
                var isOK = true;
                var result = new SimpleResPackage();

                    try
                    {
                        foreach (dynamic item in reqPackage.Data)
                        {
                            // For Park_InOutData, rows in Park_InData, Park_InDataDetail and
                            // Park_InChargeCenter whose CardInID equals the item's Park_InDataID
                            // are deleted before the item itself is stored; the same ExpandoObject
                            // serves as the match key for all three deletes.
                            if (type == "Park_InOutData")
                            {
                                dynamic park = new ExpandoObject();

                                #region 删除 Park_InData

                                park.CardInID = item.Park_InDataID;

                                Db.Delete(park, new string[] { "CardInID" },
                                    table: "Park_InData");

                                #endregion

                                #region 删除 Park_InDataDetail

                                Db.Delete(park, new string[] { "CardInID" },
                                        table: "Park_InDataDetail");

                                #endregion

                                #region -删除 Park_InChargeCenter

                                Db.Delete(park, new string[] { "CardInID" },
                                    table: "Park_InChargeCenter");

                                #endregion

                            }

                            #region 删除记录

                            // Deleting by KeyField before inserting lets a resent row replace the
                            // stored one instead of adding a second copy.
                            Db.Delete(item, new string[] { reqPackage.KeyField }, table: type);

                            #endregion

                            #region 记录

                            // Insert is evaluated before isOK, so it still runs after an earlier
                            // failure; one failed insert makes the batch report 500 while later
                            // items are still written.
                            isOK = Db.Insert(item, table: type) && isOK;

                            #endregion
                        }
                    }
                    catch (Exception exp)
                    {
                        // An exception ends the loop; rows handled before it stay as they are,
                        // since no rollback happens here, and the reply carries the exception
                        // message.
                        isOK = false;
                        #region 添加log，debug
                        if (_debug && !string.IsNullOrWhiteSpace(_path))
                        {
                            File.AppendAllText(_path, (exp.Message + "\r\n"));
                        }
                        #endregion
                        result.Message = exp.Message;
                    }

                    // Example: three rows where the second insert returns false give status 500,
                    // yet all three rows are still processed.
                    result.Status = isOK ? 200 : 500;
                    result.DataType = reqPackage.DataType;
                    pList.Add(result);


                packages = pList;
            }
            //调用下一个辅助程序
            else if (Next != null)
            {
                packages = Next.Handle(package);
            }
            return packages;
        }


        /// <summary>
        /// Closes and disposes the connection only if a context was created; _db itself is kept, so
        /// later Db access returns the same context.
        /// </summary>
        public void Dispose()
        {
            if (_db != null)
            {
                if (_db.Connection != null)
                {
                    if (_db.Connection.State != System.Data.ConnectionState.Closed)
                        _db.Connection.Close();
                    _db.Connection.Dispose();
                }
            }
        }
    }
}
