using System;
using System.Linq;
using System.Windows.Forms;

namespace CassiniDev.Example
{
    /// <summary>
    /// Example.exe TITLE TEXT FOLDER PORT COMMAND…: calls each of the library's jobs once.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Form form = new Form { Text = args[0] };
            form.Show();
            Application.DoEvents();

            EnumWindowsInfo windows = MyClassLibrary.GetEnumWindows(args[1]);
            Console.WriteLine("{0} window(s) hold \"{1}\":", windows.WindowCount, args[1]);
            foreach (string h in windows.WindowsHWnds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Console.WriteLine("  {0}: {1}", h, MyClassLibrary.GetWindowTitle((IntPtr)Convert.ToInt32(h)));
            }

            MyClassLibrary.ShowHideFRPC(false);
            MyClassLibrary.ShowHideFRPC(true);
            Console.WriteLine("frpc windows hidden, then shown again");

            Console.WriteLine("Output of the commands in {0}:", args[2]);
            Console.WriteLine(MyClassLibrary.ExecuteCmdReturn(args.Skip(4).ToArray(), args[2]));

            userConfig.SaveWebPort(Convert.ToInt32(args[3]));
            userConfig.WebPort = 0;
            userConfig.LoadWebPort();
            Console.WriteLine("Port saved and loaded back: {0}, under {1}", userConfig.WebPort, userConfig.BasePath);
            form.Dispose();
        }
    }
}
