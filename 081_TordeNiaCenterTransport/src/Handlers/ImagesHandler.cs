/*
 * Handles image-upload request packages within a chain of handlers. Each entry's base64 data is
 * written to a new file under the configured upload folder, and the file paths are saved into one
 * row of the request's table. Packages of any other type are passed to the next handler.
 * Configuration is read once in the constructor, the database context is created on first use, and
 * Dispose closes its connection.
 */
using TordeNia.Center.Transport.Configuration;
using TordeNia.Center.Transport.Pakcages;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using System.IO;

namespace TordeNia.Center.Transport.Handlers
{
    public class ImagesHandler : HandlerBase, IDisposable
    {
        protected bool _debug;

        protected string _path;

        protected string _imgPath;

        private string _conn;

        private DbContext _db;

        public ImagesHandler(string dbconn)
        {
            _conn = dbconn;

            // If the transport section is missing, debug logging stays off and _imgPath stays
            // null, so every image request is answered with status 500.
            TransportSection section = ConfigurationManager.GetSection("transport") as TransportSection;
            if (section != null && section.Debug.Enable)
            {
                _debug = true;
                _path = section.Debug.Path;
            }
            if (section != null && section.ImageUpload != null)
            {
                _imgPath = section.ImageUpload.Path;
            }
        }


        /// <summary>
        /// The context is created on first access and then reused for every request this handler
        /// serves.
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

        public override IEnumerable<Package> HandleCore(Package package)
        {
            IEnumerable<Package> result = null;
            if (package is ImagesReqPackage)
            {
                ImagesReqPackage rp = package as ImagesReqPackage;
                string table = rp.DataType;

                bool b = true;
                SimpleResPackage resPackage = new SimpleResPackage();
                List<Package> packages = new List<Package>();



                if (string.IsNullOrEmpty(_imgPath))
                {
                    b = false;
                    resPackage.Status = 500;
                    resPackage.Message = "服务器没有配置图片路径";
                }
                else try
                {



                    // An ExpandoObject is used as a dictionary so that each entry's MapField
                    // becomes a column of the row passed to Db.Update.
                    dynamic cols = new ExpandoObject();
                    IDictionary<string, Object> indax = cols as IDictionary<string, Object>;

                    foreach (dynamic s in rp.Data)
                    {
                        // An entry with empty image data stores the text "No Picture" in its
                        // column instead of writing a file.
                        if (string.IsNullOrEmpty(s.ImgData))
                        {
                            indax[s.MapField] = "No Picture";
                            continue;
                        }
                        string guid = Guid.NewGuid().ToString();
                        string fileName = guid + s.Ext;
                        // Ext comes from the request. A guid followed by ".png" passes this check,
                        // but a guid followed by "/a.png" yields "a.png", which does not match, so
                        // the whole request fails.
                        if (Path.GetFileName(fileName) != fileName)
                        {
                            throw new ArgumentException("Invalid image extension.");
                        }
                        var path = Path.Combine(_imgPath, fileName);
                        var str = Convert.FromBase64String(s.ImgData);
                        File.WriteAllBytes(path, str);
                        indax[s.MapField] = path;
                    }

                    // AutoID is added only after this count check, so a request with no entries
                    // never reaches Update.
                    if (indax.Count > 0)
                    {
                        cols.AutoID = rp.ID;
                        b = Db.Update(
                            cols,
                            new string[] { rp.KeyField },
                            table: table);
                    }
                }
                catch (Exception ex)
                {
                    // Files written before the failure stay on disk. The message is returned to
                    // the caller and, in debug mode, also appended to the log file.
                    b = false;
                    if (_debug && !string.IsNullOrWhiteSpace(_path))
                    {
                        File.AppendAllText(_path, ex.Message + "\r\n");
                    }
                    resPackage.Message = ex.Message;
                }


                // Because b is false in every failure path, the earlier 500 status is kept.
                resPackage.Status = b ? 200 : 500;

                resPackage.DataType = rp.DataType;
                packages.Add(resPackage);

                result = packages;
            }
            else if (this.Next != null)
            {
                return this.Next.Handle(package);
            }
            return result;
        }

        public void Dispose()
        {
            // This runs only if Db was accessed. It closes an open connection before disposing it.
            if (_db != null && _db.Connection != null)
            {
                if (_db.Connection.State != System.Data.ConnectionState.Closed)
                    _db.Connection.Close();
                _db.Connection.Dispose();
            }
        }
    }
}
