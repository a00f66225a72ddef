/*
 * Runs the update checker against a local server process and records which of the checker's events
 * fire. The fixture is created once for UpdateTests and killed when the class's tests are done. It
 * walks up from the test binaries to the folder holding IMGManager.sln, builds stubs/UpdateServer
 * with dotnet, and starts it on the port taken from the settings URL. It then waits until a TCP
 * connection to that port succeeds. Check subscribes to the manager's events, pumps the Windows
 * Forms message loop until End fires, and returns the events raised as space-separated words. Two
 * tests point the URL at port 1 and restore it in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using XSystem.Core;
using XSystem.Update;
using XSystem.Update.Checker;
using XSystem.Update.Properties;
using Xunit;

namespace IMGManager.Tests
{
    /// <summary>
    /// Starts the stand-in update server (stubs/UpdateServer) on the port that the settings' URL names.
    /// </summary>
    public class UpdateServerFixture : IDisposable
    {
        /// <summary>
        /// The server keeps running until Dispose kills it.
        /// </summary>
        private readonly Process server;

        public UpdateServerFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "IMGManager.sln")))
                root = Path.GetDirectoryName(root);
            int port = new Uri(Settings.Default.XSystem_Update_Checker_CheckForNewVersion).Port;
            string output = Path.Combine(Path.GetTempPath(), "UpdateServer");
            // WaitForExit ensures the build output exists before the server is started from it.
            Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(root, "stubs", "UpdateServer") + "\" -o \"" + output + "\"") { UseShellExecute = false }).WaitForExit();
            // The port is passed as the only argument after the DLL path.
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(output, "UpdateServer.dll") + "\" " + port) { UseShellExecute = false });
            // Up to 600 tries 200 ms apart, about two minutes, for the server to start listening.
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    new TcpClient("localhost", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    public class UpdateTests : IClassFixture<UpdateServerFixture>
    {
        /// <summary>
        /// This settings key is used with the Settings.Default indexer to overwrite the checker's
        /// URL.
        /// </summary>
        private const string Url = "XSystem_Update_Checker_CheckForNewVersion";

        /// <summary>
        /// Checks and, as the program's window would, handles the answer on this thread; gives the events that were raised.
        /// </summary>
        private static string Check(CheckForNewVersionManager manager, bool useCachedData)
        {
            // Each event appends a word, so "new " becomes "new" after Trim.
            string raised = "";
            bool ended = false;
            manager.HasNewVersionAvailable += delegate { raised += "new "; };
            manager.NewVersionNotAvailable += delegate { raised += "none "; };
            // A null exception is recorded as "error" and a real one as "exception".
            manager.Error += delegate(Exception ex) { raised += ex == null ? "error " : "exception "; };
            manager.End += delegate { ended = true; };
            // The message loop pumped below runs anything the manager posts to this context on the
            // test thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            manager.Check(useCachedData);
            Stopwatch watch = Stopwatch.StartNew();
            // If End never fires within 30 seconds, Assert.True fails.
            while (!ended && watch.ElapsedMilliseconds < 30000)
                Application.DoEvents();
            Assert.True(ended);
            return raised.Trim();
        }

        [Fact]
        public void Check_AsksTheServerWhetherANewerVersionIsOut()
        {
            // The server reports 1.1 as newer for FileVersionID 1, and reports no new version for
            // 2.
            CheckForNewVersionManager manager = new CheckForNewVersionManager { FileVersionID = 1 };
            Assert.Equal("new", Check(manager, false));
            Assert.Equal("http://localhost:5080/downloads/IMGManager-1.1.zip", manager.Info.NewFileUrl);
            Assert.Equal("1.1", manager.Info.NewVersion);

            manager = new CheckForNewVersionManager { FileVersionID = 2 };
            Assert.Equal("none", Check(manager, false));
            Assert.Null(manager.Info.NewFileUrl);
        }

        [Fact]
        public void CheckWithinADay_ReadsTheCacheFileWithoutAskingTheServer()
        {
            string url = Settings.Default.XSystem_Update_Checker_CheckForNewVersion;
            // The cache is saved and the last check is marked as now, while the URL points at a
            // port with no server. A "new" result for FileVersionID 2, which the real server
            // answers with "none", can then only come from the cached NewFileUrl.
            ObjectXMLSerializer<CheckForNewVersionInfo>.Save(new CheckForNewVersionInfo { Name = "Cached", NewFileUrl = "http://localhost/new.zip" }, CheckForNewVersionManager.CacheFilePath);
            Settings.Default.LastCheckedForNewVersionDate = DateTime.Now;
            Settings.Default[Url] = "http://localhost:1/nothing.asmx";
            try
            {
                CheckForNewVersionManager manager = new CheckForNewVersionManager { FileVersionID = 2 };
                Assert.Equal("new", Check(manager, true));
                Assert.Equal("Cached", manager.Info.Name);
            }
            finally
            {
                // Settings.Default is shared, so the URL is restored even when the test fails,
                // letting the other tests reach the server.
                Settings.Default[Url] = url;
            }
        }

        [Fact]
        public void Check_WithoutAFileVersionIDThrows_AndAServerThatDoesNotAnswerRaisesError()
        {
            // Without a FileVersionID, Check throws straight away instead of raising Error.
            Assert.ThrowsAny<Exception>(() => new CheckForNewVersionManager().Check(false));

            string url = Settings.Default.XSystem_Update_Checker_CheckForNewVersion;
            Settings.Default[Url] = "http://localhost:1/nothing.asmx";
            try
            {
                // A server that does not answer raises Error with a non-null exception, and End
                // still fires.
                Assert.Equal("exception", Check(new CheckForNewVersionManager { FileVersionID = 1 }, false));
            }
            finally
            {
                Settings.Default[Url] = url;
            }
        }
    }
}
