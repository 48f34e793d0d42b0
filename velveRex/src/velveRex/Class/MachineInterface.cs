/*
 * Finds scales on the local network over UDP and records each newly seen one in the MachineManger
 * table. DeviceConfiger is a singleton: Init opens a UdpClient on a free local port and starts
 * ListenMessagePort on the thread pool, and Search then queues BeginSearch. BeginSearch sends a
 * fixed probe to port 5001, either broadcast 20 times or once to a given IP, and reports progress
 * from 0 to 100. Each reply datagram goes to ProcessData on another pool thread, which checks its
 * header and CRC, parses the settings block, dedupes hosts through finddevs and inserts a row when
 * the host is new. Free stops the listener and closes the socket. LocalPC supplies the local IPv4
 * address and picks the first local port from 5000 to 5999 not seen in use.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections;
using System.Threading;
using System.Collections.Generic;

namespace velveRex.Class
{
    public class DeviceConfiger
    {
        public enum EDeviceType : int
        {
            OK = 0,
            Repeated = 1,
            NotInSearchRange = 2
        }

        public delegate void ExceptionHandler(string strMessage);
        /// <summary>
        /// Receives the raw reply datagram and the number of distinct hosts that have answered this
        /// search, the new one included.
        /// </summary>
        public delegate void FindADeviceHandler(Byte[] buffer, int Count);
        /// <summary>
        /// iProgress is a whole percentage from 0 to 100.
        /// </summary>
        public delegate void SearchProgressChangedHandler(UInt32 iProgress);
        /// <summary>
        /// SendDataHandler fires before every send and SendDataErrorHandler when a send throws;
        /// both receive the outgoing DataBag.
        /// </summary>
        public delegate void SendDataErrorHandler(DataBag objDataBag);
        public delegate void SendDataHandler(DataBag objDataBag);
        public delegate void ReceiveUnknownDataHandler(DataBag objDataBag);

        /// <summary>
        /// OnFindADevice, OnSearchProgressChanged and OnException are raised on thread-pool
        /// threads, so Windows Forms handlers must marshal to the UI thread before touching
        /// controls.
        /// </summary>
        public event ExceptionHandler OnException;
        public event FindADeviceHandler OnFindADevice;
        public event ReceiveUnknownDataHandler OnReceiveUnknownData;

        public event SearchProgressChangedHandler OnSearchProgressChanged;
        /// <summary>
        /// OnSendData and OnSendDataError are invoked without a null check, so each needs a
        /// subscriber before Search or SendDataByIP runs.
        /// </summary>
        public event SendDataHandler OnSendData;
        public event SendDataErrorHandler OnSendDataError;

        /// <summary>
        /// Counts the distinct hosts that have answered the current search; Search resets it.
        /// </summary>
        public int FindDevCount
        {
            get { return finddevs.Count; }
        }

        /// <summary>
        /// Number of broadcast probes per search; each is followed by a 500 ms wait.
        /// </summary>
        readonly int _BroadcastTimes = 20;
        /// <summary>
        /// The synchronized wrapper makes single calls such as Clear thread-safe, but enumerating
        /// it still needs a lock on its SyncRoot.
        /// </summary>
        ArrayList _DeviceList = ArrayList.Synchronized(new ArrayList());
        /// <summary>
        /// Default only; InitUdpClient replaces it with the port the socket is actually bound to.
        /// </summary>
        int _LocalPort = 8802;

        /// <summary>
        /// _LockObject guards creation of the singleton, and _LockObjectSearch serialises the
        /// database check-and-insert in ProcessData.
        /// </summary>
        private static DeviceConfiger _DeviceSearcher;
        private static object _LockObject = new object();
        private static object _LockObjectSearch = new object(); 
        String _LastResetMacAddress;
        /// <summary>
        /// StopSearch clears this flag, and BeginSearch polls it between probes, returning early
        /// when it is false.
        /// </summary>
        Boolean _SearchingSwitch = false;
        /// <summary>
        /// The listener loop runs while this is true. Free clears it before closing the socket, so
        /// the resulting exception ends the loop instead of reopening the client.
        /// </summary>
        Boolean _ListeningSwitch = false;
        /// <summary>
        /// Pause in milliseconds after each targeted probe.
        /// </summary>
        readonly int _SendInterval = 10;
        /// <summary>
        /// Number of probes in a targeted search. The broadcast branch also counts it once per host
        /// 1 to 254 in its progress total.
        /// </summary>
        readonly int _SinglecastTimes = 1;

        /// <summary>
        /// Devices are probed on this UDP port.
        /// </summary>
        readonly int _TargetDevicePort = 5001;
        UdpClient _UDPClient;


        /// <summary>
        /// DB 
        /// </summary>
        DbClass db1 = new DbClass();

        /// <summary>
        /// 要搜索的IP地址
        /// </summary>
        string targetIP = string.Empty;

        /// <summary>
        /// Hosts that have answered this search; AddDevs uses it to handle each host once. AddDevs
        /// and Search lock on the list itself.
        /// </summary>
        List<string> finddevs = new List<string>();

        /// <summary>
        /// Private, so instances come only from GetInstance. SetMaxThreads applies to the whole
        /// process pool and leaves the limits unchanged if asked for fewer threads than there are
        /// processors. The listener and a running BeginSearch each occupy one pool thread.
        /// </summary>
        private DeviceConfiger()
        {
            // 控制线程
            ThreadPool.SetMaxThreads(3, 3);
        }

        /// <summary>
        /// Runs on a pool thread queued by Search. With no targetIP it broadcasts the probe 20
        /// times. Otherwise it deletes that host's mode 0 rows from MachineManger and probes it
        /// once, so the reply is inserted again with fresh settings. Replies arrive through
        /// ListenMessagePort, not here.
        /// </summary>
        private void BeginSearch(Object state)
        { 
            if(string.IsNullOrEmpty(targetIP))
            {  string strIP = String.Empty;
                    // Clears the flag so any older search loop stops at its next check, then sets
                    // it again below for this run.
                    StopSearch();
                    Thread.Sleep(100);

                    _DeviceList.Clear();
                    _SearchingSwitch = true;
                   

                    Int32 StartNode = 1;
                    Int32 EndNode = 254;
                    String[] strArrIP = GetLocalIpAddress().Split('.');
                    String ipHead = String.Format("{0}.{1}.{2}", strArrIP[0], strArrIP[1], strArrIP[2]);

                    // The progress total counts the 20 broadcasts plus one slot per host 1 to 254,
                    // giving 20 + 254 = 274 steps of 100/274 ≈ 0.365%. After the last broadcast
                    // the report is floor(0.365 × 20) = 7, and then it jumps to 100.
                    int nTotalEndPoint = _BroadcastTimes + ((EndNode - StartNode + 1) * _SinglecastTimes);
                    float fUnitProgress = 100.0f / nTotalEndPoint;

                    try
                    {
                        // Both branches send the same probe bytes; ProcessData recognises replies
                        // by their header, not by pairing them with a request.
                        Byte[] arrTemp = ScaleConverter.HexStr2ByteArr("03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04");

                        int iStep = 1;
                        for (int i = 1; i <= _BroadcastTimes; i++)
                        {
                            // A null target makes SendDataByIP broadcast to 255.255.255.255.
                            SendDataByIP(arrTemp, null);
                            if (OnSearchProgressChanged != null) OnSearchProgressChanged(Convert.ToUInt32(Math.Floor(fUnitProgress * iStep)));
                            iStep++;
                            // A stop is seen only here, after a probe has gone out and before the
                            // 500 ms wait.
                            if (_SearchingSwitch == false)
                            {
                                return;
                            }
                            
                            // Twenty waits of 500 ms make the broadcast phase last about 10
                            // seconds.
                            Thread.Sleep(500);
                        }

                        // Reached only when the loop finished without being stopped.
                        if (OnSearchProgressChanged != null) OnSearchProgressChanged(100);
                    }
                    catch
                    {
                    }
                   
            }
                else
                {
                // Deletes only mode 0 rows for this host, which is the mode ProcessData inserts,
                // so the reply is stored again rather than skipped by the host-exists check.
                string deleteSql = "Delete from MachineManger where mode = 0 and host = " + PublicDefine.QuotedStr(targetIP);
                db1.PostRow(deleteSql);
                StopSearch();
                Thread.Sleep(100);

                _DeviceList.Clear();
                _SearchingSwitch = true;

                // The total is 20 + 1 = 21 steps, so the single send reports floor(100/21) = 4
                // before the final 100.
                int nTotalEndPoint = _BroadcastTimes + _SinglecastTimes;
                float fUnitProgress = 100.0f / nTotalEndPoint;

                try
                {
                    Byte[] arrTemp = ScaleConverter.HexStr2ByteArr("03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04");

                    int iStep = 1;
                    for (int i = 1; i <= _SinglecastTimes; i++)
                    {
                        // Checked both before and after each send, so a stop during the pause
                        // prevents any further probe.
                        if (_SearchingSwitch == false)
                        {
                            return;
                        }
                        SendDataByIP(arrTemp, targetIP);
                        if (OnSearchProgressChanged != null) OnSearchProgressChanged(Convert.ToUInt32(Math.Floor(fUnitProgress * iStep)));
                        iStep++;

                        if (_SearchingSwitch == false)
                        {
                            return;
                        }
                        Thread.Sleep(_SendInterval);
                    }


                    // Waits 500 ms after the probe before reporting 100. Later replies are still
                    // processed, because the listener keeps running.
                    Thread.Sleep(500);
                    if (OnSearchProgressChanged != null) OnSearchProgressChanged(100);
                }
               
                catch
                {
                }
            }
        }


        /// <summary>
        /// Returns false when CRC16.DataCRC rejects the block or throws. The length is passed as a
        /// Byte, which holds the 116 that ProcessData uses.
        /// </summary>
        private bool CheckData(byte[] arrTemp)
        {
            bool ok = true;
            try
            {

                if (!CRC16.DataCRC(ref arrTemp, (Byte)arrTemp.Length))
                {
                    ok = false;
                }


            }
            catch (Exception)
            {

                ok = false;
            }

            return ok;
        }


        /// <summary>
        /// Empties the shared device list and swallows any exception.
        /// </summary>
        public void ClearDeviceList()
        {
            try
            {
                if (_DeviceList != null)
                {
                    _DeviceList.Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Computes CRC-16 with initial value 0xFFFF and reflected polynomial 0xA001 (the Modbus
        /// variant), one bit at a time, and returns only the two CRC bytes. For empty input nothing
        /// is shifted, so the result is { 0xFF, 0xFF }.
        /// </summary>
        public static byte[] crc16(byte[] data)
        {
            byte[] result = new byte[data.Length + 2];
            int wCRCWord = 0xFFFF;

            int CRC16 = 0xA001;
            for (int loop = 0; loop < data.Length; loop++)
            {
                // Each data byte is XORed into the low 8 bits and shifted out LSB first; whenever
                // a 1 is shifted out, the register is XORed with the polynomial.
                wCRCWord ^= data[loop];
                for (byte i = 0; i < 8; i++)
                {
                    byte TEMP = (byte)(wCRCWord & 0x01);
                    wCRCWord >>= 1;
                    if (TEMP == 1)
                    {
                        wCRCWord ^= CRC16;
                    }
                }
            }
            // Low byte first: a final register of 0x1234 gives { 0x34, 0x12 }.
            return new byte[] { (byte)(wCRCWord & 0xff), (byte)(wCRCWord >> 8) };
        }  

        /// <summary>
        /// True when an entry matches on all seven fields. Any single difference, such as a new
        /// SoftVersion from the same IP and port, counts as a different device.
        /// </summary>
        private bool ExistsDevice(Device objDevice)
        {
            if (_DeviceList != null && _DeviceList.Count > 0)
            {
                foreach (Device item in _DeviceList)
                {
                    if (item.FromIP.Equals(objDevice.FromIP)
                        && item.FromPort.Equals(objDevice.FromPort)
                        && item.DeviceName.Equals(objDevice.DeviceName)
                        && item.IPAddress.Equals(objDevice.IPAddress)
                        && item.MacAddress.Equals(objDevice.MacAddress)
                        && item.Model.Equals(objDevice.Model)
                        && item.SoftVersion.Equals(objDevice.SoftVersion))
                    {
                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Clears _ListeningSwitch before closing, so the exception that Close raises in the
        /// blocked Receive makes ListenMessagePort exit. The client is set to null even if Close
        /// throws. Call Init to listen again.
        /// </summary>
        public void Free()
        {
            _ListeningSwitch = false;
            try
            {
                if (_UDPClient != null)
                {
                    _UDPClient.Close();
                }
            }
            finally
            {
                _UDPClient = null;
            }
        }

        /// <summary>
        /// Returns the live synchronized list, not a copy. Lock its SyncRoot while enumerating,
        /// because Search and ClearDeviceList can clear it from other threads.
        /// </summary>
        public ArrayList GetDeviceList()
        {
            return _DeviceList;
        }

        /// <summary>
        /// Double-checked lazy singleton. The outer check skips the lock once the instance exists,
        /// and the inner check stops two racing threads from each constructing one.
        /// </summary>
        public static DeviceConfiger GetInstance()
        {
            if (_DeviceSearcher == null)
            {
                lock (_LockObject)
                {
                    if (_DeviceSearcher == null)
                    {
                        _DeviceSearcher = new DeviceConfiger();
                    }
                }
            }
            return _DeviceSearcher;
        }

        private String GetLocalIpAddress()
        {
            String strIP = LocalPC.GetLocalIP();
            if (strIP.Equals(""))
            {
                strIP = "127.0.0.1";
            }

            return strIP;
        }

        /// <summary>
        /// Returns the first port from 5000 to 5999 not seen in use, or keeps 8802 if the lookup
        /// throws.
        /// </summary>
        private int GetLocalValidPort()
        {
            int iPort = 8802;
            try
            {
                iPort = LocalPC.GetFirstAvailablePort();
            }
            catch
            {
            }

            return iPort;
        }

        /// <summary>
        /// Must run before Search or SendDataByIP, which both use _UDPClient. Opens a fresh client,
        /// then starts the listener, which holds its pool thread for as long as listening lasts.
        /// </summary>
        public void Init()
        {
            InitUdpClient();
            _ListeningSwitch = true;
            ThreadPool.QueueUserWorkItem(ListenMessagePort);
        }

        /// <summary>
        /// Closes and drops any existing client, which wakes a listener blocked in Receive with
        /// ObjectDisposedException. It then binds a new client to the port chosen by
        /// GetLocalValidPort.
        /// </summary>
        private void InitUdpClient()
        {
            try
            {
                if (_UDPClient != null)
                {
                    _UDPClient.Close();
                }
            }
            finally
            {
                _UDPClient = null;
            }

            _LocalPort = GetLocalValidPort();
            _UDPClient = new UdpClient(_LocalPort);
            _UDPClient.EnableBroadcast = true;
            _UDPClient.MulticastLoopback = true;
        }

        /// <summary>
        /// Receives datagrams until _ListeningSwitch is false and queues each one to ProcessData as
        /// its own work item. Replies can therefore be processed in parallel and out of order.
        /// </summary>
        private void ListenMessagePort(Object state)
        {
            IPEndPoint remoteIPEndPoint = null;
            while (true)
            {
                // Checked before each Receive. After Free sets the client to null, the
                // NullReferenceException from Receive is swallowed below and this check ends the
                // loop.
                if (_ListeningSwitch == false)
                {
                    break;
                }
                try
                {
                    // Blocks until a datagram arrives from any sender and fills remoteIPEndPoint
                    // with its source.
                    byte[] arrReceivedData = _UDPClient.Receive(ref remoteIPEndPoint);

                    DataBag objDataBag = new DataBag();
                    objDataBag.FromIP = remoteIPEndPoint.Address.ToString();
                    objDataBag.FromPort = remoteIPEndPoint.Port;
                    objDataBag.Buffer = arrReceivedData;
                    objDataBag.GTime = DateTime.Now;

                    // Queued rather than handled here, so the loop returns to Receive at once.
                    ThreadPool.QueueUserWorkItem(ProcessData, objDataBag);
                }
                catch (ObjectDisposedException oe)
                {
                    // A disposed client ends the loop after Free. Otherwise the socket is reopened
                    // on a newly chosen local port and the error is reported.
                    if (_ListeningSwitch == false)
                    {
                        break;
                    }
                    InitUdpClient();
                    if (OnException != null) OnException(oe.Message);
                }
                catch (SocketException ex)
                {
                    // Socket errors, connection resets included, and any other exception are
                    // ignored, and the loop receives again.
                    if (ex.ErrorCode == (int)SocketError.ConnectionReset)
                    {
                        //do nothing
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// 处理响应包
        /// </summary>
        private void ProcessData(Object objBag)
        {
            // Any parsing or database error below is swallowed and the datagram dropped, including
            // a reply too short for the Array.Copy calls.
            try
            {
                DataBag objDataBag = (DataBag)objBag;
                Byte[] arrData = objDataBag.Buffer;
                Boolean boolCheckOK = false;

                Byte[] arrData4Bytes = new Byte[4];
                // Bytes at offsets 5 to 8 must read as hex 000B8004, the same bytes the probe has
                // at those offsets; any other datagram is dropped.
                Array.Copy(arrData, 5, arrData4Bytes, 0, arrData4Bytes.Length);
                string str4Bytes = ScaleConverter.ByteArr2HexStr(arrData4Bytes).Replace(" ", "");

                if (str4Bytes == null || (!str4Bytes.Equals("000B8004")))
                {
                    return;
                }

                // Only replies whose first byte is 0x03 are checked. The CRC block is the 0x74 =
                // 116 bytes starting at offset 17, that is, offsets 17 to 132.
                if (arrData[0] == 0x03)
                {
                    byte[] newBytes = new Byte[0x74];
                    Array.Copy(arrData, 17, newBytes, 0, newBytes.Length);
                    boolCheckOK = CheckData(newBytes);
                }
                else
                {
                    boolCheckOK = false;
                }

                if (boolCheckOK)
                {
                    try
                    {
                       
                        // Fields are read in a fixed order from offset 17, with i advanced by each
                        // width. The layout is: 8-byte machine number at 17, 60-byte name at 25,
                        // 4-byte host at 85, 4-byte baud rate at 89, 2-byte scale number at 93,
                        // single bytes from 95, MAC at 106, mask at 112, gateway at 116, and
                        // single bytes up to display timeout at 130.
                        int i = 17;

                        byte[] byMachineNum = new Byte[8];
                        Array.Copy(arrData, i, byMachineNum, 0, byMachineNum.Length);
                        // Multi-byte numbers arrive big-endian, and NetworkToHostOrder swaps them
                        // to machine order: bytes 00 00 00 00 00 00 01 02 give 258.
                        long machineNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(byMachineNum, 0));
                        i += byMachineNum.Length;


                        byte[] byName = new Byte[60];
                        Array.Copy(arrData, i, byName, 0, byName.Length);
                        // The name is cut at its first NUL, so the padding after a short name is
                        // dropped.
                        String name = byName.Length > 0 ? ScaleConverter.AscByteArrStr(byName) : "";
                        int zindex = name.IndexOf("\0");
                        if (zindex > -1) name = name.Substring(0, zindex);
                        i += byName.Length;


                        byte[] byHost = new Byte[4];
                        Array.Copy(arrData, i, byHost, 0, byHost.Length);
                        string host = byHost.Length > 0 ? ScaleToIP(byHost) : "";
                        i += byHost.Length;

                        byte[] byBaudRate = new Byte[4];
                        Array.Copy(arrData, i, byBaudRate, 0, byBaudRate.Length);
                        int baudRate = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byBaudRate, 0));
                        i += byBaudRate.Length;

                        byte[] byScaleNum = new Byte[2];
                        Array.Copy(arrData, i, byScaleNum, 0, byScaleNum.Length);
                        // The Int16 is sign-extended, so bytes FF FF give -1 rather than 65535.
                        int scaleNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(byScaleNum, 0));
                        i += byScaleNum.Length;


                        byte[] bPaperType = new Byte[1];
                        Array.Copy(arrData, i, bPaperType, 0, bPaperType.Length);
                        // Each one-byte setting is stored as a value from 0 to 255.
                        Int32 paperType = bPaperType[0];
                        i += bPaperType.Length;



                        byte[] bDefaultLabel = new Byte[1];
                        Array.Copy(arrData, i, bDefaultLabel, 0, bDefaultLabel.Length);
                        Int32 defaultLabel = bDefaultLabel[0];
                        i += bDefaultLabel.Length;


                        byte[] bLcdDensity = new Byte[1];
                        Array.Copy(arrData, i, bLcdDensity, 0, bLcdDensity.Length);
                        Int32 lcdDensity = bLcdDensity[0];
                        i += bLcdDensity.Length;


                        byte[] bPreprintMode = new Byte[1];
                        Array.Copy(arrData, i, bPreprintMode, 0, bPreprintMode.Length);
                        Int32 preprintMode = bPreprintMode[0];
                        i += bPreprintMode.Length;


                        byte[] bPreprintLen = new Byte[1];
                        Array.Copy(arrData, i, bPreprintLen, 0, bPreprintLen.Length);
                        Int32 preprintLen = bPreprintLen[0];
                        i += bPreprintLen.Length;


                        byte[] bPluNameAlign = new Byte[1];
                        Array.Copy(arrData, i, bPluNameAlign, 0, bPluNameAlign.Length);
                        Int32 pluNameAlign = bPluNameAlign[0];
                        i += bPluNameAlign.Length;


                        byte[] bIsZeroPrint = new Byte[1];
                        Array.Copy(arrData, i, bIsZeroPrint, 0, bIsZeroPrint.Length);
                        Int32 isZeroPrint = bIsZeroPrint[0];
                        i += bIsZeroPrint.Length;


                        byte[] bAmountDotBits = new Byte[1];
                        Array.Copy(arrData, i, bAmountDotBits, 0, bAmountDotBits.Length);
                        Int32 amountDotBits = bAmountDotBits[0];
                        i += bAmountDotBits.Length;


                        byte[] bInputDotBits = new Byte[1];
                        Array.Copy(arrData, i, bInputDotBits, 0, bInputDotBits.Length);
                        Int32 inputDotBits = bInputDotBits[0];
                        i += bInputDotBits.Length;


                        byte[] bWeiUnit = new Byte[1];
                        Array.Copy(arrData, i, bWeiUnit, 0, bWeiUnit.Length);
                        Int32 weiUnit = bWeiUnit[0];
                        i += bWeiUnit.Length;


                        byte[] bLabelAdjust = new Byte[1];
                        Array.Copy(arrData, i, bLabelAdjust, 0, bLabelAdjust.Length);
                        Int32 labelAdjust = bLabelAdjust[0];
                        i += bLabelAdjust.Length;

                        byte[] bMacAddr = new Byte[6];
                        Array.Copy(arrData, i, bMacAddr, 0, bMacAddr.Length);
                        string macaddr = ScaleConverter.BytesToMac(bMacAddr);
                        i += bMacAddr.Length;

                        byte[] bSubMask = new Byte[4];
                        Array.Copy(arrData, i, bSubMask, 0, bSubMask.Length);
                        string subMask = bSubMask.Length > 0 ? ScaleToIP(bSubMask) : "";
                        i += bSubMask.Length;

                        byte[] bGateway = new Byte[4];
                        Array.Copy(arrData, i, bGateway, 0, bGateway.Length);
                        string gateway = bGateway.Length > 0 ? ScaleToIP(bGateway) : "";
                        i += bGateway.Length;


                        byte[] bRoundType = new Byte[1];
                        Array.Copy(arrData, i, bRoundType, 0, bRoundType.Length);
                        Int32 roundType = bRoundType[0];
                        i += bRoundType.Length;

                        byte[] bRoundBits = new Byte[1];
                        Array.Copy(arrData, i, bRoundBits, 0, bRoundBits.Length);
                        Int32 roundBits = bRoundBits[0];
                        i += bRoundBits.Length;

                        byte[] bYearBit = new Byte[1];
                        Array.Copy(arrData, i, bYearBit, 0, bYearBit.Length);
                        Int32 yearBit = bYearBit[0];
                        i += bYearBit.Length;


                        byte[] bPackageWeightPercent = new Byte[1];
                        Array.Copy(arrData, i, bPackageWeightPercent, 0, bPackageWeightPercent.Length);
                        Int32 packageWeightPercent = bPackageWeightPercent[0];
                        i += bPackageWeightPercent.Length;


                        byte[] bPackagePricePercent = new Byte[1];
                        Array.Copy(arrData, i, bPackagePricePercent, 0, bPackagePricePercent.Length);
                        Int32 packagePricePercent = bPackagePricePercent[0];
                        i += bPackagePricePercent.Length;


                        byte[] bPrinterDensity = new Byte[1];
                        Array.Copy(arrData, i, bPrinterDensity, 0, bPrinterDensity.Length);
                        Int32 printerDensity = bPrinterDensity[0];
                        i += bPrinterDensity.Length;


                        byte[] bPrinterSpeed = new Byte[1];
                        Array.Copy(arrData, i, bPrinterSpeed, 0, bPrinterSpeed.Length);
                        Int32 printerSpeed = bPrinterSpeed[0];
                        i += bPrinterSpeed.Length;


                        byte[] bMinWeightAllow = new Byte[1];
                        Array.Copy(arrData, i, bMinWeightAllow, 0, bMinWeightAllow.Length);
                        Int32 minWeightAllow = bMinWeightAllow[0];
                        i += bMinWeightAllow.Length;


                        byte[] bTakePaperAlert = new Byte[1];
                        Array.Copy(arrData, i, bTakePaperAlert, 0, bTakePaperAlert.Length);
                        Int32 takePaperAlert = bTakePaperAlert[0];
                        i += bTakePaperAlert.Length;


                        byte[] bIsContinueTare = new Byte[1];
                        Array.Copy(arrData, i, bIsContinueTare, 0, bIsContinueTare.Length);
                        Int32 isContinueTare = bIsContinueTare[0];
                        i += bIsContinueTare.Length;


                        byte[] bDisplayTimeOut = new Byte[1];
                        Array.Copy(arrData, i, bDisplayTimeOut, 0, bDisplayTimeOut.Length);
                        Int32 displayTimeOut = bDisplayTimeOut[0];
                        
                        
                        // Replies without a host are not stored. AddDevs returns true only for a
                        // host's first reply in this search, so repeated probes store a host at
                        // most once per search.
                        if(!string.IsNullOrEmpty(host))
                        {
                            if (AddDevs(host))
                            {
                                // Replies are handled on pool threads at once: one at a time checks the
                                // table, takes max(id) and inserts.
                                lock (_LockObjectSearch)
                                {
                                    db1.DataLayer1.BeginTransaction();
                                    try
                                    {

                                        // A host already in MachineManger is neither inserted nor
                                        // reported through OnFindADevice; only new hosts raise the
                                        // event.
                                        if (db1.ReadRowsCount("Select *  from MachineManger where host=" + PublicDefine.QuotedStr(host)) <= 0)
                                        {
                                            // Raised inside the lock and the open transaction, so
                                            // a slow handler delays every other reply's insert.
                                            if (OnFindADevice != null) OnFindADevice(arrData, finddevs.Count);
                                            string sql = string.Empty;
                                            int maxid = 0;
                                            try
                                            {
                                                string maxidsql = " select max(id) from MachineManger";
                                                // The new id is max(id) + 1, and a max of 0 or a
                                                // result that doesn't parse gives 1. For existing
                                                // ids 1, 2 and 5, the new id is 6.
                                                maxid = int.Parse(db1.GetStr(maxidsql));

                                                if (maxid == 0)
                                                    maxid = 1;
                                                else
                                                    maxid = maxid + 1;
                                            }
                                            catch
                                            {
                                                maxid = 1;
                                            }
                                            // Stores the parsed settings with MachineTypeid 0,
                                            // mode 0 and an empty comname. mcvalid receives the
                                            // machine number and ScaleNo the scale number, and
                                            // host is written to both host and OldIP.
                                            sql = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo,\r\n PaperType, \r\n  DefaultLabel, \r\n  LcdDensity, \r\n  PrePrintMode, \r\n  PrePrintLen, \r\n  PluNameForceAlign, \r\n  IsZeroPrint, \r\n  AmountDotBits, \r\n  InputDotBits, \r\n  WeiUnit, \r\n  LabelAjust, \r\n  Mac, \r\n  SubMask, \r\n  GateWay, \r\n  RoundType, \r\n  RoundBits, \r\n  YearBit, \r\n  PackageWeightPercent, \r\n  PackagePricePercent, \r\n  PrinterDesity, \r\n  PrinterSpeed, \r\n  MinWeightAllow, \r\n  TakePaperAlert, \r\n  IsContinueTare, \r\n  DisplayTimeOut,\r\n  OldIP) " +
                                                "Values(" + maxid.ToString() + "," + PublicDefine.QuotedStr(name) + ",0,0,''," + baudRate.ToString() + "," + PublicDefine.QuotedStr(host) + "," + machineNum.ToString() + "," + scaleNum.ToString() +
                                                "," + paperType.ToString() + "," + defaultLabel.ToString() + "," + lcdDensity.ToString() + "," + preprintMode.ToString() + "," + preprintLen.ToString() + "," + pluNameAlign.ToString() + "," + isZeroPrint.ToString() +
                                                "," + amountDotBits.ToString() + "," + inputDotBits.ToString() + "," + weiUnit.ToString() + "," + labelAdjust.ToString() +
                                                "," + PublicDefine.QuotedStr(macaddr) + "," + PublicDefine.QuotedStr(subMask) + "," + PublicDefine.QuotedStr(gateway) + "," + roundType.ToString() +
                                                "," + roundBits.ToString() + "," + yearBit.ToString() + "," + packageWeightPercent.ToString() + "," + packagePricePercent.ToString() + "," + printerDensity.ToString() + "," + printerSpeed.ToString() +
                                                "," + minWeightAllow.ToString() + "," + takePaperAlert.ToString() + "," + isContinueTare.ToString() + "," + displayTimeOut.ToString() + "," + PublicDefine.QuotedStr(host) + ")";

                                            db1.PostRow(sql);
                                        }
                                    }
                                    catch
                                    {
                                        // A failure in the count, the id lookup or the insert
                                        // rolls back, and the exception is not passed on.
                                        db1.DataLayer1.RollbackTransaction();
                                    }
                                    finally
                                    {
                                        db1.DataLayer1.CommitTransaction();
                                    }
                                }
                            }
                        }  

                    }
                    catch
                    {
 
                    }
 
                }
            }
            catch
            {
            }

         }


        private string ScaleToIP(byte[] buffer)
        {
            string strRet = string.Empty;
            try
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                   strRet+= buffer[i].ToString() + ".";
                }
                strRet = strRet.Substring(0, strRet.Length - 1);
            }
            catch
            {

            }

           return strRet;
        }


      


        //判断IP是否存在，不存在则加入列表
        private bool AddDevs(string ip)
        {
            // Search also locks finddevs while clearing it, so two replies from the same host
            // can't both pass the check. Stored entries are trimmed before comparing, but ip
            // itself is not.
            lock (finddevs)
            {
                //IP去重
                for (int i = 0; i < finddevs.Count; i++)
                {
                    if (finddevs[i].Trim() == ip) return false;
                }

                //新IP增加到列表上
                finddevs.Add(ip);
                return true;
            }
        }  

        /// <summary>
        /// A null or empty IP means a broadcast search; otherwise only that address is probed.
        /// Clearing finddevs lets hosts from an earlier search be reported again, and StopSearch
        /// tells any running BeginSearch to return.
        /// </summary>
        public void Search(string IP)
        {
            lock (finddevs)
            {
                finddevs.Clear();
            }
            targetIP = IP;
            StopSearch();

            _DeviceList.Clear();
            ThreadPool.QueueUserWorkItem(BeginSearch);
        }

        /// <summary>
        /// Reports the DataBag to OnSendData, then sends it to port 5001 at strDeviceIP, or to the
        /// broadcast address when strDeviceIP is null or empty. A malformed IP or a socket error is
        /// not thrown but reported through OnSendDataError.
        /// </summary>
        public void SendDataByIP(Byte[] bArrSend, String strDeviceIP = null)
        {
            DataBag objDataBag = new DataBag();
            objDataBag.FromIP = GetLocalIpAddress();
            objDataBag.FromPort = _LocalPort;
            objDataBag.Buffer = bArrSend;
            objDataBag.TargetIP = strDeviceIP;
            objDataBag.TargetPort = _TargetDevicePort;
            objDataBag.GTime = DateTime.Now;
            OnSendData(objDataBag);

            try
            {
                IPAddress ipTarget = ((String.IsNullOrEmpty(strDeviceIP) == false) && (!strDeviceIP.Equals(""))) ? IPAddress.Parse(strDeviceIP) : IPAddress.Broadcast;
                _UDPClient.Send(bArrSend, bArrSend.Length, new IPEndPoint(ipTarget, _TargetDevicePort));
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the exception type and stack trace, not only the message.
                objDataBag.ErrorMessage = ex.ToString();
                OnSendDataError(objDataBag);
            }
        }

        /// <summary>
        /// Only clears the flag. A running BeginSearch notices it at its next check, which can come
        /// after a 500 ms wait, and the listener keeps running.
        /// </summary>
        public void StopSearch()
        {

            _SearchingSwitch = false;
           
        }
    }

    public class LocalPC
    {
        /// <summary>
        /// Returns the first port from 5000 to 5999 that PortIsAvailable reports free, or -1 if all
        /// are taken. Each candidate takes a fresh snapshot of ports in use; if 5000 and 5001 are
        /// busy, the result is 5002.
        /// </summary>
        public static int GetFirstAvailablePort()
        {  
            int MAX_PORT = 6000;
            int BEGIN_PORT = 5000; 
            for (int i = BEGIN_PORT; i < MAX_PORT; i++)
            {
                if (PortIsAvailable(i))
                {
                    return i;
                }
            }

            return -1;
        }  

        ///
        /// 获取本机IP
        /// 
        /// 本机IP
        public static string GetLocalIP()
        {
            try
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        return ip.ToString();
                    }
                }
            }
            catch { }
            return "";
        }

       

        String GetLocalIpAddress()
        {
            String ipAddress = "127.0.0.1";
            IPAddress[] ipAddressAll = Dns.GetHostAddresses(Dns.GetHostName());

            foreach (IPAddress item in ipAddressAll)
            {
                ipAddress = item.ToString();
                if (ipAddress != "127.0.0.1")
                {
                    return ipAddress;
                }
            }

            return ipAddress;
        } 
         
        /// <summary>
        /// True when port is absent from the TCP listener, UDP listener and TCP connection local
        /// ports that PortIsUsed collects.
        /// </summary>
        public static bool PortIsAvailable(int port)
        { 
            IList portsInUse = PortIsUsed();
            foreach (int usedPort in portsInUse)
            {
                if (usedPort == port)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Snapshot of the ports in use at call time. A port can appear more than once, which
        /// doesn't affect the lookup in PortIsAvailable.
        /// </summary>
        public static IList PortIsUsed()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] ipEndPoints = properties.GetActiveTcpListeners();
            IPEndPoint[] ipEndPoints1 = properties.GetActiveUdpListeners();
            TcpConnectionInformation[] tcpConnections = properties.GetActiveTcpConnections();
            IList allPorts = new ArrayList();
            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                allPorts.Add(endPoint.Port);
            }
            foreach (IPEndPoint endPoint in ipEndPoints1)
            {
                allPorts.Add(endPoint.Port);
            }
            foreach (TcpConnectionInformation conn in tcpConnections)
            {
                allPorts.Add(conn.LocalEndPoint.Port);
            }

            return allPorts;
        }
    }  

   
}
