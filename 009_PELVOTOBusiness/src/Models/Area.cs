/*
 * Area is a parking-area view model over the Park_AreaParams entity, loaded and saved through the
 * BLL singleton. EntityToModel and ModelToEntity copy the fields between the two shapes. Areas
 * form a hierarchy through AreaNo and PAreaNo, which GetTree builds into a tree. Delete uses that
 * tree to refuse areas that still have children. Save inserts when AreaID is 0, taking the first
 * free ID from 1 to 24 from GenID, and updates the stored record otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Common.Tree;

namespace PELVOTO.Business.Models
{
    
    public class Area : OperModelBase, IHierarchy<string>
    {
		[Display(Name="区域编号")]
        public string AreaNo { get; set; }
		[Display(Name="场所")]
        public short? SiteID { get; set; }
		[Display(Name="所属区域")]
        public string PAreaNo { get; set; }
        public short? AreaType { get; set; }
		[Display(Name="总车位")]
        public int Total { get; set; }
		[Display(Name="保留车位")]
        public int Reserve { get; set; }
		[Display(Name="必停时间")]
        public short? AreaTime { get; set; }
		[Display(Name="收费类型")]
        public short? PaymentType { get; set; }
		[Display(Name="全免区")]
        public bool? FreeAllCharge { get; set; }
		[Display(Name="是否地库")]
        public bool? IsBasement { get; set; }
		[Display(Name="单独计费")]
        public bool? ChargeSeparate { get; set; }
		[Display(Name="免费区域")]
        public bool? FreeArea { get; set; }
        public int Used { get; set; }
        public int Available { get; set; }
        public short? TariffID { get; set; }
        public int FreeMinutes { get; set; }
		[Display(Name="取车位引导的车位信息")]
        public bool? UseParklotSys { get; set; }
		[Display(Name="不统计车位数")]
        public bool? NoStatistics { get; set; }
        public short AreaID { get; set; }
        public int? ReviseNumber { get; set; }
        public string CustomerCode { get; set; }
        public string Park_InData { get; set; }
        public string Park_InOutData { get; set; }
		[Display(Name="备注")]
        public string Remark { get; set; }
		[Display(Name="属于可预约分区")]
        public bool? CanBookBerth { get; set; }
		[Display(Name="可预约车位数")]
        public int CanBookBerthCount { get; set; }
        [Display(Name="是否指定月卡车位数")]
        public bool? SetMonthlyCardBerth { get; set; }
        [Display(Name="月卡指定车位数")]
        public int MonthlyCardBerthCount { get; set; }
		
        /// <summary>
        /// ID and PID feed IHierarchy, so tree links follow AreaNo and PAreaNo rather than the
        /// numeric AreaID.
        /// </summary>
        public string ID
        {
            get 
            {
                return this.AreaNo;
            }
        }

        public string PID
        {
            get 
            {
                return this.PAreaNo;
            }
        }

        public static IEnumerable<Area> Gets()
        {
            IList<PELVOTO.Entity.Park_AreaParams> entitys = PELVOTO.BLL.Park_AreaParams.Instance().GetList();
            if(entitys != null)
            {
                // The Select is lazy: each enumeration of the result maps the fetched list again
                // and yields new Area objects.
                return entitys.Select(i =>
                    {
                        Area r = new Area();
                        EntityToModel(i, r);
                        return r;
                    });
            }
            return Enumerable.Empty<Area>();
        }

        public static TreeEnumerable<Area, string> GetTree()
        {
            IEnumerable<Area> models = Gets();
            if(models == null || models.Count() == 0)return null;
            // A synthetic root has an empty AreaNo. EntityToModel maps a null parent number to an
            // empty string, so top-level areas carry the root's ID as their PID.
            var rootNode = new Area() { AreaNo = string.Empty, PAreaNo = null, AreaID = 0};
            TreeFactory factory = new TreeFactory();
            var result = factory.Create<Area, string>(Enumerable.Repeat(rootNode, 1).Concat(models));
            return result;
        }

        /// <summary>
        /// 生成id
        /// </summary>
        /// <returns></returns>
        private int GenID()
        {
            // Collects the stored AreaIDs in ascending order so that index id-1 can be compared
            // with id.
            var ids = PELVOTO.BLL.Park_AreaParams.Instance().GetList().ProcessNull().Select(i => i.AreaID).OrderBy(i => i).ToArray();
            int id = 1;
            // Returns the smallest positive ID missing from the sorted list. For stored IDs 1, 2,
            // 4: id 1 and 2 match, 3 differs from 4, so 3 is returned. For IDs 1 through 3 the
            // loop passes the array end at id 4 and returns 4. If 1 to 24 are all taken, the loop
            // ends at 25, which Save rejects.
            for(; id < 25; id++)
            {
                if(id > ids.Length)
                    break;

                if(id == ids[id-1]) continue;

                break;
            }
            return id;
        }

        public static Area Get(int areaID)
        {
            Area r = null;
            // Returns null when no record exists for the ID.
            PELVOTO.Entity.Park_AreaParams param = PELVOTO.BLL.Park_AreaParams.Instance().GetModel(areaID);
            if(param != null)
            {
                r = new Area();
                EntityToModel(param, r);
            }
            return r;
        }

        public bool Save()
        {
            bool result = false;
            PELVOTO.Entity.Park_AreaParams entity = null;
            // An AreaID of 0 marks a new area. Its ID and creation time are assigned before
            // mapping, so the entity is stored with them.
            if(this.AreaID == 0)
            {
                int id = this.GenID();
                if(id > 24)
                    throw new Exception("最多添加24个区域");

                this.AreaID = (short)id;
                this.CDateTime = DateTime.Now;
                entity = new PELVOTO.Entity.Park_AreaParams();
                ModelToEntity(this, entity);
                result = PELVOTO.BLL.Park_AreaParams.Instance().Add(entity) > 0;
            }
            else
            {
                // Updates reload the stored entity and overwrite it with this model's fields. If
                // the record is gone, nothing is written and the method returns false.
                entity = PELVOTO.BLL.Park_AreaParams.Instance().GetModel(this.AreaID);
                if(entity != null)
                {
                    this.LMDateTime = DateTime.Now;
                    ModelToEntity(this, entity);
                    result = PELVOTO.BLL.Park_AreaParams.Instance().Update(entity);
                }
            }
            return result;
        }

        public bool Delete()
        {
            bool result = false;
            // The tree is rebuilt from storage, so the child check sees the current hierarchy.
            // With no stored areas, nothing is deleted and false is returned.
            var tree = Area.GetTree();
            if(tree != null && tree.Count() > 0)
            {
                var cur = tree.FirstOrDefault(i => i.Item.AreaID == this.AreaID);
                if(cur != null)
                {
                    if(cur.HasChildren)
                        throw new Exception("有子节点,请先删除子节点");

                    result = PELVOTO.BLL.Park_AreaParams.Instance().Delete(this.AreaID);
                }
                else
                {
                    throw new Exception("不存在此记录");
                }
            }
            
            return result;
        }

        static void EntityToModel(PELVOTO.Entity.Park_AreaParams entity, Area model)
        {
            if(entity == null || model == null)
                throw new ArgumentNullException();

            model.AreaNo = entity.AreaNo;
            // Numeric entity fields are narrowed to short here.
            model.SiteID = (short)entity.SiteID;
            // A null parent number becomes an empty string, which attaches the area to GetTree's
            // synthetic root.
            model.PAreaNo = entity.PAreaNO??string.Empty;
            model.AreaType = (short)entity.AreaType;
            model.Total = entity.Total;
            model.Reserve = entity.Reserve;
            model.AreaTime = (short)entity.AreaTime;
            model.PaymentType = (short)entity.PaymentType;
            model.FreeAllCharge = entity.FreeAllCharge;
            model.IsBasement = entity.IsBasement;
            model.ChargeSeparate = entity.ChargeSeparate;
            model.FreeArea = entity.FreeArea;
            model.Used = entity.Used;
            model.Available = entity.Available;
            model.TariffID = (short)entity.TariffID;
            model.AreaID = (short)entity.AreaID;
            model.ReviseNumber = entity.ReviseNumber;
            model.COperID = (short?)entity.COperID;
            model.CDateTime = entity.CDateTime;
            model.LMOperID = entity.LMOperID == null ? null : (short?)entity.LMOperID.GetValueOrDefault();
            model.LMDateTime = entity.LMDateTime;
            model.FreeMinutes = entity.FreeMinutes;
            model.Remark = entity.Remark;
            model.UseParklotSys = entity.UseParklotSys;
            model.NoStatistics = entity.NoStatistics;
            model.CanBookBerth = entity.CanBookBerth;
            model.CanBookBerthCount = entity.CanBookBerthCount;
            model.SetMonthlyCardBerth = entity.SetMonthlyCardBerth;
            model.MonthlyCardBerthCount = entity.MonthlyCardBerthCount;
        }

        static void ModelToEntity(Area model, PELVOTO.Entity.Park_AreaParams entity)
        {
            if(model == null || entity == null)
                throw new ArgumentNullException();

            entity.AreaNo = model.AreaNo;
            entity.SiteID = model.SiteID ?? 0;
            entity.PAreaNO = model.PAreaNo;
            entity.AreaType = model.AreaType ?? 0;
            entity.Total = model.Total;
            entity.Reserve = model.Reserve;
            entity.AreaTime = model.AreaTime ?? 0;
            entity.PaymentType = model.PaymentType ?? 0;
            entity.FreeAllCharge = model.FreeAllCharge ?? false;  
            entity.IsBasement = model.IsBasement ?? false;
            entity.ChargeSeparate = model.ChargeSeparate ?? false;
            entity.FreeArea = model.FreeArea ?? false;
            entity.Used = model.Used;
            entity.Available = model.Available;
            entity.TariffID = model.TariffID ?? 0;
            entity.AreaID = model.AreaID;
            entity.ReviseNumber = model.ReviseNumber ?? 0;
            entity.FreeMinutes = model.FreeMinutes;
            // Requires COperID and CDateTime to have values; Save sets CDateTime for new areas,
            // but the operator ID must already be set.
            entity.COperID = model.COperID.Value;
            entity.CDateTime = model.CDateTime.Value;
            entity.LMOperID = model.LMOperID == null ? null : (int?)model.LMOperID.GetValueOrDefault();
            entity.LMDateTime = model.LMDateTime;
            entity.Remark = model.Remark;
            entity.UseParklotSys = model.UseParklotSys ?? false;
            entity.NoStatistics = model.NoStatistics ?? false;
            entity.CanBookBerth = model.CanBookBerth;
            entity.CanBookBerthCount = model.CanBookBerthCount;
            entity.SetMonthlyCardBerth = model.SetMonthlyCardBerth;
            entity.MonthlyCardBerthCount = model.MonthlyCardBerthCount;
        }
    }
}
