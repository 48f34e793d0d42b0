/*
 * Queues communication tasks for scales and runs them one after another on a background thread,
 * reporting through events. AddTask builds one task for each pair of scale and data kind. Each
 * task holds a velrilia object set up with that scale's connection settings, and AddTask appends
 * the tasks to Items under a lock. Start copies the queue and hands the copy to Execute on a
 * worker thread. Execute moves each task through CurrentlyItems, calls Perform to run its
 * operation, and raises OnRefresh, OnProgress, OnError and OnComplete from that thread. Stop sets
 * a flag that is checked between tasks and aborts the task in progress; the end of the run clears
 * both lists and sets IsClosed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using velrilia;

namespace velveRex.Class
{
    /// <summary>
    /// 设备任务：一台电子秤上的一个操作(Option)和它的数据对象(Dev)
    /// </summary>
    public class devicesitem
    {
        /// <summary>
        /// Shared by all tasks; Interlocked.Increment keeps IDs distinct even when tasks are
        /// created on several threads, and the first ID is 1.
        /// </summary>
        private static int seed = 0;
        private int id = Interlocked.Increment(ref seed);

        /// <summary>
        /// Unique over the program's run; the progress grid keys its rows by it.
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        public string TaskCaption { get; set; }
        public devicestatusoption Status { get; set; }
        public MachineItem Machine { get; set; }
        public TaskOption Option { get; set; }
        public DeviceInterfaceOption InterfaceOption { get; set; }

        /// <summary>
        /// The velrilia object of the task's kind, set up for its scale; after a read it holds what
        /// was read.
        /// </summary>
        public object Dev { get; set; }
        public int ErrorId { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class devices : List<devicesitem>
    {
    }

    /// <summary>
    /// 工单管理：排队的设备任务在一个工作线程上逐个执行
    /// </summary>
    public class DevicesTaskManager
    {
        /// <summary>
        /// All four events are raised on the worker thread that Start creates, so handlers that
        /// touch controls must pass the work to the UI thread.
        /// </summary>
        public event EventDeviceOnComplete OnComplete;
        public event EventDeviceOnProgress OnProgress;
        public event EventOnComplete OnRefresh;
        public event EventDeviceOnError OnError;

        /// <summary>
        /// Locked whenever it is changed or copied, because AddTask can run while the worker clears
        /// it at the end of a run.
        /// </summary>
        private devices items = new devices();
        /// <summary>
        /// Holds the task being performed, at most one at a time because Execute runs them in
        /// order; Stop reads it under the same lock to abort that task.
        /// </summary>
        private devices currentlyItems = new devices();
        /// <summary>
        /// Volatile because the UI thread reads it while the worker sets it; it is false from Start
        /// until Execute's finally block.
        /// </summary>
        private volatile bool closed = true;
        /// <summary>
        /// Checked by Execute before each task; Start resets it for each new run.
        /// </summary>
        private volatile bool stopping = false;

        /// <summary>
        /// 排队的任务，执行结束后清空
        /// </summary>
        public devices Items
        {
            get { return items; }
        }

        /// <summary>
        /// 正在执行的任务
        /// </summary>
        public devices CurrentlyItems
        {
            get { return currentlyItems; }
        }

        /// <summary>
        /// True while idle: it turns true only after the last OnComplete of a run has returned.
        /// </summary>
        public bool IsClosed
        {
            get { return closed; }
        }

        /// <summary>
        /// Task names: TaskOption's, then DeviceInterfaceOption's, in the enums' order.
        /// </summary>
        private static readonly string[] OptionCaptions = { "读", "写", "更新", "同步", "通讯测试", "清除" };
        /// <summary>
        /// Indexed by the DeviceInterfaceOption value, so the entries must stay in the enum's
        /// order; a value past the end makes AddTask throw.
        /// </summary>
        private static readonly string[] InterfaceCaptions = { "部门", "组", "自定义条码", "打折", "热键", "配料", "小票",
            "附加信息", "单位", "PLU", "单品统计表", "组报表", "部门报表", "临时销售表", "总营业额表", "月营业额表", "日营业额表",
            "周时段表", "小时时段表", "标签", "程序", "字库", "广告", "皮重表", "日期时间", "电子秤", "PLU", "" };

        /// <summary>
        /// Queues one task per scale and interface option and returns the tasks queued.
        /// </summary>
        public devices AddTask(MachineItems machines, TaskOption option, params DeviceInterfaceOption[] interfaces)
        {
            // Example: two scales and the options {PLU, Unit} give four tasks, grouped scale by
            // scale.
            devices added = new devices();
            foreach (MachineItem m in machines)
            {
                foreach (DeviceInterfaceOption di in interfaces)
                {
                    // A new object per task, so each one carries a single scale's connection and
                    // its own event handlers; kinds with no class are skipped.
                    ITInterfaceBase dev = CreateDevice(di);
                    if (dev == null) continue;
                    dev.Clear();
                    dev.AddDevice(m.ScaleNum);
                    dev.Host = m.Address;
                    dev.Port = m.Port;
                    dev.CommName = m.PortName;
                    dev.BaudRate = m.BaudRate;
                    dev.Mode = (int)m.Mode;
                    dev.Multithreading = false;

                    devicesitem e = new devicesitem();
                    // The caption is the operation name and the data-kind name joined by a space.
                    e.TaskCaption = OptionCaptions[(int)option] + " " + InterfaceCaptions[(int)di];
                    e.Status = devicestatusoption.dtoNULL;
                    e.Machine = m;
                    e.Option = option;
                    e.InterfaceOption = di;
                    e.Dev = dev;
                    e.ErrorMessage = "";
                    added.Add(e);
                }
            }
            // Added in one step under the lock, so a Start that is copying the queue gets either
            // none or all of these tasks.
            lock (items)
            {
                items.AddRange(added);
            }
            return added;
        }

        private static ITInterfaceBase CreateDevice(DeviceInterfaceOption di)
        {
            // Several options map to TPLUClass; the operation that runs comes from the task's
            // TaskOption in Perform, not from the class.
            switch (di)
            {
                case DeviceInterfaceOption.diOTDepartment: return new TDepartmentClass();
                case DeviceInterfaceOption.diOTGroup: return new TGroupClass();
                case DeviceInterfaceOption.diOTDefBarCode: return new TDefBarCodeClass();
                case DeviceInterfaceOption.diOTDiscount: return new TDiscountClass();
                case DeviceInterfaceOption.diOTHotKey: return new THotKeyClass();
                case DeviceInterfaceOption.diOTIngredient: return new TIngredientClass();
                case DeviceInterfaceOption.diOTReceipt: return new TReceiptClass();
                case DeviceInterfaceOption.diOTOtherMsg: return new TOtherMsgClass();
                case DeviceInterfaceOption.diOTUnitWeight: return new TUnitWeightClass();
                case DeviceInterfaceOption.diOTPLU: return new TPLUClass();
                case DeviceInterfaceOption.diOTDanRe: return new TDanReClass();
                case DeviceInterfaceOption.diOTZuRe: return new TZuReClass();
                case DeviceInterfaceOption.diOTBuRe: return new TBuReClass();
                case DeviceInterfaceOption.diOTLinRe: return new TLinReClass();
                case DeviceInterfaceOption.dioTTotalRe: return new TTotalReClass();
                case DeviceInterfaceOption.dioTMonthRe: return new TMonthReClass();
                case DeviceInterfaceOption.dioTDayRe: return new TDayReClass();
                case DeviceInterfaceOption.dioTWeekRe: return new TWeekReClass();
                case DeviceInterfaceOption.dioTHourRe: return new THourReClass();
                case DeviceInterfaceOption.diOTXcLabel: return new TXcLabelClass();
                case DeviceInterfaceOption.diOTProgram: return new TProgramClass();
                case DeviceInterfaceOption.diOTFont: return new TFontClass();
                case DeviceInterfaceOption.diOTADMessage: return new TIAdMessageClass();
                case DeviceInterfaceOption.diOTareTable: return new TTaretableClass();
                case DeviceInterfaceOption.diOSyncDatetime: return new TPLUClass();
                case DeviceInterfaceOption.diOTJiQi: return new TJiQiClass();
                case DeviceInterfaceOption.dioPLUClear: return new TPLUClass();
            }
            // An unmapped kind gives null, and AddTask then queues no task for it.
            return null;
        }

        /// <summary>
        /// Runs the queued tasks on a worker thread and returns at once.
        /// </summary>
        public void Start()
        {
            // Does nothing while a run is going or when the queue is empty; Items is cleared only
            // when the run ends, not here.
            if (!closed || items.Count == 0) return;
            // A copy, so tasks that AddTask adds during the run don't change the list being
            // walked; those tasks are not run, and they are cleared with the rest when the run
            // ends.
            devices run = new devices();
            lock (items)
            {
                run.AddRange(items);
            }
            stopping = false;
            // Set before the thread starts, so a second Start call in the meantime returns at
            // once.
            closed = false;
            Thread worker = new Thread(delegate() { Execute(run); });
            // A background thread doesn't keep the process alive if the program exits during a
            // run.
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Aborts the running tasks and skips the rest; returns at once, IsClosed tells when the run
        /// has ended.
        /// </summary>
        public void Stop()
        {
            if (closed) return;
            // Execute sees this before its next task and breaks out; the remaining tasks keep the
            // dtoNULL status.
            stopping = true;
            // Locked so the worker can't add or remove a task while this loop walks the list.
            lock (currentlyItems)
            {
                foreach (devicesitem e in currentlyItems)
                    ((ITInterfaceBase)e.Dev).Abort();
            }
        }

        private void Execute(devices run)
        {
            try
            {
                foreach (devicesitem e in run)
                {
                    if (stopping) break;
                    e.Status = devicestatusoption.dtoUseing;
                    // Cleared first, so the fallback-message test below sees only errors from this
                    // run.
                    e.ErrorId = 0;
                    e.ErrorMessage = "";
                    lock (currentlyItems)
                    {
                        currentlyItems.Add(e);
                    }
                    // Lets the view show the task as running before the operation, which may take
                    // a long time.
                    if (OnRefresh != null) OnRefresh(e);

                    bool ok = false;
                    try
                    {
                        // Perform's error relay may already have set ErrorId and ErrorMessage from
                        // the device's own report.
                        ok = Perform(e);
                    }
                    catch (Exception ex)
                    {
                        e.ErrorId = -1;
                        e.ErrorMessage = ex.Message;
                    }
                    // A failure with no message, from the device or from an exception, gets the
                    // generic communication-failure text.
                    if (!ok && e.ErrorMessage == "")
                    {
                        e.ErrorId = -1;
                        e.ErrorMessage = "通讯失败";
                    }
                    // The status is final before OnComplete runs, so the handler sees it.
                    e.Status = ok ? devicestatusoption.dtoOK : devicestatusoption.dtoFail;
                    try
                    {
                        // A handler that throws fails only this task, and the loop goes on to the
                        // next one.
                        if (OnComplete != null) OnComplete(e, e.Machine.ScaleNum, ok);
                    }
                    catch (Exception ex)
                    {
                        // Storing what was read failed: the task ends failed, with the error shown.
                        e.Status = devicestatusoption.dtoFail;
                        e.ErrorId = -1;
                        e.ErrorMessage = ex.GetBaseException().Message;
                        if (OnError != null) OnError(e, e.Machine.ScaleNum, e.ErrorId, e.ErrorMessage);
                    }
                    lock (currentlyItems)
                    {
                        // Removed before the next task starts, so Stop aborts only the task that
                        // is running.
                        currentlyItems.Remove(e);
                    }
                }
            }
            finally
            {
                // Runs however the loop ends: it finishes, Stop breaks it, or a handler throws. In
                // every case the manager goes back to idle with both lists empty.
                lock (items)
                {
                    items.Clear();
                }
                lock (currentlyItems)
                {
                    currentlyItems.Clear();
                }
                // Set last, so IsClosed turns true only after both lists are cleared.
                closed = true;
            }
        }

        /// <summary>
        /// Does the task's operation on its object, relaying the object's progress and error events
        /// as the task's.
        /// </summary>
        private bool Perform(devicesitem e)
        {
            ITInterfaceBase dev = (ITInterfaceBase)e.Dev;
            // Both anonymous methods capture e, so the object's events are reported as events of
            // this task.
            Action<int, int, string> progress = delegate(int Max, int Value, string MacId)
            {
                if (OnProgress != null) OnProgress(e, MacId, Max, Value);
            };
            Action<string, int, string> error = delegate(string MacId, int ErrId, string ErrMessage)
            {
                e.ErrorId = ErrId;
                // Recording the device's error here stops Execute from replacing it with the
                // generic message.
                e.ErrorMessage = ErrMessage;
                if (OnError != null) OnError(e, MacId, ErrId, ErrMessage);
            };
            // Dev is new for each task and Perform runs once per task, so each handler is attached
            // only once.
            Hook(dev, "OnProgress", progress);
            Hook(dev, "OnError", error);
            switch (e.Option)
            {
                case TaskOption.toWrite: return dev.Write();
                case TaskOption.toRead: return dev.Read(0);
                case TaskOption.toUpdate: return dev.UpDate();
                case TaskOption.toSyncDatetime: return dev.SyncDateTime();
                case TaskOption.toPing: return dev.CheckStatus(e.Machine.ScaleNum);
                case TaskOption.toClearData: return dev.ClearPLU();
            }
            // An option not handled above fails the task, and Execute then gives it the generic
            // message.
            return false;
        }

        /// <summary>
        /// Each kind's object has its own event delegate types, all of one shape; the handler is
        /// bound to the event of that name where the object has it.
        /// </summary>
        private static void Hook(object dev, string name, Delegate handler)
        {
            // GetEvent finds only public events; an object without the event stays unhooked, and
            // its progress or errors are not relayed.
            EventInfo ev = dev.GetType().GetEvent(name);
            if (ev != null)
                ev.AddEventHandler(dev, Delegate.CreateDelegate(ev.EventHandlerType, handler.Target, handler.Method));
        }
    }
}
