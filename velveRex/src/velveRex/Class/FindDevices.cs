using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

namespace velveRex.Class
{
    /// <summary>
    /// The scales found in one search, with at most one entry per IP address.
    /// </summary>
    public class FindDevices : List<FindDeviceItem>
    {
        /// <summary>
        /// 通过IP地址查找记录
        /// </summary>
        /// <param name="ipaddress">要查找的IP地址</param>
        /// <returns></returns>
        public FindDeviceItem IndexOf(string ipaddress)
        {
            // Both sides are trimmed before comparing; an item whose ipaddr is null makes this
            // throw.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ipaddr.Trim() == ipaddress.Trim())
                    return this[i];
            }
            return null;
        }

        /// <summary>
        /// 加到秤列表
        /// </summary>
        /// <param name="buffer">秤返回的数据</param>
        public FindDeviceItem AddItems(byte[] buffer)
        {
            FindDeviceItem fitem = new FindDeviceItem();
            if (fitem.Execute(buffer))
            {
                // Replies repeat once per broadcast, so duplicates by IP are dropped and the item
                // already listed for that IP is returned.
                if (IndexOf(fitem.ipaddr) == null)
                    this.Add(fitem);
                return IndexOf(fitem.ipaddr);
            }
            return null;
        }

    }
}
