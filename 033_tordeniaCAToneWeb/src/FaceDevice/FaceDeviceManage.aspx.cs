/*
 * Shows a paged, filterable list of face devices, exports the matching rows to an Excel workbook,
 * and pulls a fresh device list for one area from a web service. Filters are read from the page's
 * controls by GetCondition, which LoadList, btnExport_Click and btnSync_Click all call. LoadList
 * requests one page at a time and sets up the grid's page navigator, and the navigator's postbacks
 * come back through Page_Load with the page number. On the first request the area, in/out and
 * module lists are filled before the first LoadList, because GetCondition reads their selected
 * values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.CATone;
using tordenia.os.Util;
using tordenia.Util;
using Logger = tordenia.Util.Logger;
using ObjectFactory = tordenia.Util.ObjectFactory;
using ResResult = tordenia.CATone.WSModel.ResResult;
using Config = tordenia.Util.Config;
using DBQueryFormat = tordenia.CATone.WSModel.DBQueryFormat;
using ModuleType = MELTERIA.Entity.ModuleType;
using static MELTERIA.Unity.Common.EnumHelper;

namespace tordenia.CATone.Web.FaceDevice
{
    public partial class FaceDeviceManage : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // On the first request the filter controls are filled before LoadList. Later
                // postbacks keep their items through view state, so they are not added again.
                LoadAreaList();
                LoadIOFlagList();
                LoadModuleTypeList();
                LoadList();
            }
            else if (Request.Form.Count > 0)
            {
                // These are the standard ASP.NET postback fields: the ID of the control that
                // raised the postback and its argument string.
                var eventTarget = Request.Form["__EVENTTARGET"];
                var eventArgument = Request.Form["__EVENTARGUMENT"];

                // Only the grid's page navigator is handled here, and its argument is the target
                // page number. For example, "3" reloads page 3, and a non-numeric argument throws
                // from int.Parse.
                if (this.gvDataList.PageNavigator.ID.Equals(eventTarget)) //下一页
                {
                    this.LoadList(int.Parse(eventArgument));
                }
            }
        }

        /// <summary>
        /// 加载场区列表
        /// </summary>
        protected void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> listAreaList = null;
                // Super admins get every cached area, and other users get only the areas cached
                // for their user ID.
                if (this.UserInfo.UserType == UserType.SuperAdmin)
                {
                    listAreaList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    listAreaList = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                }
                this.ddlAreaList.DataSource = listAreaList;
                this.ddlAreaList.DataTextField = "AreaNo";
                this.ddlAreaList.DataValueField = "AreaID";
                this.ddlAreaList.DataBind();
                // The empty-valued placeholder is added unless exactly one area is returned. A
                // user with a single area therefore has it preselected, while everyone else starts
                // on "no area", which GetCondition turns into AreaID -1.
                if (listAreaList == null || listAreaList.Count != 1)
                {
                    this.ddlAreaList.Items.Insert(0, new ListItem("请选择场区", ""));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法加载场区列表", e);
                tordenia.Util.ClientScript.ShowMessage("无法加载场区列表");
            }
        }

        /// <summary>
        /// 加载进出标志列表
        /// </summary>
        protected void LoadIOFlagList()
        {
            try
            {
                // The value "0" stands for "all". The values 1 and 2 match the codes that
                // GetIOFlagName turns back into 进 and 出.
                this.cblIOFlag.Items.Add(new ListItem("全部", "0"));
                this.cblIOFlag.Items.Add(new ListItem("进", "1"));
                this.cblIOFlag.Items.Add(new ListItem("出", "2"));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法加载进出标志列表", e);
                tordenia.Util.ClientScript.ShowMessage("无法加载进出标志列表");
            }
        }


        /// <summary>
        /// 加载模块类型列表
        /// </summary>
        protected void LoadModuleTypeList()
        {
            try
            {
                // "0" means "all", and each module entry stores the text of its enum's GetValue()
                // as the value that GetCondition parses back to an int.
                this.cblModuleType.Items.Add(new ListItem("全部", "0"));
                this.cblModuleType.Items.Add(new ListItem("门禁", ModuleType.AM.GetValue().ToString()));
                this.cblModuleType.Items.Add(new ListItem("梯控", ModuleType.Elev.GetValue().ToString()));
                this.cblModuleType.Items.Add(new ListItem("通道闸", ModuleType.Gate.GetValue().ToString()));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法加载模块列表", e);
                tordenia.Util.ClientScript.ShowMessage("无法加载模块列表");
            }
        }

        protected void LoadList(int newPageNo = 1)
        {
            gvDataList.IsClearSelectedItems = true;
            try
            {
                var caToneFaceDeviceInfoWebService = ObjectFactory.GetWebService<CAToneFaceDeviceInfoWebService>();

                ResResult resResult = null;
                
                    var cond = this.GetCondition();
                    // The offset is zero-based: with page n and Config.MaxRowCountInPage rows per
                    // page, it skips (n-1) pages. For example, page 3 at 20 rows per page skips 40
                    // rows and reads 20.
                    var dbQueryFormat = new DBQueryFormat((newPageNo - 1) * Config.MaxRowCountInPage, Config.MaxRowCountInPage);
                    resResult = caToneFaceDeviceInfoWebService.GetFaceDeviceList(cond, dbQueryFormat);

                // ErrCode 0 means success. Any other code leaves the grid as it was, then logs and
                // shows the service's message.
                if (resResult.ErrCode == 0)
                {
                    //绑定页码组件参数
                    this.gvDataList.PageNavigator.TotalRowCount = resResult.Total;
                    this.gvDataList.PageNavigator.PageNo = newPageNo;
                    this.gvDataList.PageNavigator.Url = AppUtil.ResolveUrl("~/FaceDevice/FaceDeviceManage.aspx");

                    //绑定列表
                    this.gvDataList.DataSource = resResult.List;
                    this.gvDataList.DataBind();

                    // Export is offered only when the whole filtered result, not just this page,
                    // has at least one row.
                    this.btnExport.Visible = resResult.Total > 0;

                    
                }
                else
                {
                    Logger.GetRoot().Error(resResult.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(resResult.ErrMsg);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载人脸设备列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载人脸设备列表");
                return;
            }
        }

        protected void DataList_RowCommand(object sender, GridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always starts again from page 1.
            LoadList();
        }

        /// <summary>
        /// 导出Excel表格
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            //获取查询条件
            var cond = this.GetCondition();
            try
            {
                var caToneFaceDeviceInfoWebService = ObjectFactory.GetWebService<CAToneFaceDeviceInfoWebService>();

                // Unlike LoadList, no paging format is passed here, so no page offset or row count
                // is applied to the export query.
                var resResult = caToneFaceDeviceInfoWebService.GetFaceDeviceList(cond,null);
                // A null or empty list stops before any workbook is created, so no empty file is
                // sent.
                if (resResult.List == null || resResult.List.Length == 0)
                {
                    tordenia.Util.ClientScript.ShowMessage("没有可导出数据");
                    return;
                }

                //最大行数：65500 避免超过65536最大行数的限制
                var maxRowCountPerSheet = 65500;
                //总Sheet数
                var totalSheets = 0;
                //开始行数
                var startRowIndex = 2;

                //创建Excel
                var workbook = new HSSFWorkbook();
                ISheet sheet = null;
                //准备表头标题
                var headers = new string[]
                    {
                       "场区","设备编号","设备名称","IP地址","设备序列号","进出标志","所属模块","统一编码"
                    };
                var cellStyle = NPOIUtil.CreateCellStyle(workbook);
                for (var index = 0; index < resResult.List.Length; index++)
                {
                    // A new sheet starts at the first record and each time the index reaches the
                    // capacity of the sheets made so far. For example, index 0 creates sheet 1,
                    // and index 65500 meets 65500 × 1 and creates sheet 2. Index 131000 creates
                    // sheet 3.
                    if (index == 0 || index >= maxRowCountPerSheet * totalSheets)
                    {
                        totalSheets++;
                        startRowIndex = 2;
                        sheet = NPOIUtil.CreateSheet(workbook, cellStyle, "人脸设备列表", headers);
                    }

                    var row = sheet.CreateRow(startRowIndex);
                    // The `as` cast yields null for any element that is not a FaceDeviceInfoModel,
                    // and reading its fields would then throw into the catch below.
                    var rd = resResult.List[index] as FaceDeviceInfoModel;
                    var columnIndex = 0;
                    // Column order must follow the headers array. Each call uses columnIndex and
                    // then moves it one column to the right.
                    NPOIUtil.CreateCell(row, columnIndex++, rd.AreaName, cellStyle);

                    NPOIUtil.CreateCell(row, columnIndex++, rd.DeviceNo, cellStyle);
                    NPOIUtil.CreateCell(row, columnIndex++, rd.DeviceName, cellStyle);
                    NPOIUtil.CreateCell(row, columnIndex++, rd.Address, cellStyle);
                    NPOIUtil.CreateCell(row, columnIndex++, rd.SerialNo, cellStyle);
                    // The numeric in/out flag and module type are written as their display names,
                    // so codes without a name become empty cells.
                    NPOIUtil.CreateCell(row, columnIndex++, GetIOFlagName(rd.IOFlag), cellStyle);
                    NPOIUtil.CreateCell(row, columnIndex++, GetModuleTypeName(rd.ModuleType), cellStyle);
                    NPOIUtil.CreateCell(row, columnIndex++, rd.UnifiedCode, cellStyle);
                    startRowIndex++;
                }

                // Once all rows are written, every column of each created sheet is sized to its
                // content. The `true` argument lets merged cells count toward the width.
                for (var i = 0; i < totalSheets; i++)
                {
                    var sheetAt = workbook.GetSheetAt(i);
                    for (var colNum = 0; colNum < headers.Length; colNum++)
                    {
                        sheetAt.AutoSizeColumn(colNum, true);
                        sheetAt.AutoSizeColumn(colNum, true);
                    }
                }

                for (var i = 0; i < totalSheets; i++)
                {
                    var sheetAt = workbook.GetSheetAt(i);
                    for (var colNum = 0; colNum < headers.Length; colNum++)
                    {
                        sheetAt.AutoSizeColumn(colNum, true);
                        sheetAt.AutoSizeColumn(colNum, true);
                    }
                }

                // The workbook is built fully in memory before it is handed to
                // NPOIUtil.ExportExcel under the list's title.
                NPOIUtil.ExportExcel("人脸设备列表", workbook);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("导出人脸设备列表失败", ex);
                tordenia.Util.ClientScript.ShowMessage("导出人脸设备列表失败");
                return;
            }
        }

        /// <summary>
        /// 从场区同步人脸设备列表
        /// </summary>
        protected void btnSync_Click(object sender, EventArgs e)
        {
            try
            {
                // The session user is checked before anything else, and the sync is stopped with a
                // login prompt if it is missing.
                var userInfo = UserUtil.GetUserInfoFromSession();
                if (userInfo == null)
                {
                    tordenia.Util.ClientScript.ShowMessage("请先登录");
                    return;
                }

                var caToneFaceDeviceInfoWebService = ObjectFactory.GetWebService<CAToneFaceDeviceInfoWebService>();

                // A specific area must be selected. With the empty placeholder selected, int.Parse
                // throws, and the catch shows the sync failure message.
                var resResult = caToneFaceDeviceInfoWebService.SyncFaceDeviceInfoFromArea(int.Parse(this.ddlAreaList.SelectedValue), userInfo.UserID);
                if (resResult.ErrCode == 0)
                {
                    // The grid shows the list returned by the sync call rather than a fresh
                    // LoadList query, and it is placed on page 1.
                    this.gvDataList.PageNavigator.PageNo = 1;
                    this.gvDataList.PageNavigator.Url = AppUtil.ResolveUrl("~/FaceDevice/FaceDeviceManage.aspx");
                    this.gvDataList.DataSource = resResult.List;
                    this.gvDataList.DataBind();
                    this.btnExport.Visible = resResult.List != null && resResult.List.Length > 0;

                    //重置搜索框
                    this.txtDeviceNo.Text = "";
                    this.txtDeviceName.Text = "";
                    this.txtAddress.Text = "";
                    this.txtSerialNo.Text = "";
                    // Selecting "0" in both radio lists puts them back on their "all" entries, so
                    // the filters match the unfiltered list just shown.
                    this.cblIOFlag.SelectedValue = "0";
                    this.cblModuleType.SelectedValue = "0";
                    this.txtUnifiedCode.Text = "";
                }
                else
                {
                    Logger.GetRoot().Error(resResult.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(resResult.ErrMsg);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("同步人脸设备列表失败", ex);
                tordenia.Util.ClientScript.ShowMessage("同步人脸设备列表失败");
                return;
            }
        }

        /// <summary>
        /// 获取进出标志名称
        /// </summary>
        /// <param name="obj">进出标志</param>
        /// <returns></returns>
        protected string GetIOFlagName(object obj)
        {
            // A null value gives an empty name, and so does any code other than 1 or 2, including
            // the "all" code 0.
            if (obj == null)
            {
                return "";
            }
            else
            {
                var tempName = string.Empty;
                switch (Convert.ToInt32(obj))
                {
                    case 1:
                        tempName = "进";
                        break;
                    case 2:
                        tempName = "出";
                        break;
                }
                return tempName;
            }
        } 

        /// <summary>
        /// 获取模块类型名称
        /// </summary>
        /// <param name="obj">模块类型</param>
        /// <returns></returns>
        protected string GetModuleTypeName(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            else
            {
                var tempName = string.Empty;
                // The value is compared with the enum members cast to int, and codes that match
                // none of the three give an empty string.
                switch (Convert.ToInt32(obj))
                {
                    case (int)ModuleType.AM:
                        tempName = "门禁";
                        break;
                    case (int)ModuleType.Elev:
                        tempName = "梯控";
                        break;
                    case (int)ModuleType.Gate:
                        tempName = "通道闸";
                        break;
                }
                return tempName;
            }
        }

        private FaceDeviceInfoModel GetCondition()
        {
            var queryModel = new FaceDeviceInfoModel();

            // An empty selection (the placeholder) is sent as AreaID -1, and any other value is
            // parsed as the area's ID.
            if (ddlAreaList.SelectedValue != "")
            {
                queryModel.AreaID = int.Parse(ddlAreaList.SelectedValue);
            }
            else
            {
                queryModel.AreaID = -1;
            }
            // Text filters are trimmed and set only when they are not blank, so a field with only
            // spaces adds no condition.
            if (!string.IsNullOrEmpty(this.txtDeviceNo.Text.Trim()))
            {
                queryModel.DeviceNo = this.txtDeviceNo.Text.Trim();
            }
            if (!string.IsNullOrEmpty(this.txtDeviceName.Text.Trim()))
            {
                queryModel.DeviceName = this.txtDeviceName.Text.Trim();
            }
            if (!string.IsNullOrEmpty(this.txtAddress.Text.Trim()))
            {
                queryModel.Address = this.txtAddress.Text.Trim();
            }
            if (!string.IsNullOrEmpty(this.txtSerialNo.Text.Trim()))
            {
                queryModel.SerialNo = this.txtSerialNo.Text.Trim();
            }
            // Any non-empty selection is parsed and set, including "0" for "all", so IOFlag is
            // sent as 0 when nothing specific is chosen. The same holds for the module type below.
            if (!string.IsNullOrEmpty(this.cblIOFlag.SelectedValue) || this.cblIOFlag.SelectedValue == "0")
            {
                queryModel.IOFlag = int.Parse(this.cblIOFlag.SelectedValue);
            }
            if (!string.IsNullOrEmpty(this.cblModuleType.SelectedValue) || this.cblModuleType.SelectedValue == "0")
            {
                queryModel.ModuleType =int.Parse(this.cblModuleType.SelectedValue);
            }
            if (!string.IsNullOrEmpty(this.txtUnifiedCode.Text.Trim()))
            {
                queryModel.UnifiedCode = this.txtUnifiedCode.Text.Trim();
            }
            // The model carries only the filters; paging is passed to the service separately by
            // each caller.
            return queryModel;
        }
    }
}
