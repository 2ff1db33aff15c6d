/*
 * Runs Renewsnake.Update against a Python update server started on localhost, reached through
 * http_proxy, with a timer that answers its message boxes. The server folder holds app/Prog with
 * version.txt at 2.0 and a random setup.exe. The test then checks that a lower version is
 * downloaded, an equal version is refused, and an unknown program is reported as an error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using renewsnake;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RenewsnakeTests
{
    [Fact]
    public void UpdateDownloadsSetupOnlyWhenTheServerHasANewerVersion()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string app = Path.Combine(folder, "app", "Prog");
        Directory.CreateDirectory(app);
        File.WriteAllText(Path.Combine(app, "version.txt"), "2.0");
        byte[] setup = new byte[200000];
        new Random(1).NextBytes(setup);
        File.WriteAllBytes(Path.Combine(app, "setup.exe"), setup);
        string location = Path.Combine(folder, "downloaded.exe");

        // Binding port 0 lets the system pick a free port; the listener is stopped so the server
        // can take that port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/update-server.py");
        Process process = Process.Start(new ProcessStartInfo("python3", $"\"{server}\" \"{folder}\" {port}") { UseShellExecute = false });
        System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
        try
        {
            // Waits up to 50 × 100 ms, five seconds, for the server to accept connections.
            for (int i = 0; i < 50 && !CanConnect(port); i++)
                Thread.Sleep(100);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

            // Answers each message box as a user would: Yes to the question, OK to the rest.
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, whose message loop keeps running
            // inside each modal message box.
            answerer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Boxes already given a result are skipped so each one is recorded once; the
                    // break answers one box per tick.
                    if (form.GetType().Name != "MessageBoxForm" || form.DialogResult != DialogResult.None)
                        continue;
                    captions.Add(form.Text);
                    form.DialogResult = form.Text == "Вопрос" ? DialogResult.Yes : DialogResult.OK;
                    break;
                }
            };
            answerer.Start();

            Assert.True(Renewsnake.Update("Prog", "1.0", location));
            Assert.Equal(setup, File.ReadAllBytes(location));
            Assert.Equal(new[] { "Вопрос", "Обновление" }, captions);

            captions.Clear();
            Assert.False(Renewsnake.Update("Prog", "2.0", location));
            Assert.Equal(new[] { "Обновление" }, captions);

            captions.Clear();
            Assert.False(Renewsnake.Update("Other", "1.0", location));
            Assert.Equal(new[] { "Ошибка" }, captions);
        }
        finally
        {
            answerer.Dispose();
            // The server is killed and the folder removed even when an assertion fails.
            process.Kill();
            Directory.Delete(folder, true);
        }
    }

    static bool CanConnect(int port)
    {
        try
        {
            using (new TcpClient("127.0.0.1", port))
                return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }
}
