/*
 * Handles vehicle registration requests for a parking system, running the public method named by
 * the "method" request value. Records reach the store by two paths. GetImport reads an uploaded
 * workbook with NPOI, checks a fixed seven-column header and the required fields, then updates
 * existing plates or adds new ones. GetImportData reads a sheet through OLE DB via GetExcelData
 * and maps client-named columns onto records, which SaveImportData later adds while skipping
 * plates that already exist. GetPhoto streams an uploaded image back, and each handler writes its
 * own response.
 */
namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
	using TordeNia.CardSystem.Function;
	using TordeNia.CardSystem.Function.Utils;
	using TordeNia.CardSystem.Role.Entity;
	using NPOI.HSSF.UserModel;
	using NPOI.SS.UserModel;
	using NPOI.XSSF.UserModel;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.OleDb;
	using System.IO;
	using System.Reflection;
	using System.Web;

	/// <summary>
	/// ParkCarRegistration 车辆资料
	/// </summary>
	public class ParkCarRegistration : BasePage
	{
		/// <summary>
		/// The handler is found by reflection, so it must be a public instance method with no
		/// parameters, because Invoke passes null arguments; when no method matches, GetMethod
		/// returns null and an exception is thrown before any handler runs.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string funName = Request["method"];

			Type thisType = this.GetType();
			MethodInfo theMethod = thisType.GetMethod(funName);

			if (theMethod == null)
			{
				throw new Exception("method is null");
			}
			try
			{
				// Anything the handler throws is caught and dropped here, so the response holds
				// only what the handler wrote before the throw.
				theMethod.Invoke(this, null);
			}
			catch (Exception)
			{
			}
			finally
			{
			}
		}

		/// <summary>
		/// 保存车牌导入数据
		/// </summary>
		public void SaveImportData()
		{
			try
			{
				// "data" must be a JSON array of objects; any other shape fails the ArrayList cast
				// and lands in the catch below.
				string datas = Request["data"];
				ArrayList saveArr = (ArrayList)JSON.Decode(datas);

				#region 解析数据源

				// b turns true once any record is added; if every record fails the checks or
				// already exists, the client gets the not-found message instead of "success".
				var b = false;
				foreach (Hashtable info in saveArr)
				{
					// Records missing plate, name, ID number, room number or colour are dropped
					// without a message; mobile and comment may be empty.
					Park_CarRegistration model = new Park_CarRegistration(info);
					//数据必填项检查
					if (!string.IsNullOrWhiteSpace(model.Plate)
						&& !string.IsNullOrWhiteSpace(model.Name)
						&& !string.IsNullOrWhiteSpace(model.IdNum)
						&& !string.IsNullOrWhiteSpace(model.RoomNo)
						&& !string.IsNullOrWhiteSpace(model.Color))
					{
						// An existing plate is skipped here, not overwritten, unlike the update
						// path in GetImport.
						if (BLL.Park_CarRegistration.Instance().Exists(model.Plate)) { continue; }

						BLL.Park_CarRegistration.Instance().Add(model);
						b = true;
					}

				}

				#endregion 解析数据源

				if (b)
				{
					Response.Write("success");
				}
				else
				{
					Response.Write("未找到可以导入的数据");
				}
			}
			catch (Exception ex)
			{
				// The exception ends the loop, and records already passed to Add are not undone by
				// this method.
				Response.Write(ex.Message);//此处需捕获并返回错误记录到客户端
			}
		}

		/// <summary>
		/// 获取车牌导入数据
		/// </summary>
		public void GetImportData()
		{
			// Each element of "data" carries an uploaded file path in Photo and, in the other
			// keys, the sheet column names to read each field from; every element writes its own
			// JSON array, so several elements produce several arrays in one response.
			string datas = Request["data"];
			ArrayList getArr = (ArrayList)JSON.Decode(datas);
			foreach (Hashtable info in getArr)
			{
				string photo = info["Photo"].ToString();
				string plate = info["Plate"].ToString();
				string color = info["Color"].ToString();
				string name = info["Name"].ToString();
				string mobile = info["Mobile"].ToString();
				string idNum = info["IdNum"].ToString();
				string roomNo = info["RoomNo"].ToString();
				string comment = info["Comment"].ToString();
				CarRegistration result = GetExcelData(photo, true);
				IList<Park_CarRegistration> returnList = new List<Park_CarRegistration>();

				if (result.Data.Tables != null && result.Data.Tables.Count > 0)
				{
					for (int i = 0, length = result.Data.Tables[0].Rows.Count; i < length; i++)
					{
						Park_CarRegistration car = new Park_CarRegistration();
						try
						{
							// A column name the sheet lacks makes the indexer throw; for example,
							// if Mobile names an absent column, Plate, Color and Name are set, the
							// rest stay unset, the exception text is written, and the partly
							// filled car is still added.
							car.Plate = result.Data.Tables[0].Rows[i][plate].ToString();
							car.Color = result.Data.Tables[0].Rows[i][color].ToString();
							car.Name = result.Data.Tables[0].Rows[i][name].ToString();
							car.Mobile = result.Data.Tables[0].Rows[i][mobile].ToString();
							car.IdNum = result.Data.Tables[0].Rows[i][idNum].ToString();
							car.RoomNo = result.Data.Tables[0].Rows[i][roomNo].ToString();
							car.Comment = result.Data.Tables[0].Rows[i][comment].ToString();
						}
						catch (Exception ex)
						{
							Response.Write(ex);//此处需捕获并返回错误记录到客户端
						}

						returnList.Add(car);
					}
				}

				WJSON(returnList);
			}
		}

		/// <summary>
		/// 上传excel后返回excel数据源
		/// </summary>
		/// <param name="filepath">excel服务器路径</param>
		/// <param name="isgetdata">是否获取数据</param>
		/// <returns></returns>
		private CarRegistration GetExcelData(string filepath, bool isgetdata)
		{
			// The virtual path is mapped to disk and opened with the Jet 4.0 provider in Excel 8.0
			// mode, which reads the older .xls format.
			filepath = this.Server.MapPath(filepath);
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
									+ "Data Source=" + filepath + ";"
									+ "Extended Properties=Excel 8.0;";

			OleDbConnection connection = new OleDbConnection(connectionString);
			connection.Open();
			DataTable sheets = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
			// Column 2 of the schema table is TABLE_NAME, so this takes the first table the
			// provider reports, such as a sheet name ending in "$".
			string tableName = sheets.Rows[0][2].ToString();

			CarRegistration result = new CarRegistration();
			result.TableName = tableName;
			OleDbDataAdapter adapter = null;
			string sql = string.Format("select * from [{0}]", tableName);
			// The adapter opens its own connection from the same string; Fill stores the rows as a
			// table named "Data", which the loop below reads as Tables[0].
			adapter = new OleDbDataAdapter(sql, connectionString);
			adapter.Fill(result.Data, "Data");

			if (result.Data != null)
			{
				for (int i = 0, count = result.Data.Tables[0].Columns.Count; i < count; i++)
				{
					result.ColumnsName.Add(new CarRegistrationExcelDataColumns { Name = result.Data.Tables[0].Columns[i].ColumnName });
				}
			}

			// With isgetdata false, only the column names are returned and the rows are replaced
			// by an empty DataSet.
			if (!isgetdata) { result.Data = new DataSet(); }
			connection.Close();
			return result;
		}

		/// <summary>
		/// 获取车牌导入数据
		/// </summary>
		public void GetImport()
		{
			// returnList keeps only rows that were actually saved; getList keeps rows that were
			// parsed and passed validation.
			List<ImportParkCarRegistrationExcelColumns> returnList = new List<ImportParkCarRegistrationExcelColumns>();//返回成功导入的记录
			ParkCarRegistrationResult result = new ParkCarRegistrationResult();
			List<ImportParkCarRegistrationExcelColumns> getList = new List<ImportParkCarRegistrationExcelColumns>();

			#region 解析数据源
			try
			{
				string filepath = Request["filepath"].ToString();
				if (string.IsNullOrWhiteSpace(filepath))
				{
					result.Msg = BasePage.T("上传文件不能为空");
					WJSON(result);
					return;
				}

				//read the excel file into the sheet
				IWorkbook book = null;
				FileStream stream = new FileStream(this.Server.MapPath(filepath), FileMode.Open, FileAccess.Read);
				// ".xlsx" is tested first because ".xls" also occurs inside ".xlsx"; for example,
				// "up/cars.xlsx" gives XSSF and "up/cars.xls" gives HSSF. Any other name leaves
				// book null, so GetSheetAt throws and the outer catch stores the message.
				if (filepath.IndexOf(".xlsx") > 0) //2007版本
					book = new XSSFWorkbook(stream);
				else if (filepath.IndexOf(".xls") > 0) //2003版本
					book = new HSSFWorkbook(stream);

				var sheet = book.GetSheetAt(0);
				// LastRowNum is the zero-based index of the last row, hence <=; row 0 is the
				// header.
				for (int j = 0; j <= sheet.LastRowNum; j++)
				{
					IRow row;
					if (j == 0)
					{
						#region 验证xls数据格式 跳出循环
						try
						{
							// The first seven header cells must match the expected titles after
							// translation by T, in this order. A missing cell throws and gets the
							// same message, and a failed header stops the scan with getList empty.
							if (!(BasePage.T(sheet.GetRow(0).GetCell(0).ToString()).Equals(BasePage.T("车牌"))
								&& BasePage.T(sheet.GetRow(0).GetCell(1).ToString()).Equals(BasePage.T("车牌颜色"))
								&& BasePage.T(sheet.GetRow(0).GetCell(2).ToString()).Equals(BasePage.T("车主姓名"))
								&& BasePage.T(sheet.GetRow(0).GetCell(3).ToString()).Equals(BasePage.T("车主手机号"))
								&& BasePage.T(sheet.GetRow(0).GetCell(4).ToString()).Equals(BasePage.T("身份证"))
								&& BasePage.T(sheet.GetRow(0).GetCell(5).ToString()).Equals(BasePage.T("车位编号/房号"))
								&& BasePage.T(sheet.GetRow(0).GetCell(6).ToString()).Equals(BasePage.T("备注"))))
							{
								result.Msg = BasePage.T("导入文件不合要求,请检查导入文件");
								break; //判断是否是我需要的excel数据模板,直接跳出循环
							}
						}
						catch
						{
							result.Msg = BasePage.T("导入文件不合要求,请检查导入文件");
							break; //判断是否是我需要的excel数据模板,直接跳出循环
						}
						#endregion 验证xls数据格式 跳出循环
					}
					else
					{
						row = sheet.GetRow(j); //第二行开始循环取excel值
						if (row != null)
						{
							// IsRowEmpty looks only at the first defined cell, so blank-looking
							// rows are skipped without any message.
							if (IsRowEmpty(row)) { continue; } //判断excel是否是空行 是空行则不去获取该行值

							ImportParkCarRegistrationExcelColumns ipcrec = new ImportParkCarRegistrationExcelColumns();

							if (row.GetCell(0) != null) { ipcrec.Plate = row.GetCell(0).ToString().Trim(); }
							if (row.GetCell(1) != null) { ipcrec.Color = row.GetCell(1).ToString().Trim(); }
							if (row.GetCell(2) != null) { ipcrec.Name = row.GetCell(2).ToString().Trim(); }
							if (row.GetCell(3) != null) { ipcrec.Mobile = row.GetCell(3).ToString().Trim(); }
							if (row.GetCell(4) != null) { ipcrec.IdNum = row.GetCell(4).ToString().Trim(); }
							if (row.GetCell(5) != null) { ipcrec.RoomNo = row.GetCell(5).ToString().Trim(); }
							if (row.GetCell(6) != null) { ipcrec.Comment = row.GetCell(6).ToString().Trim(); }

							// The first row missing a required field stops the scan, but rows
							// accepted before it are still saved. For example, if rows 1–3 are
							// valid and row 4 lacks a name, rows 1–3 are stored, Msg names the
							// missing field, and row 5 onward is never read.
							if (string.IsNullOrWhiteSpace(ipcrec.Plate))
							{
								result.Msg = BasePage.T("车牌为必填项,请检查导入文件");//必填项
								break;
							}
							if (string.IsNullOrWhiteSpace(ipcrec.Name))
							{
								result.Msg = BasePage.T("车主姓名为必填项,请检查导入文件");//必填项
								break;
							}
							if (string.IsNullOrWhiteSpace(ipcrec.Color))
							{
								result.Msg = BasePage.T("车主颜色为必填项,请检查导入文件");//必填项
								break;
							}
							if (string.IsNullOrWhiteSpace(ipcrec.IdNum))
							{
								result.Msg = BasePage.T("身份证为必填项,请检查导入文件");//必填项
								break;
							}
							if (string.IsNullOrWhiteSpace(ipcrec.RoomNo))
							{
								result.Msg = BasePage.T("车位编号/房号为必填项,请检查导入文件");//必填项
								break;
							}

							getList.Add(ipcrec);
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Msg = ex.Message;
			}

			#endregion 解析数据源

			//保存数据
			if (getList != null && getList.Count > 0)
			{
				foreach (var item in getList)
				{
					//存在就更新
					if (BLL.Park_CarRegistration.Instance().Exists(item.Plate))
					{
						int autoid = 0;
						autoid = BLL.Park_CarRegistration.Instance().GetAutoId(item.Plate);
						// When no AutoId is found, Msg is set but Update still runs with AutoId 0.
						if (autoid == 0)
						{
							result.Msg = "未获取到已存在车牌记录的AutoId";
						}
						Park_CarRegistration car = new Park_CarRegistration();
						car.Plate = item.Plate;
						car.Color = item.Color;
						car.Name = item.Name;
						car.Mobile = item.Mobile;
						car.IdNum = item.IdNum;
						car.RoomNo = item.RoomNo;
						car.Comment = item.Comment;
						car.AutoId = autoid;

						if (BLL.Park_CarRegistration.Instance().Update(car))
						{
							returnList.Add(item);
						}
					}
					else
					{
						try
						{
							Park_CarRegistration car = new Park_CarRegistration();
							car.Plate = item.Plate;
							car.Color = item.Color;
							car.Name = item.Name;
							car.Mobile = item.Mobile;
							car.IdNum = item.IdNum;
							car.RoomNo = item.RoomNo;
							car.Comment = item.Comment;

							int c = BLL.Park_CarRegistration.Instance().Add(car);
							if (c > 0)
							{
								returnList.Add(item);
							}
						}
						catch (Exception ex)
						{
							result.Msg = ex.Message;
						}
					}
				}
			}

			// Success needs at least one saved row, and Msg may still carry the last error even
			// then; the default message is used only when nothing else set Msg.
			result.IsSuccess = false;
			if (returnList != null && returnList.Count > 0)
			{
				result.IsSuccess = true;
				result.Data = JSON.Encode(returnList);
			}
			else
			{
				if (string.IsNullOrWhiteSpace(result.Msg))
				{
					result.Msg = BasePage.T("没有符合条件的记录");
				}
			}

			WJSON(result);
		}

		/// <summary>
		/// 获取上传的照片
		/// </summary>
		public void GetPhoto()
		{
			// Only the listed image extensions are served, compared after lowercasing; anything
			// else returns with an empty response.
			var path = this.Server.MapPath(Request["data"]);
			string ext = Path.GetExtension(path).ToLowerInvariant();
			if (ext != ".jpg" && ext != ".jpeg" && ext != ".png" && ext != ".gif" && ext != ".bmp")
			{
				return;
			}
			FileStream fs = File.OpenRead(path);
			byte[] buffer = new byte[fs.Length];
			fs.Read(buffer, 0, buffer.Length);
			fs.Close();

			if (buffer.Length != 0)
			{
				// Headers and buffered output are cleared so the body is only the image bytes; no
				// content type is set here, and an empty file writes nothing.
				Response.ClearHeaders();
				Response.Clear();
				Response.ClearContent();
				Response.BinaryWrite(buffer);
			}
		}

		/// <summary>
		/// 判断excel是否是空行
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private bool IsRowEmpty(IRow row)
		{
			// The loop always ends on its first pass: it returns false if the first defined cell
			// exists and is not blank, and true otherwise. For example, a row whose first cell is
			// blank but whose third cell has text counts as empty; an empty loop range also
			// returns true.
			for (int j = row.FirstCellNum; j < row.LastCellNum; j++)
			{
				ICell cell = row.GetCell(j);
				if ((cell != null) && (cell.CellType != CellType.Blank))
				{
					return false;
				}
				else
				{
					break;
				}
			}
			return true;
		}

	}
}
