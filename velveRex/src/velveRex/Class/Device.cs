using System;
using System.IO.Ports;


namespace velveRex.Class
{
    /// <summary>
    /// 通讯设备的基类定义
    /// 某个实例中对通讯设备的属性和方法的定义
    /// </summary>
    public class Device : DataBag, ICloneable
    {

        /// <summary>
        /// 描述对象克隆
        /// </summary>
        /// <returns>克隆对象</returns>
        public object Clone()
        {
            // MemberwiseClone is a shallow copy, so reference-type fields are shared with the
            // original. The string properties here are immutable, so replacing one on the copy
            // does not affect the source.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 描述内容的重写后的可视化信息
        /// </summary>
        /// <returns>可视化信息</returns>
        public override string ToString()
        {
            // Status and the two capability flags are shown as text. OtherInfo and Port are not
            // included in the output.
            return string.Format("设备名称:{0},IP地址:{1},MAC地址：{2},设备状态:{3},型号:{4},版本号:{5},版本日期:{6},在线升级:{7},在线监控:{8},备注:{9},异常信息:{10}",
                this.DeviceName,
                this.IPAddress,
                this.MacAddress,
                this.Status ? "正常" : "异常",
                this.Model,
                this.SoftVersion,
                this.SoftVersionDate,
                this.UpgradeOnline ? "支持" : "不支持",
                this.MonitorOnline ? "支持" : "不支持",
                this.Memo,
                this.ExceptionInfo
                );
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 时间导致的错误异常消息
        /// </summary>
        public string ExceptionInfo { get; set; }
        /// <summary>
        /// 设备的ip地址，
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// 获取网卡的Mac地址
        /// </summary>
        public string MacAddress { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 设备的型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 是否支持在线监控
        /// </summary>
        public bool MonitorOnline { get; set; }
        /// <summary>
        /// 其他附加信息
        /// </summary>
        public string OtherInfo { get; set; }
        /// <summary>
        /// 端口号
        /// 用0来表示默认的端口号
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 软件的版本号
        /// </summary>
        public string SoftVersion { get; set; }
        /// <summary>
        /// 软件的版本的日期
        /// </summary>
        public string SoftVersionDate { get; set; }
        /// <summary>
        /// 设备的状态
        /// 这里true仅仅表示设备的状态是正常的，false表示设备的状态异常
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// 是否支持在线升级
        /// </summary>
        public bool UpgradeOnline { get; set; }


    }
}
