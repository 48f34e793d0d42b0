/*
 * Searches the local network for scales by UDP broadcast. Start opens a socket on a free port and
 * runs two threads. SendThread sends the query to Address on port 5001 once a second and reports
 * progress. RecvThread parses each reply into Devs through FindDevices.AddItems and raises OnData.
 * Sending ends after Timeout plus one rounds or on a socket error; Stop closes the socket and
 * aborts both threads. OnComplete fires from the send thread as it leaves. All three events are
 * raised on these worker threads, not on the caller's thread.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Threading;

namespace velveRex.Class
{
    public delegate void OnReceiveData(FindDevices items);//发现秤时侯触发的事件
    public delegate void OnReceiveProgressData(int newProgress);//查找进度 
    public delegate void OnReceiveComplete();//查找完成

    public class broadcaststocket
    {
        public event OnReceiveData OnData;
        public event OnReceiveProgressData OnProgress;
        public event OnReceiveComplete OnComplete;//完成时侯触发的事件

       
        private FindDevices found = new FindDevices();
        private Thread recvThread = null;
        private Thread sendThread = null;
        private UdpClient client = null;

        public FindDevices Devs { get { return found; } }

        private int port = 5001;
        /// <summary>
        /// Counts extra one-second rounds: with 10, the query goes out 11 times and progress
        /// reports 0 to 10.
        /// </summary>
        private int timeout = 10;
        public int Timeout { get { return timeout; } set { timeout = value; } }

        private string address = "255.255.255.255";
        /// <summary>
        /// The address the query is sent to; the limited broadcast address unless set.
        /// </summary>
        public string Address { get { return address; } set { address = value; } }

        /// <summary>
        /// hex转换为字节数组
        /// </summary>
        /// <param name="hexString">十六进制的字符串，可以包含空格</param>
        /// <returns></returns>
        public byte[] HexStr2ByteArr(string hexString)
        {
            // Spaces are removed, and a lone digit is padded, so "A" becomes 0A. Each pair of hex
            // digits then becomes one byte: "03 ff" gives 0x03, 0xFF.
            hexString = hexString.Replace(" ", "");

            if (hexString.Length == 1)
            {
                hexString = "0" + hexString;
            }

            if ((hexString.Length % 2) != 0)
            {
                hexString += " ";
            }

            byte[] rtArr = new byte[hexString.Length / 2];
            for (int i = 0; i < rtArr.Length; i++)
            {
                rtArr[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return rtArr;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Each search starts from an empty list and a new socket on an ephemeral port, so
            // replies sent to that port reach RecvThread. A search still running is stopped
            // first.
            Stop();
            found.Clear();
            try
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            finally { client = null; }
            // Port 0 lets the system pick a free port. EnableBroadcast must be set for sends to a
            // broadcast address such as the default.
            client = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            client.EnableBroadcast = true;
            //启动搜索线程
            sendThread = new Thread(SendThread);
            sendThread.Start();
            recvThread = new Thread(RecvThread);
            recvThread.Start();
        }

        /// <summary>
        /// 结束
        /// </summary>
        public void Stop()
        {
            // Closing the socket makes a pending Receive in RecvThread throw, so that thread
            // leaves through its catch.
            if(client!=null)
            {
                client.Close();
                client = null;
            }
            if (recvThread != null) recvThread.Abort();
            if (sendThread != null) sendThread.Abort();
        } 

        private void SendThread()
        {
            try
            {
                IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(address), port);
                // The query is sent to UDP port 5001 on Address; bytes 5 to 8 carry the tag that
                // Execute checks for in replies.
                byte[] buff = HexStr2ByteArr("03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04");
                int sendct = 0;
                while (true)
                {
                    try
                    {
                        if (sendThread.ThreadState != System.Threading.ThreadState.Running) break;
                        client.Send(buff, buff.Length, ipe);
                        Thread.Sleep(1000);
                        // Progress is reported after each send and one-second wait, starting from
                        // 0.
                        if (OnProgress != null) OnProgress(sendct);
                        sendct++;
                        if (sendct > this.timeout) {
                            break; //超时停止
                         }
                    }
                    catch { break; }
                }
            }
            finally {
                // Runs whether the loop ends by timeout or by an error in Send.
                if (OnComplete != null) OnComplete();
            }
        }

        private void RecvThread()
        {
            // Receive fills ipe with each sender's address, but items are keyed by the IP inside
            // the reply, not by this one.
            IPEndPoint ipe = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                try
                {
                    if (recvThread.ThreadState != System.Threading.ThreadState.Running) return;
                    byte[] reply = client.Receive(ref ipe);
                    found.AddItems(reply);
                    // Listeners get the whole list, not just the new item, and OnData is raised
                    // even when the reply repeats an IP already listed.
                    if (OnData != null) OnData(found);
                }
                catch { return; }
            }
        }

        
    }
}
