/*
 * Builds access-control services on top of PubFactory. The system type comes either from the
 * SystemType app setting or from the caller. Face-recognition services are chosen by vendor code
 * and share the factory's Db.
 */
using System.Configuration;

namespace ALROREN.Acss
{
    using Pub;
    using Pub.Face;
    using TordeNia.Common.Data;

    public class AcssFactory : PubFactory
    {
        /// <summary>
        /// int.Parse throws if the SystemType setting is missing or is not an integer, so this
        /// constructor fails in that case.
        /// </summary>
        public AcssFactory()
            : base(null,int.Parse(ConfigurationManager.AppSettings["SystemType"]))
        {
            
        }

        public AcssFactory(string connectionString, int systemType) 
            : base(connectionString,systemType)
        {
        }

        /// <summary>
        /// 获取人脸识别指定厂商的接口
        /// </summary>
        /// <param name="vendor">短名厂商代号</param>
        /// <returns></returns>
        public IFaceService GetFaceService(string vendor)
        {
            IFaceService faceService = null;
            // Only "HQ" selects HaiqingFaceService. Any other code, including null, falls through
            // to FaceService.
            switch (vendor)
            {
                case "HQ":
                    faceService = new HaiqingFaceService(Db);
                    break;
                default:
                    faceService = new FaceService(Db);
                    break;
            }

            return faceService;
        }

        public AcssFactory(DbContext db) : base(db)
        {
        }
    }
}
