/*
 * Serializable DTO that adds a ControllerNo string to everything it inherits from Pub_FaceEnroll.
 */
using System;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Acss_FaceEnrollVCDto : Pub_FaceEnroll
    {
        public string ControllerNo { get; set; }
    }
}
