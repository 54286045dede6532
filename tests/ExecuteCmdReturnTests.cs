using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
        public void ReturnsWhenTheCommandsWriteMoreErrorsThanThePipeHolds()
        {
            string missing = string.Join(" ", Enumerable.Range(0, 3000).Select(i => "missing-file-" + i));

            Task<string> run = Task.Run(() => MyClassLibrary.ExecuteCmdReturn(new[] { "dir " + missing, "echo done" }, Path.GetTempPath()));

            Assert.True(run.Wait(TimeSpan.FromSeconds(30)));
            Assert.Contains("done", run.Result);
        }

        [Fact]
        public void EmptyCommandListReturns()
        {
            Assert.NotNull(MyClassLibrary.ExecuteCmdReturn(new string[0], Path.GetTempPath()));
        }
    }
}
