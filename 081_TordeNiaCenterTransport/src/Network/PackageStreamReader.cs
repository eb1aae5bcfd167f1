/*
 * Turns a stream's JSON text into a typed Package: the whole stream is read as one document,
 * deserialized into a dynamic object, and its Type field chooses which builder runs. Each builder
 * creates the matching package, copies the shared header through SetHeader, then copies its own
 * payload fields. The reader owns its StreamReader, which Dispose releases.
 */
using System;
using System.IO;
using System.Linq;
using TordeNia.Center.Transport.Pakcages;
using System.Web.Script.Serialization;
using TordeNia.Common.Ajax;
using TordeNia.CardSystem.Report;

namespace TordeNia.Center.Transport.Network
{
    public class PackageStreamReader : IDisposable
    {
        /// <summary>
        /// Wraps the stream given to the constructor; disposing it also closes that stream.
        /// </summary>
        private StreamReader reader;
        private JavaScriptSerializer serial;

        public PackageStreamReader(Stream stream)
        {
            this.reader = new StreamReader(stream);
            this.serial = new JavaScriptSerializer();
            // Registered once here so every Deserialize call in ReadPackage goes through this
            // converter.
            this.serial.RegisterConverters(new DynamicJsonConverter[] { new DynamicJsonConverter() });
        }


        public virtual Package ReadPackage()
        {
            // ReadToEnd consumes everything left in the stream, so one call handles one whole
            // package, and a later call only sees data written after this one.
            string json = this.reader.ReadToEnd();

            dynamic obj = this.serial.Deserialize(json, typeof(object));
            // A Type other than the four exact, case-sensitive strings below leaves package null,
            // so callers must handle a null result.
            string type = obj.Type;

            Package package = null;
            switch (type)
            {
                case "Rows":
                    {
                        package = CreateRowsReqPackage(obj);
                    }
                    break;
                case "Row":
                    package = CreateRowReqPackage(obj);
                    break;
                case "Image":
                    package = CreateImagesReqPackage(obj);
                    break;
                case "Simple":{
                    package = CreateSimpleResPackage(obj);
                    }break;
            }
            return package;
        }

        private Package CreateRowReqPackage(dynamic obj)
        {
            RowReqPackage package = new RowReqPackage();

            this.SetHeader(package, obj);
            package.DataType = obj.DataType;
            package.Data = obj.Data;

            return package;
        }

        private Package CreateRowsReqPackage(dynamic obj)
        {
            RowsReqPackage package = new RowsReqPackage();

            this.SetHeader(package, obj);

            package.DataType = obj.DataType;
            package.Data = ((object[])(((dynamic)obj.Data).ToArray()));
            package.KeyField = obj.KeyField;

            return package;
        }

        private Package CreateImagesReqPackage(dynamic obj)
        {
            ImagesReqPackage package = new ImagesReqPackage();

            this.SetHeader(package, obj);

            package.DataType = obj.DataType;
            package.Data = ((dynamic)obj.Data).ToArray();
            package.KeyField = (string)obj.KeyField;
            package.ID = (string)obj.ID;

            return package;
        }


        /// <summary>
        /// Each builder calls this before setting its own fields, so all four package kinds carry
        /// the same five header values.
        /// </summary>
        private void SetHeader(Package package, dynamic obj)
        {
            package.Dest = obj.Dest;
            package.Src = obj.Src;
            package.Flow = obj.Flow;
            package.Status = obj.Status;
            package.Type = obj.Type;
        }


        private ResPackage CreateSimpleResPackage(dynamic obj)
        {
            SimpleResPackage package = new SimpleResPackage();

            this.SetHeader(package, obj);

            package.DataType = obj.DataType;
            package.Message = obj.Message;

            return package;

        }

        #region IDisposable 成员

        /// <summary>
        /// The serializer holds no stream, so dropping the reference is enough for it.
        /// </summary>
        public void Dispose()
        {
            if (this.reader != null)
                this.reader.Dispose();
            if (this.serial != null)
                this.serial = null;

        }

        #endregion
    }
}
