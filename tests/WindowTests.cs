using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CassiniDev.Tests
{
    public class WindowTests : IDisposable
    {
        private const string LongTitle = "A window title that runs on well past the forty-nine characters kept";
        private readonly Form[] forms;

        public WindowTests()
        {
            forms = new[] { "frpc one", "Second FRPC", LongTitle }
                .Select(title => new Form { Text = title })
                .ToArray();
            foreach (Form form in forms)
            {
                form.Show();
            }
            Application.DoEvents();
        }

        public void Dispose()
        {
            foreach (Form form in forms)
            {
                form.Dispose();
            }
        }

        private static IntPtr[] FindHandles(string title)
        {
            EnumWindowsInfo info = MyClassLibrary.GetEnumWindows(title);
            return info.WindowsHWnds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => (IntPtr)Convert.ToInt32(h))
                .ToArray();
        }

        [Fact]
        public void FindsWindowsByTitleIgnoringCase()
        {
            EnumWindowsInfo info = MyClassLibrary.GetEnumWindows("FRPC");

            Assert.Equal(2, info.WindowCount);
            string[] handles = info.WindowsHWnds.Split(',');
            Assert.Equal(2, handles.Length);
            Assert.Equal(new[] { "frpc one", "Second FRPC" },
                handles.Select(h => MyClassLibrary.GetWindowTitle((IntPtr)Convert.ToInt32(h))).OrderBy(t => t));
        }

        [Fact]
        public void NoMatchGivesNothingAndCanBeAskedAgain()
        {
            for (int i = 0; i < 2; i++)
            {
                EnumWindowsInfo info = MyClassLibrary.GetEnumWindows("no window has this title");

                Assert.Equal(0, info.WindowCount);
                Assert.Equal("", info.WindowsHWnds);
            }
        }

        [Fact]
        public void WindowTitleIsCutTo49Characters()
        {
            IntPtr handle = FindHandles("window title").Single();

            Assert.Equal(LongTitle.Substring(0, 49), MyClassLibrary.GetWindowTitle(handle));
        }

        [Fact]
        public void ShowHideFRPCHidesAndShowsOnlyFrpcWindows()
        {
            IntPtr[] frpc = FindHandles("frpc");
            IntPtr other = FindHandles("window title").Single();
            Assert.Equal(2, frpc.Length);

            MyClassLibrary.ShowHideFRPC(false);

            Assert.All(frpc, h => Assert.False(MyClassLibrary.ShowWindow(h, 0)));
            Assert.True(MyClassLibrary.ShowWindow(other, 10));

            MyClassLibrary.ShowHideFRPC(true);

            Assert.All(frpc, h => Assert.True(MyClassLibrary.ShowWindow(h, 10)));
        }
    }
}
