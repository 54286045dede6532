using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Diagnostics;

namespace CassiniDev
{
    public class MyClassLibrary
    {
        [DllImport("kernel32.dll", EntryPoint = "WinExec")]
        public static extern Int32 WinExec(String exeName, Int32 uCmdShow);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern Int32 SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        public static extern bool MoveWindow(int hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);//指定位置默认大小
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        public static extern  int EnumWindows(MyClassLibrary.EnumWindowsProc lpEnumFunc, IntPtr lParam);
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpText, int nCount);
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);//通过窗口句柄显示或者隐藏窗口

        public MyClassLibrary()
        {

        }
        /// <summary>
        /// 根据窗口标题查找窗口句柄
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static EnumWindowsInfo GetEnumWindows(string title)
        {
            EnumWindowsInfo windows = new EnumWindowsInfo();//EnumWindowsInfo是一个自定义类
            windows.WindowCount = 0;
            windows.FindWindowTitle = title;
            windows.WindowsHWnds = "";
            int size = Marshal.SizeOf(windows);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(windows, ptr, false);
                // EnumWindows can hand the callback only a pointer, so the search state travels as
                // a marshalled copy in unmanaged memory and is read back afterwards.
                MyClassLibrary.EnumWindows(new EnumWindowsProc(EnumWindowsCallback), ptr);
                windows = (EnumWindowsInfo)Marshal.PtrToStructure(ptr, typeof(EnumWindowsInfo));
                // Handles are joined as decimal numbers, each followed by a comma, e.g.
                // "132456,65782,"; trimming leaves "132456,65782", or an empty string when nothing
                // matched.
                windows.WindowsHWnds = windows.WindowsHWnds.Trim(',');
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return windows;
        }
        /// <summary>
        /// 获取窗口标题
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        public static string GetWindowTitle(IntPtr hWnd)
        {
            // Titles longer than 49 characters are cut off, so callers see only the first 49.
            StringBuilder myStringBuilder = new StringBuilder(50);
            MyClassLibrary.GetWindowText(hWnd, myStringBuilder, 50);
            string title = myStringBuilder.ToString();//返回文字
            myStringBuilder.Clear();
            myStringBuilder = null;
            return title;
        }

        /// <summary>
        /// Called once per top-level window; returning true keeps the enumeration going. A match is
        /// any non-empty title, truncated to 49 characters, that contains the search text ignoring
        /// case.
        /// </summary>
        private static bool EnumWindowsCallback(IntPtr hWnd, IntPtr lParam)
        {
            EnumWindowsInfo windows = (EnumWindowsInfo)Marshal.PtrToStructure(lParam, typeof(EnumWindowsInfo));
            StringBuilder myStringBuilder = new StringBuilder(50);
            GetWindowText(hWnd, myStringBuilder, 50);
            string title = myStringBuilder.ToString();
            myStringBuilder.Clear();
            myStringBuilder = null;
            if (!string.IsNullOrEmpty(title))
            {
                if (title.ToLower().Contains(windows.FindWindowTitle.ToLower()))
                {
                    windows.WindowCount++;
                    windows.WindowsHWnds += (int)hWnd + ",";
                    // Write the updated copy back, or later callbacks and the caller would not see
                    // the change; true releases the previous string copy first.
                    Marshal.StructureToPtr(windows, lParam, true);
                }
            }
            return true;
        }


        /// <summary>
        /// cmd执行命令并返回
        /// </summary>
        /// <param name="commands"></param>
        /// <param name="cmdPath"></param>
        /// <returns></returns>
        public static string ExecuteCmdReturn(string[] commands, string cmdPath)
        {
            //实例一个Process类，启动一个独立进程  
            System.Diagnostics.Process p = new System.Diagnostics.Process();

            //Process类有一个StartInfo属性，这个是ProcessStartInfo类，包括了一些属性和方法，下面我们用到了他的几个属性：  

            p.StartInfo.FileName = "cmd.exe";           //设定程序名  
            p.StartInfo.UseShellExecute = false;        //关闭Shell的使用  
            p.StartInfo.RedirectStandardInput = true;   //重定向标准输入  
            p.StartInfo.RedirectStandardOutput = true;  //重定向标准输出  
            p.StartInfo.RedirectStandardError = true;   //重定向错误输出   
            p.StartInfo.CreateNoWindow = true;          //设置不显示窗口 
                                                        //启动cmd窗口  


            p.Start();

            // Error output is drained in the background, so a full error pipe cannot block cmd.
            p.BeginErrorReadLine();

            // cd /d also switches drive; quotes are stripped so the path cannot end the quoted
            // argument early, and a null path becomes an empty one.
            p.StandardInput.WriteLine("cd /d \"" + (cmdPath ?? string.Empty).Replace("\"", string.Empty) + "\"");

            bool isExit = false;//是否跳出cmd命令行
            for (int i = 0; i < commands.Length; i++)
            {

                // Appending exit ends cmd after the last command, which closes its output so
                // ReadToEnd below can return.
                if (i == commands.Length - 1)//最后一条命令退出
                {
                    p.StandardInput.WriteLine(commands[i] + " &exit");
                    isExit = true; 
                }
                else
                {
                    p.StandardInput.WriteLine(commands[i]);
                }


            }

            // With an empty command list nothing has asked cmd to exit yet, so an exit is sent
            // here instead.
            if (!isExit)
            {
                System.Threading.Thread.Sleep(100);
                p.StandardInput.WriteLine("cls &exit");
            }

            //设置立即执行标准输入缓冲区命内容  
            p.StandardInput.AutoFlush = true;

            //获取cmd窗口的输出信息，也就是执行命令的输出信息  
            string output = p.StandardOutput.ReadToEnd();

            p.WaitForExit(5000);

            p.Close();
            return output;
        }

        /// <summary>
        /// 显示或者隐藏frp窗口
        /// </summary>
        /// <param name="show"></param>
        public static void ShowHideFRPC(bool show)
        {
            // Any failure, such as a handle string that fails to convert, is swallowed, so this
            // never throws.
            try
            {
                EnumWindowsInfo windows = GetEnumWindows("frpc");
                string[] hWnds = windows.WindowsHWnds.Split(',');
                foreach (string hWnd in hWnds)
                {
                    // Splitting an empty handle list yields one empty string, which is skipped
                    // here.
                    if (!string.IsNullOrEmpty(hWnd))
                    {
                        // 10 is SW_SHOWDEFAULT and 0 is SW_HIDE.
                        if (show)
                        {
                            MyClassLibrary.ShowWindow((IntPtr)(Convert.ToInt32(hWnd)), 10);//根据窗口句柄显示窗口 已经存在的窗口
                        }
                        else
                        {
                            MyClassLibrary.ShowWindow((IntPtr)(Convert.ToInt32(hWnd)), 0);//根据窗口句柄隐藏窗口 已经存在的窗口
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

    }

        
    }
