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
        public delegate void FindADviceHandler(Byte[] buffer, int Count);
        public delegate void SearchProgressChangedHandler(UInt32 iProgress);
        public delegate void SendDataErrorHandler(DataBag objDataBag);
        public delegate void SendDataHandler(DataBag objDataBag);
        public delegate void ReceiveUnknownDataHandler(DataBag objDataBag);

        public event ExceptionHandler OnException;
        public event FindADviceHandler OnFindADvice;
        public event ReceiveUnknownDataHandler OnReceiveUnknownData;

        public event SearchProgressChangedHandler OnSearchProgressChanged;
        public event SendDataHandler OnSendData;
        public event SendDataErrorHandler OnSendDataError;

        public int FindDevCount
        {
            get { return finddevs.Count; }
        }

        readonly int _BroadcastTimes = 20;
        ArrayList _DeviceList = ArrayList.Synchronized(new ArrayList());
        int _LocalPort = 8802;

        private static DeviceConfiger _DeviceSearcher;
        private static object _LockObject = new object();
        private static object _LockObjectSearch = new object(); 
        String _LastResetMacAddress;
        Boolean _SearchingSwitch = false;
        Boolean _ListeningSwitch = false;
        readonly int _SendInterval = 10;
        readonly int _SinglecastTimes = 1;

        readonly int _TagetDevicePort = 5001;
        UdpClient _UDPClient;


        /// <summary>
        /// DB 
        /// </summary>
        DbClass db1 = new DbClass();

        /// <summary>
        /// 要搜索的IP地址
        /// </summary>
        string ObjIP = string.Empty;

        List<string> finddevs = new List<string>();

        private DeviceConfiger()
        {
            // 控制线程
            ThreadPool.SetMaxThreads(3, 3);
        }

        private void BeginSearch(Object state)
        { 
            if(string.IsNullOrEmpty(ObjIP))
            {  string strIP = String.Empty;
                    StopSearch();
                    Thread.Sleep(100);

                    _DeviceList.Clear();
                    _SearchingSwitch = true;
                   

                    Int32 StartNode = 1;
                    Int32 EndNode = 254;
                    String[] strArrIP = GetLocalIpAddress().Split('.');
                    String ipHead = String.Format("{0}.{1}.{2}", strArrIP[0], strArrIP[1], strArrIP[2]);

                    int nTotalEndPoint = _BroadcastTimes + ((EndNode - StartNode + 1) * _SinglecastTimes);
                    float fUnitProgress = 100.0f / nTotalEndPoint;

                    try
                    {
                        Byte[] arrTemp = ScaleConverter.HexStr2ByteArr("03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04");

                        int iStep = 1;
                        for (int i = 1; i <= _BroadcastTimes; i++)
                        {
                            SendDataByIP(arrTemp, null);
                            if (OnSearchProgressChanged != null) OnSearchProgressChanged(Convert.ToUInt32(Math.Floor(fUnitProgress * iStep)));
                            iStep++;
                            if (_SearchingSwitch == false)
                            {
                                return;
                            }
                            
                            Thread.Sleep(500);
                        }

                        if (OnSearchProgressChanged != null) OnSearchProgressChanged(100);
                    }
                    catch
                    {
                    }
                   
            }
                else
                {
                    string deletediwhere = string.Empty;
                deletediwhere = "Delete from MachineManger where mode = 0 and host = " + PublicDefine.QuotedStr(ObjIP);
                db1.PostRow(deletediwhere);
                StopSearch();
                Thread.Sleep(100);

                _DeviceList.Clear();
                _SearchingSwitch = true;

                int nTotalEndPoint = _BroadcastTimes + _SinglecastTimes;
                float fUnitProgress = 100.0f / nTotalEndPoint;

                try
                {
                    Byte[] arrTemp = ScaleConverter.HexStr2ByteArr("03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04");

                    int iStep = 1;
                    for (int i = 1; i <= _SinglecastTimes; i++)
                    {
                        if (_SearchingSwitch == false)
                        {
                            return;
                        }
                        SendDataByIP(arrTemp, ObjIP);
                        if (OnSearchProgressChanged != null) OnSearchProgressChanged(Convert.ToUInt32(Math.Floor(fUnitProgress * iStep)));
                        iStep++;

                        if (_SearchingSwitch == false)
                        {
                            return;
                        }
                        Thread.Sleep(_SendInterval);
                    }


                    Thread.Sleep(500);
                    if (OnSearchProgressChanged != null) OnSearchProgressChanged(100);
                }
               
                catch
                {
                }
            }
        }


        private bool CheckData(byte[] arrTemp)
        {
            bool boolRet = true;
            try
            {

                if (!CRC16.DataCRC(ref arrTemp, (Byte)arrTemp.Length))
                {
                    boolRet = false;
                }


            }
            catch (Exception)
            {

                boolRet = false;
            }

            return boolRet;
        }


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

        public static byte[] crc16(byte[] data)
        {
            byte[] result = new byte[data.Length + 2];
            int wCRCWord = 0xFFFF;

            int CRC16 = 0xA001;
            for (int loop = 0; loop < data.Length; loop++)
            {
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
            return new byte[] { (byte)(wCRCWord & 0xff), (byte)(wCRCWord >> 8) };
        }  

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

        public ArrayList GetDeviceList()
        {
            return _DeviceList;
        }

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

        public void Init()
        {
            InitUdpClient();
            _ListeningSwitch = true;
            ThreadPool.QueueUserWorkItem(ListenMessagePort);
        }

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

        private void ListenMessagePort(Object state)
        {
            IPEndPoint remoteIPEndPoint = null;
            while (true)
            {
                if (_ListeningSwitch == false)
                {
                    break;
                }
                try
                {
                    byte[] arrReceivedData = _UDPClient.Receive(ref remoteIPEndPoint);

                    DataBag objDataBag = new DataBag();
                    objDataBag.FromIP = remoteIPEndPoint.Address.ToString();
                    objDataBag.FromPort = remoteIPEndPoint.Port;
                    objDataBag.Buffer = arrReceivedData;
                    objDataBag.GTime = DateTime.Now;

                    ThreadPool.QueueUserWorkItem(ProcessData, objDataBag);
                }
                catch (ObjectDisposedException oe)
                {
                    if (_ListeningSwitch == false)
                    {
                        break;
                    }
                    InitUdpClient();
                    if (OnException != null) OnException(oe.Message);
                }
                catch (SocketException ex)
                {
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
            try
            {
                DataBag objDataBag = (DataBag)objBag;
                Byte[] arrData = objDataBag.Buffer;
                Boolean boolCheckOK = false;

                Byte[] arrData4Bytes = new Byte[4];
                Array.Copy(arrData, 5, arrData4Bytes, 0, arrData4Bytes.Length);
                string str4Bytes = ScaleConverter.ByteArr2HexStr(arrData4Bytes).Replace(" ", "");

                if (str4Bytes == null || (!str4Bytes.Equals("000B8004")))
                {
                    return;
                }

                if (arrData[0] == (Byte)0x03)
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
                       
                        int i = 17;

                        byte[] byMacNum = new Byte[8];
                        Array.Copy(arrData, i, byMacNum, 0, byMacNum.Length);
                        long lmacid = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(byMacNum, 0));
                        i += byMacNum.Length;


                        byte[] byModelName = new Byte[60];
                        Array.Copy(arrData, i, byModelName, 0, byModelName.Length);
                        String modelName = byModelName.Length > 0 ? ScaleConverter.AscByteArrStr(byModelName) : "";
                        int zindex = modelName.IndexOf("\0");
                        if (zindex > -1) modelName = modelName.Substring(0, zindex);
                        i += byModelName.Length;


                        byte[] byiphost = new Byte[4];
                        Array.Copy(arrData, i, byiphost, 0, byiphost.Length);
                        string shost = byiphost.Length > 0 ? ScaleToIP(byiphost) : "";
                        i += byiphost.Length;

                        byte[] byipvalid = new Byte[4];
                        Array.Copy(arrData, i, byipvalid, 0, byipvalid.Length);
                        int ipvalid = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byipvalid, 0));
                        i += byipvalid.Length;

                        byte[] byport = new Byte[2];
                        Array.Copy(arrData, i, byport, 0, byport.Length);
                        int iport = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(byport, 0));
                        i += byport.Length;


                        byte[] bsoftver = new Byte[1];
                        Array.Copy(arrData, i, bsoftver, 0, bsoftver.Length);
                        Int32 softver = (int)bsoftver[0];
                        i += bsoftver.Length;



                        byte[] bfunctionmode = new Byte[1];
                        Array.Copy(arrData, i, bfunctionmode, 0, bfunctionmode.Length);
                        Int32 functionmode = (int)bfunctionmode[0];
                        i += bfunctionmode.Length;


                        byte[] blabeltype = new Byte[1];
                        Array.Copy(arrData, i, blabeltype, 0, blabeltype.Length);
                        Int32 labeltype = (int)blabeltype[0];
                        i += blabeltype.Length;


                        byte[] bcurlabel = new Byte[1];
                        Array.Copy(arrData, i, bcurlabel, 0, bcurlabel.Length);
                        Int32 curlabel = (int)bcurlabel[0];
                        i += bcurlabel.Length;


                        byte[] bLCDDensity = new Byte[1];
                        Array.Copy(arrData, i, bLCDDensity, 0, bLCDDensity.Length);
                        Int32 LCDDensity = (int)bLCDDensity[0];
                        i += bLCDDensity.Length;


                        byte[] bLabelAdjust = new Byte[1];
                        Array.Copy(arrData, i, bLabelAdjust, 0, bLabelAdjust.Length);
                        Int32 LabelAdjust = (int)bLabelAdjust[0];
                        i += bLabelAdjust.Length;


                        byte[] bLeadValue = new Byte[1];
                        Array.Copy(arrData, i, bLeadValue, 0, bLeadValue.Length);
                        Int32 LeadValue = (int)bLeadValue[0];
                        i += bLeadValue.Length;


                        byte[] bPrePrintCommand = new Byte[1];
                        Array.Copy(arrData, i, bPrePrintCommand, 0, bPrePrintCommand.Length);
                        Int32 PrePrintCommand = (int)bPrePrintCommand[0];
                        i += bPrePrintCommand.Length;


                        byte[] bPrePrintLen = new Byte[1];
                        Array.Copy(arrData, i, bPrePrintLen, 0, bPrePrintLen.Length);
                        Int32 PrePrintLen = (int)bPrePrintLen[0];
                        i += bPrePrintLen.Length;


                        byte[] bPluNameAlign = new Byte[1];
                        Array.Copy(arrData, i, bPluNameAlign, 0, bPluNameAlign.Length);
                        Int32 PluNameAlign = (int)bPluNameAlign[0];
                        i += bPluNameAlign.Length;


                        byte[] bIsZeroPrint = new Byte[1];
                        Array.Copy(arrData, i, bIsZeroPrint, 0, bIsZeroPrint.Length);
                        Int32 IsZeroPrint = (int)bIsZeroPrint[0];
                        i += bIsZeroPrint.Length;

                        byte[] bMacAddr = new Byte[6];
                        Array.Copy(arrData, i, bMacAddr, 0, bMacAddr.Length);
                        string macaddr = ScaleConverter.BytesToMac(bMacAddr);
                        i += bMacAddr.Length;

                        byte[] bIPAddr = new Byte[4];
                        Array.Copy(arrData, i, bIPAddr, 0, bIPAddr.Length);
                        string ipaddr = bIPAddr.Length > 0 ? ScaleToIP(bIPAddr) : "";
                        i += bIPAddr.Length;

                        byte[] bSubMast = new Byte[4];
                        Array.Copy(arrData, i, bSubMast, 0, bSubMast.Length);
                        string submast = bSubMast.Length > 0 ? ScaleToIP(bSubMast) : "";
                        i += bSubMast.Length;


                        byte[] bGateWayt = new Byte[1];
                        Array.Copy(arrData, i, bGateWayt, 0, bGateWayt.Length);
                        Int32 gateway = (int)bGateWayt[0];
                        i += bGateWayt.Length;

                        byte[] bRoundType = new Byte[1];
                        Array.Copy(arrData, i, bRoundType, 0, bRoundType.Length);
                        Int32 roundtype = (int)bRoundType[0];
                        i += bRoundType.Length;

                        byte[] bRoundBits = new Byte[1];
                        Array.Copy(arrData, i, bRoundBits, 0, bRoundBits.Length);
                        Int32 roundbits = (int)bRoundBits[0];
                        i += bRoundBits.Length;


                        byte[] bReserved1 = new Byte[1];
                        Array.Copy(arrData, i, bReserved1, 0, bReserved1.Length);
                        Int32 Reserved1 = (int)bReserved1[0];
                        i += bReserved1.Length;


                        byte[] bReserved2 = new Byte[1];
                        Array.Copy(arrData, i, bReserved2, 0, bReserved2.Length);
                        Int32 Reserved2 = (int)bReserved2[0];
                        i += bReserved2.Length;


                        byte[] bReserved3 = new Byte[1];
                        Array.Copy(arrData, i, bReserved3, 0, bReserved3.Length);
                        Int32 Reserved3 = (int)bReserved3[0];
                        i += bReserved3.Length;


                        byte[] bReserved4 = new Byte[1];
                        Array.Copy(arrData, i, bReserved4, 0, bReserved4.Length);
                        Int32 Reserved4 = (int)bReserved4[0];
                        i += bReserved4.Length;


                        byte[] bReserved5 = new Byte[1];
                        Array.Copy(arrData, i, bReserved5, 0, bReserved5.Length);
                        Int32 Reserved5 = (int)bReserved5[0];
                        i += bReserved5.Length;


                        byte[] bReserved6 = new Byte[1];
                        Array.Copy(arrData, i, bReserved6, 0, bReserved6.Length);
                        Int32 Reserved6 = (int)bReserved6[0];
                        i += bReserved6.Length;


                        byte[] bReserved7 = new Byte[1];
                        Array.Copy(arrData, i, bReserved7, 0, bReserved7.Length);
                        Int32 Reserved7 = (int)bReserved7[0];
                        i += bReserved7.Length;


                        byte[] bReserved8 = new Byte[1];
                        Array.Copy(arrData, i, bReserved8, 0, bReserved8.Length);
                        Int32 Reserved8 = (int)bReserved8[0];
                        
                        
                        if(!string.IsNullOrEmpty(shost))
                        {
                            if (AddDevs(shost))
                            {
                                // Replies are handled on pool threads at once: one at a time checks the
                                // table, takes max(id) and inserts.
                                lock (_LockObjectSearch)
                                {
                                    db1.DataLayer1.BeginTransaction();
                                    try
                                    {

                                        if (db1.ReadRowsCount("Select *  from MachineManger where host=" + PublicDefine.QuotedStr(shost)) <= 0)
                                        {
                                            if (OnFindADvice != null) OnFindADvice(arrData, finddevs.Count);
                                            string sql = string.Empty;
                                            int maxid = 0;
                                            try
                                            {
                                                string maxidsql = " select max(id) from MachineManger";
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
                                            sql = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo,\r\n PaperType, \r\n  DefaultLabel, \r\n  LcdDensity, \r\n  PrePrintMode, \r\n  PrePrintLen, \r\n  PluNameForceAlign, \r\n  IsZeroPrint, \r\n  AmountDotBits, \r\n  InputDotBits, \r\n  WeiUnit, \r\n  LabelAjust, \r\n  Mac, \r\n  SubMask, \r\n  GateWay, \r\n  RoundType, \r\n  RoundBits, \r\n  YearBit, \r\n  PackageWeightPercent, \r\n  PackagePricePercent, \r\n  PrinterDesity, \r\n  PrinterSpeed, \r\n  MinWeightAllow, \r\n  TakePaperAlert, \r\n  IsContinueTare, \r\n  DisplayTimeOut,\r\n  OldIP) " +
                                                "Values(" + maxid.ToString() + "," + PublicDefine.QuotedStr(modelName) + ",0,0,''," + ipvalid.ToString() + "," + PublicDefine.QuotedStr(shost) + "," + lmacid.ToString() + "," + iport.ToString() +
                                                "," + softver.ToString() + "," + functionmode.ToString() + "," + labeltype.ToString() + "," + curlabel.ToString() + "," + LCDDensity.ToString() + "," + LabelAdjust.ToString() + "," + LeadValue.ToString() +
                                                "," + PrePrintCommand.ToString() + "," + PrePrintLen.ToString() + "," + PluNameAlign.ToString() + "," + IsZeroPrint.ToString() +
                                                "," + PublicDefine.QuotedStr(macaddr) + "," + PublicDefine.QuotedStr(ipaddr) + "," + PublicDefine.QuotedStr(submast) + "," + gateway.ToString() +
                                                "," + roundtype.ToString() + "," + roundbits.ToString() + "," + Reserved1.ToString() + "," + Reserved2.ToString() + "," + Reserved3.ToString() + "," + Reserved4.ToString() +
                                                "," + Reserved5.ToString() + "," + Reserved6.ToString() + "," + Reserved7.ToString() + "," + Reserved8.ToString() + "," + PublicDefine.QuotedStr(shost) + ")";

                                            db1.PostRow(sql);
                                        }
                                    }
                                    catch
                                    {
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

        public void Search(string IP)
        {
            lock (finddevs)
            {
                finddevs.Clear();
            }
            ObjIP = IP;
            StopSearch();

            _DeviceList.Clear();
            ThreadPool.QueueUserWorkItem(BeginSearch);
        }

        public void SendDataByIP(Byte[] bArrSend, String strDeviceIP = null)
        {
            DataBag objDataBag = new DataBag();
            objDataBag.FromIP = GetLocalIpAddress();
            objDataBag.FromPort = _LocalPort;
            objDataBag.Buffer = bArrSend;
            objDataBag.TargetIP = strDeviceIP;
            objDataBag.TargetPort = _TagetDevicePort;
            objDataBag.GTime = DateTime.Now;
            OnSendData(objDataBag);

            try
            {
                IPAddress ipTarget = ((String.IsNullOrEmpty(strDeviceIP) == false) && (!strDeviceIP.Equals(""))) ? IPAddress.Parse(strDeviceIP) : IPAddress.Broadcast;
                _UDPClient.Send(bArrSend, bArrSend.Length, new IPEndPoint(ipTarget, _TagetDevicePort));
            }
            catch (Exception ex)
            {
                objDataBag.ErrorMessage = ex.ToString();
                OnSendDataError(objDataBag);
            }
        }

        public void StopSearch()
        {

            _SearchingSwitch = false;
           
        }
    }

    public class LocalPC
    {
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
