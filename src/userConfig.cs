/*
 * Keeps a web server port number in a static field and saves it as plain text in two files under
 * an application base directory. LoadWebPort reads the file under Bin first and falls back to the
 * text file, while SaveWebPort writes both files. BasePath picks the directory by the current
 * process name, and GetFullDirectoryPath adds the trailing backslash that lets the file names be
 * appended directly.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Web;

namespace CassiniDev
{
    public class userConfig
    {
        private static int _WebPort = 0;

        /// <summary>
        /// Both paths are computed once, when the class is first used, so BasePath runs in whatever
        /// process and request context exists at that moment.
        /// </summary>
        private static string iniConfigPath = BasePath + "Bin\\AspNet40.ini";
        private static string configPath = BasePath + "userConfig.txt";

        public static int WebPort
        {
            get { return userConfig._WebPort; }
            set { userConfig._WebPort = value; }
        }

        /// <summary>
        /// 加载 IIS 的端口号
        /// </summary>
        public static void LoadWebPort()
        {
            try
            {
                if (File.Exists(iniConfigPath))
                {
                    userConfig._WebPort = Convert.ToInt32(File.ReadAllText(iniConfigPath, Encoding.UTF8));
                }
                else if (File.Exists(configPath))
                {
                    userConfig._WebPort = Convert.ToInt32(File.ReadAllText(configPath, Encoding.UTF8));
                }
            }
            catch
            {
                // Reached when content like "abc" fails to convert or a read fails; if neither
                // file exists, the earlier value is kept instead.
                userConfig._WebPort = 0;
            }
        }
        /// <summary>
        /// 保存端口号
        /// </summary>
        /// <param name="port"></param>
        public static void SaveWebPort(int port)
        {
            try
            {
                // 写这里主要是为了在服务器模式
                userConfig._WebPort = port;
                File.WriteAllText(configPath, port.ToString(), Encoding.UTF8);
            }
            catch { }
            // A separate try means a failed write of the text file does not stop the write to Bin.
            try
            {
                File.WriteAllText(iniConfigPath, port.ToString(), Encoding.UTF8);
            }
            catch { }
        }

        public static string BasePath
        {
            get
            {
                // 这里主要是为了兼容，最主要的是给 aspnet 模式用
                Process process = Process.GetCurrentProcess();
                string pName = process.ProcessName.ToLower();
                // 对于桌面，WinForms，dll测试等
                string appRootDir = System.Windows.Forms.Application.StartupPath;
                if (pName == "aspnet_wp" || pName == "w3wp" || pName == "webdev.webserver" 
                    || pName == "iisexpress")
                {
                    if (HttpContext.Current != null)
                    {
                        // The trailing backslash from MapPath is trimmed here and added back by
                        // GetFullDirectoryPath.
                        appRootDir = HttpContext.Current.Server.MapPath("~/").TrimEnd(new char[] { '\\' });
                    }
                    else
                    {
                        // 对于 CassiniDev，或 IISWebServer4
                        //适用于web项目的web站点，IIS应用池不是[Classic .Net AppPool]或Classic模式的也适用
                        appRootDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(new char[] { '\\' });
                    }
                }
                
                return GetFullDirectoryPath(appRootDir);
            }
        }
        /// <summary> 
        /// 确保目录路径最后一但位是"\"
        /// </summary> 
        public static String GetFullDirectoryPath(String directoryPath)
        {
            // For "C:\app", LastIndexOf gives -1 against 5, so a backslash is appended; an empty
            // string gives -1 against -1 and stays empty.
            if (directoryPath.LastIndexOf(@"\") != directoryPath.Length - 1)
                directoryPath += @"\";
            return directoryPath;
        }
    }
}
