/*
 * Registers a device with a remote platform over HTTP and writes an Excel workbook that maps door
 * devices to a gateway title. RegisterDevice encrypts the client ID and vendor code with the
 * product secret and posts them with the product key. On a 200 reply it decrypts the returned data
 * with that same secret. CreateDeviceMappingFile loads the doors for a range through DoorService
 * and replaces each door's name with its room's full name where one is found. It then writes one
 * row per door, starting a new sheet every 65500 rows, autosizes the columns and saves the file.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using HSSFCellStyle = NPOI.HSSF.UserModel.HSSFCellStyle;
using HSSFRow = NPOI.HSSF.UserModel.HSSFRow;
using HSSFSheet = NPOI.HSSF.UserModel.HSSFSheet;
using System.Net;
using System.IO;


namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// 徐汇项目相关业务
    /// </summary>
    public class TorbeVioBusiness : TorbeVioService
    {
        /// <summary>
        /// 注册设备（开通权限）
        /// </summary>
        /// <param name="clientId">项目方设备唯一编号</param>
        /// <param name="vendorCode">厂商识别码</param>
        /// <param name="productKey">产品key</param>
        /// <param name="product_secret">产品秘钥</param>
        /// <returns>注册结果</returns>
        public TorbeVioDeviceRegisterResponse RegisterDevice(string clientId, string vendorCode, string productKey, string product_secret)
        {
            TorbeVioDeviceRegisterResponse result = null;
            HttpWebResponse response = null;

            string url = TorbeVioConfig.Address;

            // 准备明文请求报文，帐号，密码
            string cipherText = TorbeVioUtil.Encrypt(clientId, vendorCode, product_secret);

            JObject requestJson = new JObject();
            requestJson["cipherText"] = cipherText;
            requestJson["productKey"] = productKey;

            // Compact formatting keeps the body on one line, which is also the form that gets
            // logged.
            string postData = requestJson.ToString(Newtonsoft.Json.Formatting.None);

            Logger.GetRoot().Info(string.Format("准备注册设备，address:{0}\r\nparams:\r\n{1}", url, postData));

            try
            {
                response = HttpHelper.CreatePostHttpResponseJson(url, postData, TorbeVioConfig.RegisterDeviceTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("注册设备时出现错误：", e);
                // Transport errors map to code 500, so callers see the same shape as a server
                // reply. A WebException keeps its own message, while any other exception gets a
                // fixed text.
                result = new TorbeVioDeviceRegisterResponse(500, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("注册设备时出现错误：", e);
                result = new TorbeVioDeviceRegisterResponse(500, "无法注册设备");
            }

            try
            {
                if (result == null)
                {
                    // 读取服务器应答信息
                    string responseString = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                    result = ObjectFactory.JsonDeserialize<TorbeVioDeviceRegisterResponse>(responseString);

                    // 有返回值时解密数据
                    if (result.Code == 200)
                    {
                        result.DecodedData = ObjectFactory.JsonDeserialize<TorbeVioDeviceRegisterResponseData>(TorbeVioUtil.Decrypt(result.Data, product_secret));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析注册设备的结果", e);
                result = new TorbeVioDeviceRegisterResponse(500, "无法解析注册设备的结果");
            }

            return result;
        }


        /// <summary>
        /// 生成门禁设备对应关系文件
        /// </summary>
        /// <param name="range">生成的范围，格式startid-endid，为0是全部，为2052是2000-2052，为2200是2200-2205</param>
        /// <param name="filename">生成的文件路径</param>
        /// <returns>成功返回true，失败返回false</returns>
        public virtual bool CreateDeviceMappingFile(string range, string filename)
        {
            // A missing range is treated as "0", so the door lookup and the title below always
            // receive a value.
            if (string.IsNullOrEmpty(range))
            {
                range = "0";
            }

            DoorService doorService = ObjectFactory.GetService<DoorService>();
            var roomService = ObjectFactory.GetService<RoomService>();
            List<DoorModel> doors = doorService.GetDevicesByRangeWithOtherID(range);

            // An empty door list throws here, outside the try block, so the caller gets an
            // exception rather than false.
            if (doors.Count == 0)
            {
                throw new Exception("设备数为0");
            }
            string title = range;

            string ids = "";

            Boolean ret = false;

            // For a specific range, the gateway title becomes the AutoID of the only door, or the
            // first and last AutoIDs in the returned list joined by an underscore. For example,
            // doors 2000 to 2052 give "2000_2052". For range "0" the title stays "0".
            if (range != "0")
            {
                if (doors.Count == 1)
                {
                    ids = doors[0].AutoID.ToString();
                }
                else
                {
                    // 取0,doors.Count-1
                    ids = string.Format("{0}_{1}", doors[0].AutoID.ToString(), doors[doors.Count - 1].AutoID.ToString());
                }
            }

            if (ids != "" && range != "0")
            {
                title = ids;
            }

            try
            {
                // 一个sheet最多能够存储65535行数据，64k = 1024 * 64

                int maxSheetCount = 65500;

                // Counts the sheets created so far; the loop starts a new sheet whenever the door
                // index reaches maxSheetCount times this count.
                int sheetNum = 0;
                // 当前excel工作簿中sheet页的行坐标索引
                int excelRowIndex = 2;

                // 创建新的Excel 工作簿，是一个完整的xls系统
                IWorkbook workBook = new HSSFWorkbook();

                // 创建新的sheet页,excel工作表，注意，建立的Sheet是指工作簿下边的工作表，而不是工作簿本身，建好的工作表名为Sheet1
                ISheet curSheet = null;

                // 创建第一行标题
                string[] titleArr = new string[] { "网关ID", "设备ID", "房间号", "控制器编号", "控制器名称", "读头" };

                // 设置style
                ICellStyle style = NPOIUtil.CreateCellStyle(workBook);

                for (int i = 0; i < doors.Count; i++)
                {
                    // With maxSheetCount 65500, i=0 creates sheet 1, and i=65500 satisfies 65500
                    // >= 65500*1 and creates sheet 2. Each sheet therefore holds at most 65500
                    // data rows, below the xls row limit.
                    if (0 == i || i >= maxSheetCount * sheetNum)
                    {
                        sheetNum++;
                        // Each new sheet restarts its data at row index 2, leaving rows 0 and 1
                        // above the data.
                        excelRowIndex = 2;
                        curSheet = NPOIUtil.CreateSheet(workBook, style, "门设备对应关系一览表", titleArr);
                    }

                    // 开始写数据
                    IRow row = curSheet.CreateRow(excelRowIndex);

                    // 设备模型对象
                    DoorModel door = doors[i];
                    int index = 0;

                    // The room's full name overwrites DoorName on the DoorModel objects in the
                    // list itself. Doors without a room, or whose room lookup returns null, keep
                    // their own name.
                    if (door.RoomID > 0)
                    {
                        // 查询房间信息
                        var room = roomService.GetRoomInfo(door.RoomID);

                        if (room != null)
                        {
                            door.DoorName = room.RoomFullName;
                        }
                    }

                    // 网关编号
                    NPOIUtil.CreateCell(row, index++, title, style);
                    // 门禁设备编号，第三方编号
                    NPOIUtil.CreateCell(row, index++, door.OtherID, style);
                    // 房间号，门禁名称
                    NPOIUtil.CreateCell(row, index++, door.DoorName, style);
                    // 控制器编号
                    NPOIUtil.CreateCell(row, index++, door.ControllerNo, style);
                    // 控制器名称
                    NPOIUtil.CreateCell(row, index++, door.ControllerName, style);
                    // 读头
                    NPOIUtil.CreateCell(row, index++, door.DoorNo.ToString(), style);

                    //行索引值加1
                    excelRowIndex = excelRowIndex + 1;
                }

                // 设置所有sheet格式固定
                for (int i = 0; i < sheetNum; i++)
                {
                    // sheetNum equals the number of sheets created above, so indexes 0 to
                    // sheetNum-1 cover all of them.
                    curSheet = workBook.GetSheetAt(i);

                    for (int j = 0; j < titleArr.Length; j++)
                    {
                        curSheet.AutoSizeColumn(j, true);
                        curSheet.AutoSizeColumn(j, true);
                    }
                }

                // File.Create overwrites any existing file at the path. Any failure from here or
                // from earlier in the try block is logged, and the method returns false.
                using (FileStream outFile = File.Create(filename))
                {
                    workBook.Write(outFile);
                }

                ret = true;
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("导出门设备对应关系一览表文件失败:{0}", filename), e);
            }

            return ret;
        }
    }
}
