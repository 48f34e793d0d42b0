using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using velveRex.Controls;
using velrilia;

namespace velveRex.Class
{
    /// <summary>
    /// How an imported field value is changed (ExpressionsManager)
    /// </summary>
    public enum ExpressionsOption
    {
        /// <summary>
        /// Multiplied by 10 to the power Multiple
        /// </summary>
        eoExpressionsRide,

        /// <summary>
        /// Divided by 10 to the power Multiple
        /// </summary>
        eoExpressionsExcept,

        /// <summary>
        /// Multiple added
        /// </summary>
        eoExpressionsPlus,

        /// <summary>
        /// Multiple subtracted
        /// </summary>
        eoExpressionsDecrease,

        /// <summary>
        /// 空
        /// </summary>
        eoNull
    }

    /// <summary>
    /// 进度条更新事件委托，显示当前对象的位置(position)，总共有多少需要同步的(max),cancel是否终止同步
    /// </summary>
    public delegate void OnEventPosition(int position, int max, ref bool cancel);

    #region 同步设备事件

    /// <summary>
    /// 电子秤效应状态
    /// </summary>
    public enum devicestatusoption
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so dtoNULL is the default for
        /// an unassigned field; reordering or inserting changes any stored or cast numbers.
        /// </summary>
        dtoNULL,

        dtoUseing,

        dtoOK,

        dtoFail,

        dtoRecycle
    }

    /// <summary>
    /// 电子秤设备类型
    /// </summary>
    public enum deviceoption
    {
        /// <summary>
        /// doUDP is 0, so it is the default value of an uninitialised deviceoption.
        /// </summary>
        doUDP,

        doCOM
    }
    /// <summary>
    /// 设备信息交互接口类型
    /// </summary>
    public enum DeviceInterfaceOption
    {
        /// <summary>
        /// Values run from 0 in this order with diONULL last; adding a member anywhere but before
        /// diONULL shifts every later number.
        /// </summary>
        diOTDepartment,
        diOTGroup,
        diOTDefBarCode,
        diOTDiscount,
        diOTHotKey,
        diOTIngredient,
        diOTReceipt,
        diOTOtherMsg,
        diOTUnitWeight,
        diOTPLU,
        diOTDanRe,
        diOTZuRe,
        diOTBuRe,
        diOTLinRe,
        dioTTotalRe,
        dioTMonthRe,
        dioTDayRe,
        dioTWeekRe,
        dioTHourRe,
        diOTXcLabel,
        diOTProgram,
        diOTFont,
        diOTADMessage,
        diOTareTable,
        diOSyncDatetime,
        diOTJiQi,
        dioPLUClear,
        diONULL
    }

    /// <summary>
    /// 设备任务选项
    /// </summary>
    public enum TaskOption
    {
        /// <summary>
        /// 读
        /// </summary>
        toRead,

        /// <summary>
        /// 写
        /// </summary>
        toWrite,

        /// <summary>
        /// 更新
        /// </summary>
        toUpdate,

        /// <summary>
        /// Sits between toUpdate and toPing, so it holds the value 3; moving it renumbers toPing
        /// and toClearData.
        /// </summary>
        toSyncDatetime,

        /// <summary>
        /// 电子秤testPing
        /// </summary>
        toPing,

        /// <summary>
        /// 清除数据
        /// </summary>
        toClearData
    }

    /// <summary>
    /// Each device callback carries the macid so one handler can tell which scale raised it.
    /// </summary>
    public delegate void EventDeviceOnProgress(object e, string macid,int Max, int Value);
    public delegate void EventDeviceOnError(object e, string macid,int ErrId, string ErrMessage);
    public delegate void EventDeviceOnComplete(object e, string macid,bool t);
    public delegate void EventOnComplete(object e);
    #endregion

    /// <summary>
    /// 字段类型选项
    /// </summary>
    public enum BatchFieldModel
    { 
        /// <summary>
        /// bfmText is 0 and is the default for an unset BatchFieldModel.
        /// </summary>
        bfmText,
        bfmInt
    }

    /// <summary>
    /// 导出数据类型选项
    /// </summary>
    public enum DataTypeOption
    {
        /// <summary>
        /// 文本
        /// </summary>
        dtoText,

        /// <summary>
        /// excel
        /// </summary>
        dtoExcel
    }

    /// <summary>
    /// loLabel is 0 and is the default, so an unset LanguageOption selects the scale name.
    /// </summary>
    public enum LanguageOption
    {
        /// <summary>
        /// 秤名
        /// </summary>
        loLabel,

        /// <summary>
        /// PLU名
        /// </summary>
        loPLU
    }

    /// <summary>
    /// 保存引擎进度条回调，Max1总行数，Value1当前行，Max2列数，Value2当前列,Terminal是否取消
    /// </summary>
    public delegate void DataPackageOnProgress(int Max1, int Value1, int Max2, int Value2, ref bool Terminal);

    /// <summary>
    /// 保存引擎进度条回调
    /// </summary>
    public delegate void SavePackageOnProgress(string id, int Max, int Value, bool iStatus, ref bool Terminal);

    /// <summary>
    /// 数据打包：把数据装入任务的设备对象(Dev)，不启动任务
    /// </summary>
    public static class DataPackageClass
    {
        public static event DataPackageOnProgress OnProgress;

        public static bool PLUPackage(devices items, DataTable dt, DbClass db)
        {
            return Package(items, DeviceInterfaceOption.diOTPLU, typeof(TPLU), dt,
                "pricetype=packagetype", "OverDiscountCheck=overdiscount", "group=groupid");
        }

        public static bool OtherMessagePackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTOtherMsg, typeof(TOtherMsg), dt);
        }

        public static bool IngredientsPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTIngredient, typeof(TIngredient), dt);
        }

        public static bool DiscountPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTDiscount, typeof(TDiscount), dt);
        }

        public static bool HotKeyPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTHotKey, typeof(THotKey), dt);
        }

        public static bool TareTablePackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTareTable, typeof(TTaretable), dt);
        }

        public static bool DefBarCodePackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTDefBarCode, typeof(TDefBarCode), dt);
        }

        public static bool DepartmentPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTDepartment, typeof(TDepartment), dt);
        }

        public static bool GroupPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTGroup, typeof(TGroup), dt);
        }

        public static bool UnitWeightPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTUnitWeight, typeof(TUnitWeight), dt);
        }

        /// <summary>
        /// 广告信息
        /// </summary>
        public static bool AdMessagePackage(devices items, string msg)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Msg");
            dt.Rows.Add(msg);
            return Package(items, DeviceInterfaceOption.diOTADMessage, typeof(TIAdMessage), dt);
        }

        /// <summary>
        /// 小票: one record per row (Line0-Line3, Align, Fonttype)
        /// </summary>
        public static bool ReceiptPackage(devices items, DataTable dt)
        {
            return Package(items, DeviceInterfaceOption.diOTReceipt, typeof(IReceipt), dt);
        }

        /// <summary>
        /// 程序文件
        /// </summary>
        public static void ProgramPackage(devices items, string file)
        {
            bool terminal = false;
            foreach (devicesitem e in items)
            {
                if (e.InterfaceOption != DeviceInterfaceOption.diOTProgram) continue;
                ((TProgram)e.Dev).FileName = file;
                if (OnProgress != null) OnProgress(1, 1, 1, 1, ref terminal);
            }
        }

        /// <summary>
        /// 字库文件
        /// </summary>
        public static void FontPackage(devices items, string file)
        {
            bool terminal = false;
            foreach (devicesitem e in items)
            {
                if (e.InterfaceOption != DeviceInterfaceOption.diOTFont) continue;
                ((TFont)e.Dev).FileName = file;
                if (OnProgress != null) OnProgress(1, 1, 1, 1, ref terminal);
            }
        }

        /// <summary>
        /// Adds each row of dt as one record to the object of every task of that option: a field of
        /// the kind takes the column of its own name, or the one an alias "field=column" names.
        /// False when OnProgress asked to stop.
        /// </summary>
        private static bool Package(devices items, DeviceInterfaceOption option, Type kind, DataTable dt, params string[] alias)
        {
            bool terminal = false;
            foreach (devicesitem e in items)
            {
                if (e.InterfaceOption != option) continue;
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    foreach (PropertyInfo p in kind.GetProperties())
                    {
                        string column = p.Name;
                        foreach (string a in alias)
                        {
                            if (a.StartsWith(p.Name + "=")) column = a.Substring(p.Name.Length + 1);
                        }
                        if (p.CanWrite && dt.Columns.Contains(column))
                            p.SetValue(e.Dev, ToValue(dt.Rows[r][column], p.PropertyType), null);
                    }
                    kind.GetMethod("Add").Invoke(e.Dev, null);
                    if (OnProgress != null)
                    {
                        OnProgress(dt.Rows.Count, r + 1, dt.Columns.Count, dt.Columns.Count, ref terminal);
                        if (terminal) return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A cell as a field's type: text as it is; a number from its text, a check box 1 or 0, an
        /// empty cell 0.
        /// </summary>
        private static object ToValue(object cell, Type type)
        {
            string s = cell == DBNull.Value ? "" : Convert.ToString(cell, CultureInfo.InvariantCulture);
            if (type == typeof(string)) return s;
            double d;
            bool b;
            if (bool.TryParse(s, out b)) d = b ? 1 : 0;
            else if (!double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) d = 0;
            return Convert.ChangeType(d, type, CultureInfo.InvariantCulture);
        }
    }
}
