/*
 * Exercises WindowsFormsApplication1: settings saved to and loaded from the program's settings
 * file, the certificate dialog over a temporary certificate store, and the chooser dialog's
 * selection and browser launch. Dialogs are driven from their Shown event, which fires inside
 * ShowDialog's message loop. Protected DataGridView handlers are invoked through reflection to act
 * as a user would. WithSettingsFile puts back whatever settings file existed before each case.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

public class WindowsFormsApplication1Tests
{
    [Fact]
    public void SettingsSavedAreLoadedBackWithoutSpacesInTheSerial()
    {
        WithSettingsFile(null, () =>
        {
            // The serial is saved with spaces and must load back as 01AB2C.
            Config saved = new Config { ECPSerialNum = "01 AB 2C", ReceivePeriod = "5", GOST2012 = "1" };
            saved.edusers.Add(new EdUser("login", "secret", "sender", "participant", "http://server"));
            saved.Save();

            Config loaded = new Config();
            loaded.LoadConfig();
            Assert.Equal("01AB2C", loaded.ECPSerialNum);
            Assert.Equal("5", loaded.ReceivePeriod);
            Assert.Equal("1", loaded.GOST2012);
            EdUser user = Assert.Single(loaded.edusers);
            Assert.Equal(new[] { "login", "secret", "sender", "participant", "http://server" },
                new[] { user.login, user.password, user.SenderInformation, user.ParticipantID, user.ServerUrl });
        });
    }

    [Fact]
    public void LoadingStopsAtAMissingSettingAndFillsMissingUserFieldsWithEmptyText()
    {
        // This file has no ReceivePeriod, so loading stops there. ReceivePeriod keeps 2 and
        // GOST2012 keeps 0 though the file holds 1, while the earlier serial 12 34 still loads as
        // 1234.
        WithSettingsFile("<SETTINGS><ECPSerialNum>12 34</ECPSerialNum><GOST2012>1</GOST2012></SETTINGS>", () =>
        {
            Config config = new Config();
            config.LoadConfig();
            Assert.Equal("1234", config.ECPSerialNum);
            Assert.Equal("2", config.ReceivePeriod);
            Assert.Equal("0", config.GOST2012);
        });
        // A USER with only LOGIN and SERVER loads with empty text in the other three fields.
        WithSettingsFile("<SETTINGS><ECPSerialNum/><ReceivePeriod>3</ReceivePeriod><GOST2012>0</GOST2012>" +
                         "<USERS><USER><LOGIN>me</LOGIN><SERVER>http://s</SERVER></USER></USERS></SETTINGS>", () =>
        {
            Config config = new Config();
            config.LoadConfig();
            EdUser user = Assert.Single(config.edusers);
            Assert.Equal(new[] { "me", "", "", "", "http://s" },
                new[] { user.login, user.password, user.SenderInformation, user.ParticipantID, user.ServerUrl });
        });
    }

    [Fact]
    public void CertificateDialogListsOnlyUsableSigningCertificatesAndDoubleClickChoosesOne()
    {
        string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Pointing XDG_CONFIG_HOME at a new temporary folder gives certmgr and the dialog an empty
        // certificate store under it.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        string certs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "certs");
        foreach (string name in new[] { "good", "expired", "plain", "nokey" })
        {
            Run("certmgr", $"-add -c My \"{certs}/{name}.cer\"");
            if (name != "nokey")
                Run("certmgr", $"-importKey -c -p 1 My \"{certs}/{name}.pfx\"");
        }
        // The store folder is My; the MY link lets it be found under the upper-case name too.
        Run("ln", $"-s My \"{home}/.mono/certs/MY\"");
        X509Certificate2 good = new X509Certificate2(Path.Combine(certs, "good.cer"));

        frmSelectEP dialog = new frmSelectEP();
        dialog.Shown += (s, e) =>
        {
            DataGridView grid = (DataGridView)dialog.Controls["datagridEP"];
            // Only good.cer, of the four certificates added, may appear in the grid.
            DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(new object[] { good.SerialNumber, "Ivanov Ivan", "sha256RSA", good.GetExpirationDateString() },
                new[] { row.Cells["idSer"].Value, row.Cells["idOrg"].Value, row.Cells["idAlg"].Value, row.Cells["idDate"].Value });
            row.Selected = true;
            // OnDoubleClick is protected, so it is invoked through reflection with the row
            // selected; the dialog then closes with OK.
            Raise(grid, "OnDoubleClick", EventArgs.Empty);
        };
        Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        Assert.Equal(good.SerialNumber, dialog.selectedEP);
        Assert.Equal("sha256RSA", dialog.algorithm);
        Directory.Delete(home, true);
    }

    [Fact]
    public void ChoosingPreparedEntriesResolvesBareNamesUnderBackupOutAndOpensRowsInTheBrowser()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        string existing = Path.Combine(folder, "kept as is.xml");
        File.WriteAllText(existing, "<ED/>");
        // Bare file names are resolved under this static path, so it is set before the dialogs
        // open.
        Config.MED_BACKUP_PATH = Path.Combine(folder, "BACKUP");

        DataTable table = new DataTable();
        foreach (string column in new[] { "ProcessedAt", "BackupFile", "PIDocumentID", "SpecVersion", "FmtVersion" })
            table.Columns.Add(column);
        // Row 0 names a full path to an existing file, and row 1 only a file name.
        table.Rows.Add("2026-12-01 10:00", existing, "PI-1", "1", "1");
        table.Rows.Add("2026-12-02 10:00", "bare.xml", "PI-2", "1", "1");

        frmChooseMEDPI chosen = Choose(table, grid =>
        {
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;
        }, DialogResult.OK);
        // The full path is kept and the bare name becomes BACKUP/OUT/bare.xml. Sorting by length
        // keeps the check independent of the order selectedRow lists them in.
        Assert.Equal(new[] { existing, Path.Combine(folder, "BACKUP", "OUT", "bare.xml") },
            chosen.selectedRow.OrderBy(path => path.Length).ToArray());

        // With nothing selected, button1 closes the dialog with Cancel and selectedRow is empty.
        Assert.Empty(Choose(table, grid => { }, DialogResult.Cancel).selectedRow);

        // A click on a data cell, as a user makes it, chooses that cell's row.
        frmChooseMEDPI clicked = Choose(table, grid =>
        {
            // The press lands 2 pixels inside the top-left corner of row 1's PIDocumentID cell,
            // and down then up are raised as one click.
            Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["PIDocumentID"].Index, 1, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
            Raise(grid, "OnMouseDown", click);
            Raise(grid, "OnMouseUp", click);
        }, DialogResult.OK);
        Assert.Equal(new[] { Path.Combine(folder, "BACKUP", "OUT", "bare.xml") }, clicked.selectedRow);

        string log = Path.Combine(folder, "iexplore.log");
        // The browser launch is checked through the file named by IEXPLORE_LOG. Clicking row 0's
        // InfoExplorer cell must write that row's path and a newline there.
        Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
        Choose(table, grid =>
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.Columns["InfoExplorer"].Index, 0)),
            DialogResult.Cancel);
        // The launch runs in a separate process, so the test waits up to five seconds for the log
        // to appear.
        for (int i = 0; i < 50 && !File.Exists(log); i++)
            Thread.Sleep(100);
        Assert.Equal(existing + "\n", File.ReadAllText(log));
        Directory.Delete(folder, true);
    }

    /// <summary>Shows the dialog bound as the program binds it, acts on its grid, then clicks OK.</summary>
    static frmChooseMEDPI Choose(DataTable table, Action<DataGridView> act, DialogResult expected)
    {
        frmChooseMEDPI dialog = new frmChooseMEDPI();
        dialog.dataGridView1.DataSource = table;
        dialog.Shown += (s, e) =>
        {
            // The grid selects a row when it is bound, so the selection is cleared before the
            // action runs.
            dialog.dataGridView1.ClearSelection();
            act(dialog.dataGridView1);
            ((Button)dialog.Controls["button1"]).PerformClick();
        };
        Assert.Equal(expected, dialog.ShowDialog());
        return dialog;
    }

    static void Raise(Control control, string method, EventArgs args)
    {
        // Looks up the protected DataGridView method by name and exact argument type, then calls
        // it on the control.
        typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
            .Invoke(control, new object[] { args });
    }

    static void Run(string command, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            // Standard output is read to the end before WaitForExit so a full pipe cannot stall
            // the child; a nonzero exit fails the test.
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
    }

    /// <summary>Runs the action with the program's settings file holding the given text (none for null), then puts the file back.</summary>
    static void WithSettingsFile(string content, Action action)
    {
        string path = Constants.Settings.PATH;
        string before = File.Exists(path) ? File.ReadAllText(path) : null;
        try
        {
            // The file is deleted first so that null content leaves no settings file at all;
            // finally restores the earlier text, or no file.
            File.Delete(path);
            if (content != null)
                File.WriteAllText(path, content);
            action();
        }
        finally
        {
            File.Delete(path);
            if (before != null)
                File.WriteAllText(path, before);
        }
    }
}
