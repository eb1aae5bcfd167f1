/*
 * Serves parking-area data as JSON page methods. Most read methods start from the area tree built
 * by Area.GetTree, whose nodes carry the Area item, a depth Level and Children. Gets flattens that
 * tree into rows with indented numbers and site and payment-type names joined in. GetsExcept
 * builds an indented picker list without the chosen area, and GetTree and CloneTree reshape the
 * tree into nested nodes. Save fills a new or loaded Area through ArgsToModel and checks reserved
 * against total berths before it persists. Delete loads an area by ID and deletes it.
 */
using PELVOTO.BLL;
using PELVOTO.WebUI.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using PELVOTO.Entity;
using PELVOTO.WebUI.Business;
using PELVOTO.Business.Models;
using PELVOTO.Business;
using TordeNia.Web.Handlers;
using TordeNia.Web.Providers;
using TordeNia.Common.Tree;

namespace PELVOTO.WebUI.Business.ParkArea
{
    [AuthorizeAttribute("11020200")]
    public class Service : JsonPage
    {
        /// <summary>
        /// 获取车场区域列表
        /// </summary>
        public object Gets()
        {
            var treeArea = Area.GetTree();

            // An empty tree gives null rather than an empty list.
            if (treeArea != null && treeArea.Count() > 0)
            {
                var sites = BLL.Pub_Site.Instance().GetList().ProcessNull();
                // Payment-type names come only from the "AreaPayTerm" type list entries with
                // LangID 1, so names in other languages never enter the join.
                var paytypes = BLL.Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1 && i.SysType == "AreaPayTerm").ToList().ProcessNull();

                // Both joins are left outer joins through into and DefaultIfEmpty, so an area with
                // no matching site or payment type still gives a row with an empty name. A null
                // SiteID or PaymentType is joined as key 0. Nodes with an empty AreaNo are
                // skipped.
                var data = from i in treeArea
                           where !string.IsNullOrEmpty(i.Item.AreaNo)
                           join site in sites on (i.Item.SiteID ?? 0) equals site.SiteID into g1
                           join payType in paytypes on (i.Item.PaymentType ?? 0) equals payType.ItemID into g2
                           from site in g1.DefaultIfEmpty()
                           from payType in g2.DefaultIfEmpty()
                           select new
                           {
                               i.Item.AreaID,
                               i.Item.AreaNo,
                               AreaNo_Level = "".PadLeft((i.Level - 1) * 4, ' ') + i.Item.AreaNo,
                               i.Item.SiteID,
                               SiteName = site == null ? string.Empty : site.SiteName,
                               i.Item.PAreaNo,
                               i.Item.Total,
                               i.Item.Reserve,
                               i.Item.AreaTime,
                               i.Item.PaymentType,
                               PaymentTypeName = payType == null ? string.Empty : payType.ItemName,
                               i.Item.IsBasement,
                               i.Item.ChargeSeparate,
                               i.Item.FreeArea,
                               i.Item.Remark,
                               i.Item.UseParklotSys,
                               i.Item.NoStatistics,
                               i.Item.CanBookBerth,
                               i.Item.CanBookBerthCount,
                               i.Item.SetMonthlyCardBerth,
                               i.Item.MonthlyCardBerthCount,
                           };

                // ToList runs the query now, while the loaded sites and pay types are still in
                // scope.
                return data.ToList();
            }
            else
                return null;
        }

        /// <summary>
        /// 获得非旧要修改区域的列表
        /// </summary>
        /// <param name="areaID">不包含的ID</param>
        public object GetsExcept(int areaID)
        {
            var treeArea = Area.GetTree();

            if (treeArea != null && treeArea.Count() > 0)
            {
                var res = from i in treeArea
                          where !string.IsNullOrEmpty(i.Item.AreaNo)
                          select i;

                // Drops the area being edited, through the tree's own Except, so that it is not
                // offered in the list.
                var tree = res.Except(i => i.AreaID == areaID);

                if (tree != null)
                {
                    var data = from i in tree
                               select new
                               {
                                   AreaNo = i.Item.AreaNo,
                                   AreaID = i.Item.AreaID,
                                   AreaNo_Level = "".PadLeft((i.Level - 1) * 2, '\u3000') + i.Item.AreaNo
                               };
                    return data;
                }
            }

            return null;
        }


        /// <summary>
        /// 获得树型结构
        /// </summary>
        public object GetTree()
        {
            var tree = Area.GetTree();
            // Only the children of the first top node are returned, so that node itself is not
            // part of the result.
            return tree.FirstOrDefault().Children.Select(i => CloneTree(i));
        }

        public object GetMaxAvailibleCount()
        {
            int count = 0;
            TreeEnumerable<Area, string> areaList = Area.GetTree();
            // Only areas whose CanBookBerth is exactly true are counted, so null and false are
            // both skipped.
            List<Node<Area>> nodes = areaList.Where(node => node.Item.CanBookBerth == true).ToList();
            foreach (Node<Area> node in nodes)
            {
                // For example, areas with 10 and 5 bookable berths plus one area not open to
                // booking give a Count of 15.
                count = count + node.Item.CanBookBerthCount;
            }
            return new { Count = count };
        }

        /// <summary>
        /// Builds the nested node shape one level at a time by calling itself on each child. A node
        /// with no children gets null Children rather than an empty sequence.
        /// </summary>
        private object CloneTree(Node<Area> node)
        {
            return new
            {
                IsLeaf = node.HasChildren,
                Text = node.Item.AreaNo,
                ID = node.Item.ID,
                ParentId = node.Item.PID,
                Leaf = !node.HasChildren,
                Children = node.HasChildren ? node.Children.Select(i => CloneTree(i)) : null
            };
        }

        /// <summary>
        /// 获得子区域
        /// </summary>
        /// <param name="areaID">如果为0，即全部</param>
        public object Get(int areaID)
        {
            // An ID of zero or below gives a blank Area, which can serve as the starting point for
            // a new record.
            if (areaID > 0)
            {
                return Area.Get(areaID);
            }
            else
                return new Area();
        }

        /// <summary>
        /// 获得车场列表
        /// </summary>
        public object GetSites()
        {
            return PELVOTO.BLL.Pub_Site.Instance().GetList();
        }

        /// <summary>
        /// 获得收费方式
        /// </summary>
        public object GetAreaPayTerms()
        {
            SysTypeProvider provider = new SysTypeProvider();
            return provider.GetSysTypes("AreaPayTerm");
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save(Area args)
        {
            bool b = false;
            Area model = null;

            // AreaID 0 marks a new area. Any other ID loads the stored area so that only the
            // copied fields change.
            if (args.AreaID == 0)
            {
                model = new Area();
                this.ArgsToModel(args, model);
                // Validation runs after the fields are copied and before Save, so a bad record
                // throws and nothing is written.
                ValidModel(model);
                // The creating operator's ID goes in COperID, narrowed to short.
                model.COperID = (short)this.pageMember.OperID;
                b = model.Save();
            }
            else
            {
                model = Area.Get(args.AreaID);
                // If no stored area has that ID, nothing is saved and the method returns false.
                if (model != null)
                {
                    this.ArgsToModel(args, model);
                    ValidModel(model);
                    // Updates record the operator in LMOperID instead, which leaves the creator in
                    // COperID untouched.
                    model.LMOperID = (short)this.pageMember.OperID;
                    b = model.Save();
                }
            }

            return b;
        }

        private void ValidModel(Area model)
        {
            // For example, Total 50 with Reserve 60 throws, while Reserve 50 passes because the
            // check is strictly greater than.
            if (model.Reserve > model.Total)
                throw new Exception("保留车位数不能大于总车位");
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(int areaID)
        {
            Area model = Area.Get(areaID);
            // Returns whatever the model's Delete reports, or false when no area has that ID.
            if (model != null) return model.Delete();

            return false;
        }

        protected override Type ModelType
        {
            get
            {
                return typeof(Area);
            }
        }

        /// <summary>
        /// args is read through dynamic binding, so a member missing on the runtime object fails
        /// only when that line runs. A value that cannot convert to the Area property type also
        /// fails at that point.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Area model)
        {
            model.AreaNo = args.AreaNo;
            model.SiteID = args.SiteID;
            model.PAreaNo = args.PAreaNo;
            model.Total = args.Total;
            model.Reserve = args.Reserve;
            model.AreaTime = args.AreaTime;
            model.PaymentType = args.PaymentType;
            model.IsBasement = args.IsBasement;
            model.ChargeSeparate = args.ChargeSeparate;
            model.FreeArea = args.FreeArea;
            model.Remark = args.Remark;
            model.UseParklotSys = args.UseParklotSys;
            model.NoStatistics = args.NoStatistics;

            model.CanBookBerth = args.CanBookBerth;
            model.CanBookBerthCount = args.CanBookBerthCount;
            model.SetMonthlyCardBerth = args.SetMonthlyCardBerth;
            model.MonthlyCardBerthCount = args.MonthlyCardBerthCount;
        }

        /// <summary>
        /// Copies the stored values back onto a dynamic object, which includes FreeAllCharge in
        /// addition to the fields that ArgsToModel reads.
        /// </summary>
        protected virtual void ModelToArgs(Area model, dynamic args)
        {
            args.AreaNo = model.AreaNo;
            args.SiteID = model.SiteID;
            args.PAreaNo = model.PAreaNo;
            args.Total = model.Total;
            args.Reserve = model.Reserve;
            args.AreaTime = model.AreaTime;
            args.PaymentType = model.PaymentType;
            args.FreeAllCharge = model.FreeAllCharge;
            args.IsBasement = model.IsBasement;
            args.ChargeSeparate = model.ChargeSeparate;
            args.FreeArea = model.FreeArea;
            args.Remark = model.Remark;
            args.UseParklotSys = model.UseParklotSys;
            args.NoStatistics = model.NoStatistics;

            args.CanBookBerth = model.CanBookBerth;
            args.CanBookBerthCount = model.CanBookBerthCount;
            args.SetMonthlyCardBerth = model.SetMonthlyCardBerth;
            args.MonthlyCardBerthCount = model.MonthlyCardBerthCount;
        }
    }
}
