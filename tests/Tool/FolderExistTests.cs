/*
 * Builds a reception folder step by step under a random temp folder and checks that
 * FolderExist.CheckFolderExist reports a different message id at each stage. Once the folder holds
 * sequence folders 1 and 2, each with a file, it returns no error and a latest sequence of 2.
 */
using System.IO;
using lanvaRen.Tool.Util;
using log4net;
using Xunit;

namespace lanvaRen.Tests.Tool
{
    public class FolderExistTests
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(FolderExistTests));

        [Fact]
        public void ReceptionFolderMustHoldSequenceFoldersOneToN()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "12345678901");
            try
            {
                // Messages are "【id】" followed by the resource text.
                Assert.StartsWith("【T_WAR004】", FolderExist.CheckFolderExist(root, logger).ErrorMessage);

                Directory.CreateDirectory(root);
                Assert.StartsWith("【T_WAR005】", FolderExist.CheckFolderExist(root, logger).ErrorMessage);

                // Two sub-folders must be named 1 and 2: "3" leaves a gap.
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, "1")).FullName, "a.xml"), "");
                Directory.CreateDirectory(Path.Combine(root, "3"));
                Assert.StartsWith("【T_WAR006】", FolderExist.CheckFolderExist(root, logger).ErrorMessage);

                // Renaming to 2 closes the gap, but folder 2 is still empty while folder 1 holds
                // a.xml, so a fourth message is expected; writing a file into it next clears the
                // error.
                Directory.Move(Path.Combine(root, "3"), Path.Combine(root, "2"));
                Assert.StartsWith("【T_WAR007】", FolderExist.CheckFolderExist(root, logger).ErrorMessage);

                File.WriteAllText(Path.Combine(root, "2", "a.xml"), "");
                var ok = FolderExist.CheckFolderExist(root, logger);
                Assert.Null(ok.ErrorMessage);
                Assert.Equal(2, ok.LatestSequenceNumber);
            }
            finally
            {
                // The random parent is removed rather than the reception folder, so the whole temp
                // tree goes; it does not exist if the first assertion failed.
                var parent = Path.GetDirectoryName(root);
                if (Directory.Exists(parent))
                {
                    Directory.Delete(parent, true);
                }
            }
        }
    }
}
