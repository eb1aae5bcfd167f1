/*
 * Describes one captured image and its metadata as a data contract derived from ResultData. The
 * parameterless constructor sets the fixed kind and security level and reads the community code
 * from ObverelConfig. The full constructor chains to it first. When it gets Base64 image data but
 * no storage path, it decodes the data and writes it to a "temp" folder under the configured
 * picture path, with a file name built from the data source ID and file format. The path, whether
 * supplied or generated, and the original Base64 text are both kept on the object. The shot time
 * is kept as text produced by DateUtil.ToLongText.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
	/// <summary>
	/// 人脸信息类
	/// </summary>
	[DataContract]
	public class ObverelImageEventInfo : ResultData
	{
		private string _InfoKind;
		[DataMember]
		public string InfoKind
		{
			get { return _InfoKind; }
			set { _InfoKind = value; }
		}

		private int _ImageSource;
		[DataMember]
		public int ImageSource
		{
			get { return _ImageSource; }
			set { _ImageSource = value; }
		}

		private string _StoragePath;
		[DataMember]
		public string StoragePath
		{
			get { return _StoragePath; }
			set { _StoragePath = value; }
		}

		private string _FileHash;
		/// <summary>
		/// Only FileHash sets EmitDefaultValue to false, so it is left out of serialized output
		/// when null. Every other member is written even when null.
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string FileHash
		{
			get { return _FileHash; }
			set { _FileHash = value; }
		}

		private string _ImageBaseData;
		[DataMember]
		public string ImageBaseData
		{
			get { return _ImageBaseData; }
			set { _ImageBaseData = value; }
		}

		private string _FileFormat;
		[DataMember]
		public string FileFormat
		{
			get { return _FileFormat; }
			set { _FileFormat = value; }
		}

		private string _ShotTime;
		[DataMember]
		public string ShotTime
		{
			get { return _ShotTime; }
			set { _ShotTime = value; }
		}

		private string _SecurityLevel;
		/// <summary>
		/// 信息安全级别
		/// </summary>
		[DataMember]
		public string SecurityLevel
		{
			get { return _SecurityLevel; }
			set { _SecurityLevel = value; }
		}

		private string _Community_Code;
		[DataMember]
		public string Community_Code
		{
			get { return _Community_Code; }
			set { _Community_Code = value; }
		}

		private string _DataSourceID;
		[DataMember]
		public string DataSourceID
		{
			get { return _DataSourceID; }
			set { _DataSourceID = value; }
		}


		/// <summary>
		/// Default construction fixes InfoKind to "1" and SecurityLevel to "5" and reads the
		/// community code from ObverelConfig, so every instance carries these unless a caller
		/// overwrites them.
		/// </summary>
		public ObverelImageEventInfo()
		{
			this.InfoKind = "1";
			this.SecurityLevel = "5";
			this.Community_Code = ObverelConfig.CommunityCode;
		}

		public ObverelImageEventInfo(int imageSource, string storagePath, string imageBaseData, string fileFormat,
			DateTime shotTime, string dataSourceID) : this()
		{
			this.ImageSource = imageSource;
			// A file is written only when the path is empty and Base64 data is present. A supplied
			// path is stored unchanged and is never checked against the disk.
			if (string.IsNullOrEmpty(storagePath) && !string.IsNullOrEmpty(imageBaseData))
			{
				try
				{
					// CreateDirectory also creates any missing parent folders. Any failure here,
					// including a missing config value that makes Path.Combine throw, is rethrown
					// with the temp-folder message and the original as inner exception.
					storagePath = Path.Combine(Config.Get("fileservice.picture.path"), "temp");
					if (!Directory.Exists(storagePath)) Directory.CreateDirectory(storagePath);
				}
				catch (Exception e)
				{
					throw new Exception("图片临时目录无法创建。", e);
				}
				try
				{
					// The file name is "{dataSourceID}.{fileFormat}", e.g. "A1" and "jpg" give
					// temp\A1.jpg, so the same ID and format always map to the same file.
					storagePath = Path.Combine(storagePath, string.Format("{0}.{1}", dataSourceID, fileFormat));
					using (var bitmap = ImageConvertUtil.Base64StringToImage(imageBaseData))
					{
						bitmap.Save(storagePath);
					}
				}
				catch (Exception e)
				{
					// Decode and save errors are both wrapped here, so callers see a single
					// exception type for any failure to produce the temp file.
					throw new Exception("图片无法在临时目录中生成。", e);
				}
			}
			this.StoragePath = storagePath;
			this.ImageBaseData = imageBaseData;
			this.FileFormat = fileFormat;
			// The DateTime is converted to text immediately; the object never holds the original
			// DateTime value.
			this.ShotTime = DateUtil.ToLongText(shotTime);
			this.DataSourceID = dataSourceID;
		}
	}
}
