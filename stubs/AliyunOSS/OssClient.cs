// Stand-in for the Aliyun OSS SDK (not served): the cloud bucket is a local folder,
// <ALIYUN_OSS_ROOT or temp>/oss/<endpoint host>/<bucket>/<key>.
using System;
using System.IO;
using System.Net;
using Aliyun.OSS.Model;

namespace Aliyun.OSS.Model
{
    public class PutObjectResult
    {
        public HttpStatusCode HttpStatusCode { get; internal set; }
        public string ETag { get; internal set; }
    }
}

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string _root;

        /// <summary>
        /// The access key id and secret go unused in this stub, unlike the real OSS client, which
        /// signs each request with them.
        /// </summary>
        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            string host = endpoint ?? "local";
            Uri uri;
            if (Uri.TryCreate(host, UriKind.Absolute, out uri)) host = uri.Host;
            _root = Path.Combine(Environment.GetEnvironmentVariable("ALIYUN_OSS_ROOT") ?? Path.GetTempPath(), "oss", host);
        }

        /// <summary>Uploads the local file fileToUpload as object key of bucketName.</summary>
        public PutObjectResult PutObject(string bucketName, string key, string fileToUpload)
        {
            string target = Path.Combine(_root, bucketName, key.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(fileToUpload, target, true);
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (FileStream stream = File.OpenRead(target))
            {
                return new PutObjectResult { HttpStatusCode = HttpStatusCode.OK, ETag = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "") };
            }
        }
    }
}
