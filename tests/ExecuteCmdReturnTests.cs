using System.IO;
using Xunit;

namespace CassiniDev.Tests
{
    public class ExecuteCmdReturnTests
    {
        [Fact]
        public void RunsCommandsInTheFolderAndReturnsTheirOutput()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "listed-file.txt"), "");

            string output = MyClassLibrary.ExecuteCmdReturn(new[] { "echo hello from cmd", "dir" }, folder);

            Directory.Delete(folder, true);
            Assert.Contains("hello from cmd", output);
            Assert.Contains("listed-file.txt", output);
        }

        [Fact]
        public void EmptyCommandListReturns()
        {
            Assert.NotNull(MyClassLibrary.ExecuteCmdReturn(new string[0], Path.GetTempPath()));
        }
    }
}
