/*
 * Exposes parking-system settings as typed properties over the string-valued SysParams store,
 * reading and writing it on every access. Audit modes are parsed as integers, and the flags are
 * stored as "1" or "0". The controller list is kept as rows through the Pub_AudioController
 * business layer and presented as comma-joined text.
 */
using System;
using System.Linq;
using PELVOTO.Parameters;


namespace PELVOTO.Business.Models
{
    public partial class ParkingSysParam : ParamsBase
    {
        /// <summary>
        /// 未在规定时间进入场是否要求审批
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "未在规定时间入场时")]
        public int InAuditProcess { get { return int.Parse(SysParams.InAuditProcess); } set { SysParams.InAuditProcess = value.ToString(); } }

        /// <summary>
        /// Like InAuditProcess, the getter throws if the stored text is not an integer.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "未在规定时间出场时")]
        public int OutAuditProcess { get { return int.Parse(SysParams.OutAuditProcess); } set { SysParams.OutAuditProcess = value.ToString(); } }

        [System.ComponentModel.DataAnnotations.Display(Name = "需要检查审批的控制机")]
        public string AuditControllerNos
        {
            get
            {
                // Reads every stored row on each get; rows "1" and "3" give "1,3".
                var controllerNos = PELVOTO.BLL.Pub_AudioController.Instance().GetList().ProcessNull().Select(i => i.ControllerNo);
                if (controllerNos == null || controllerNos.Count() == 0)
                    return string.Empty;
                return string.Join(",", controllerNos.ToArray());
            }
            set
            {
                var controllerNos = value.Split(',').ProcessNull().Select(i => new Entity.Pub_AudioController { ControllerNo = i });
                var olds = PELVOTO.BLL.Pub_AudioController.Instance().GetList().ProcessNull();
                // Numbers present both before and after are left as they are; old {1,2} and new
                // {2,3} give inter {2}, so 1 is deleted and 3 is added.
                var inter = olds.Select(i => i.ControllerNo).Intersect(controllerNos.Select(i => i.ControllerNo)).ToList();
                var add = controllerNos.Where(i => !inter.Contains(i.ControllerNo));
                var del = olds.Where(i => !inter.Contains(i.ControllerNo));

                // Deletes go by AutoId and run before the adds.
                foreach (var j in del)
                    PELVOTO.BLL.Pub_AudioController.Instance().Delete(j.AutoId);
                foreach (var j in add)
                    PELVOTO.BLL.Pub_AudioController.Instance().Add(j);
            }
        }


        [System.ComponentModel.DataAnnotations.Display(Name = "识别到军牌车时自动开闸,且出口免停车费")]
        public bool ArmyPlateFree
        {
            // Any stored value other than "1", including null, reads as false.
            get { return SysParams.ArmyPlateFree == "1"; }
            set { SysParams.ArmyPlateFree = value ? "1" : "0"; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "识别到武警车时自动开闸,且出口免停车费")]
        public bool WJPlateFree
        {
            get { return SysParams.WJPlateFree == "1"; }
            set { SysParams.WJPlateFree = value ? "1" : "0"; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "免费出场前需计算完费用")]
        public bool CalcChargeAndFree
        {
            // Uses the same "1"/"0" encoding as the plate flags above.
            get { return SysParams.CalcChargeAndFree == "1"; }
            set { SysParams.CalcChargeAndFree = value ? "1" : "0"; }
        }
    }
}
