using System.IO;
using Xunit;

namespace CassiniDev.Tests
{
    public class userConfigTests
    {
        private static readonly string binFolder = userConfig.BasePath + "Bin";
        private static readonly string iniPath = binFolder + "\\AspNet40.ini";
        private static readonly string txtPath = userConfig.BasePath + "userConfig.txt";

        public userConfigTests()
        {
            File.Delete(txtPath);
            if (Directory.Exists(binFolder))
            {
                Directory.Delete(binFolder, true);
            }
        }

        [Fact]
        public void SavedPortLoadsBack()
        {
            userConfig.SaveWebPort(8123);
            userConfig.WebPort = 0;

            userConfig.LoadWebPort();

            Assert.Equal(8123, userConfig.WebPort);
            Assert.Equal("8123", File.ReadAllText(txtPath));
        }

        [Fact]
        public void BinIniWinsOverUserConfigTxt()
        {
            Directory.CreateDirectory(binFolder);
            File.WriteAllText(iniPath, "9001");
            File.WriteAllText(txtPath, "8002");

            userConfig.LoadWebPort();

            Assert.Equal(9001, userConfig.WebPort);
        }

        [Fact]
        public void FileWithoutNumberGivesZero()
        {
            File.WriteAllText(txtPath, "no port");
            userConfig.WebPort = 5;

            userConfig.LoadWebPort();

            Assert.Equal(0, userConfig.WebPort);
        }

        [Fact]
        public void BasePathIsAFolderEndingInOneBackslash()
        {
            string basePath = userConfig.BasePath;

            Assert.EndsWith("\\", basePath);
            Assert.False(basePath.EndsWith("\\\\"));
            Assert.True(Directory.Exists(basePath));
            Assert.Equal("a\\", userConfig.GetFullDirectoryPath("a"));
            Assert.Equal("a\\", userConfig.GetFullDirectoryPath("a\\"));
        }
    }
}
