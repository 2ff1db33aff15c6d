/*
 * Starts the desktop program. It loads settings and asks for a certificate once when no serial is
 * saved. It then reads a table from the MED database over OLE DB and shows it in frmChooseMEDPI,
 * whose chosen paths are shown in a message box. The static Config paths are set before the
 * chooser opens, since it resolves file names against MED_BACKUP_PATH.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Both calls must come before any form is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Config config = new Config();
            config.LoadConfig();
            if (string.IsNullOrEmpty(config.ECPSerialNum))
            {
                frmSelectEP frmEP = new frmSelectEP();
                // If the dialog is cancelled nothing is saved, and startup goes on with an empty
                // serial.
                if (frmEP.ShowDialog() == DialogResult.OK)
                {
                    config.ECPSerialNum = frmEP.selectedEP;
                    config.Save();
                }
            }

            Config.MED_DATABASE_PATH = Constants.App.PATH;
            Config.MED_BACKUP_PATH = Constants.ED.BACKUP;

            DataTable table = new DataTable();
            try
            {
                string connString = string.Format(Constants.SQL.CONNSTRING, Path.Combine(Config.MED_DATABASE_PATH, Constants.App.MED_DB_FILE));
                using (OleDbConnection conn = new OleDbConnection(connString))
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(Constants.SQL.LOG_PI_LAST_SEVEN_DT, conn))
                {
                    adapter.Fill(table);
                }
            }
            catch (Exception ex)
            {
                // Any failure to open or read the database ends the program here, before the
                // chooser is shown.
                MessageBox.Show("Не удалось прочитать базу МЭД: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frmChooseMEDPI frm = new frmChooseMEDPI();
            frm.dataGridView1.DataSource = table;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show(string.Join(Environment.NewLine, frm.selectedRow), "Выбранная ПИ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
