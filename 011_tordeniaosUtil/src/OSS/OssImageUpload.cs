/*
 * Uploads a file to an Aliyun OSS bucket through the Aliyun.OSS client, using the endpoint,
 * credentials and bucket name given to the constructor. Each upload builds a new OssClient, and
 * both success and failure are logged through Logger.GetRoot.
 */
using Aliyun.OSS;
using Aliyun.OSS.Model;
using System;
using System.Net;

namespace tordenia.os.Util.OSS
{
    /// <summary>
    /// 文件上传OSS
    /// </summary>
    public class OssImageUpload
    {
        private string AccessKeyId
        {
            get;
            set;
        }

        private string AccessKeySecret
        {
            get;
            set;
        }

        private string EndPoint
        {
            get;
            set;
        }

        private string BucketName
        {
            get;
            set;
        }

        public OssImageUpload(string accessKeyIdStr, string accessKeySecretStr, string bucketName, string endPointStr)
        {
            this.AccessKeyId = accessKeyIdStr;
            this.AccessKeySecret = accessKeySecretStr;
            this.BucketName = bucketName;
            this.EndPoint = endPointStr;
        }

        /// <summary>   
        /// 上传文件到阿里云OSS
        /// </summary>   
        /// <param name="imageUrlOld">图片URL</param>      
        /// <param name="imageOldUrlNew">文件存储路径</param>   
        /// <returns>true:成功  false:失败</returns>
        public bool UploadImage(string imageUrlOld, string imageOldUrlNew)
        {
            // The first argument is passed to PutObject as the file to upload, and the second
            // becomes the object key. Only an HTTP 200 reply returns true; any exception is logged
            // with its message and swallowed, so the caller sees false.
            bool result = false;
            try
            {
                var ossClient = new OssClient(EndPoint, AccessKeyId, AccessKeySecret);
                string objectName = imageOldUrlNew;
                PutObjectResult putObjectResult = ossClient.PutObject(BucketName, objectName, imageUrlOld);
                result = putObjectResult.HttpStatusCode.Equals(HttpStatusCode.OK);
                Logger.GetRoot().Info(string.Format("{0}.路径={1}", result ? "文件上传成功" : "文件上传失败", imageUrlOld));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Info(string.Format("{0}.路径={1},message={2}", "文件上传失败", imageUrlOld, ex.Message));
            }
            return result;
        }
    }
}
