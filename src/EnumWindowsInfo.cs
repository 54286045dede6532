using System.Runtime.InteropServices;

namespace CassiniDev
{
    /// <summary>
    /// 按标题查找窗口的结果：窗口数和以逗号分隔的窗口句柄
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class EnumWindowsInfo
    {
        public int WindowCount;
        public string FindWindowTitle;
        public string WindowsHWnds;
    }
}
