using System;
using System.ComponentModel;

namespace velveRex.Class
{
    /// <summary>
    /// 收发的一个数据包: 来源、目标、内容、时间和发送时的错误。
    /// Each property carries its own ReadOnly attribute, so the forms that switch a property
    /// grid's read-only flags change only this type's attributes. None is shown in a grid.
    /// </summary>
    public class DataBag
    {
        [Browsable(false)]
        [ReadOnly(true)]
        public string FromIP { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public int FromPort { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public byte[] Buffer { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public DateTime GTime { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public string TargetIP { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public int TargetPort { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public string ErrorMessage { get; set; }
    }
}
