/*
 * Holds one interface choice for a device: a DeviceInterfaceOption value (default diONULL), the
 * caption shown with it and an upload flag, all as plain get/set properties.
 */
namespace velveRex.Class
{
    public class DeviceInterfaceItem
    {
        DeviceInterfaceOption option = DeviceInterfaceOption.diONULL;
        string caption = "";
        bool isupload=false;
        public bool IsUpload
        {
            get { return isupload; }
            set { isupload=value; }
        }
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
        public DeviceInterfaceOption Option
        {
            get { return option; }
            set { option = value; }
        }
    }
}
