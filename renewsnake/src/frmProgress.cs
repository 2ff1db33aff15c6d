/*
 * A modal dialog downloads the installer for progname to location as soon as it loads, shows
 * speed, percent and megabytes, and closes itself by setting DialogResult. Both fields must be set
 * before ShowDialog. The stopwatch started in Load feeds the speed figure and is reset on
 * completion.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.IO;

namespace renewsnake
{
    public class frmProgress : Form
    {
        public Label labelDownloaded;
        public Label labelPerc;
        public Label labelSpeed;
        public ProgressBar progressBar;

        public string progname;
        public string location;

        private IContainer components = null;

        Stopwatch sw = new Stopwatch();

        public frmProgress()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProgress));
            progressBar = new ProgressBar();
            labelDownloaded = new Label();
            labelPerc = new Label();
            labelSpeed = new Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 12);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(387, 23);
            progressBar.TabIndex = 0;
            // 
            // labelDownloaded
            // 
            labelDownloaded.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            labelDownloaded.Location = new Point(12, 38);
            labelDownloaded.Name = "labelDownloaded";
            labelDownloaded.Size = new Size(387, 25);
            labelDownloaded.TabIndex = 1;
            labelDownloaded.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPerc
            // 
            labelPerc.Location = new Point(12, 63);
            labelPerc.Name = "labelPerc";
            labelPerc.Size = new Size(387, 25);
            labelPerc.TabIndex = 2;
            labelPerc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelSpeed
            // 
            labelSpeed.Location = new Point(12, 89);
            labelSpeed.Name = "labelSpeed";
            labelSpeed.Size = new Size(387, 25);
            labelSpeed.TabIndex = 3;
            labelSpeed.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 126);
            this.Controls.Add(labelSpeed);
            this.Controls.Add(labelPerc);
            this.Controls.Add(labelDownloaded);
            this.Controls.Add(progressBar);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Загрузка обновления";
            this.Load += new EventHandler(frmProgress_Load);
            this.ResumeLayout(false);
        }
        
        private void frmProgress_Load(object sender, EventArgs e)
        {
            using ( WebClient wc = new WebClient() )
            {
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                Uri URL = new Uri(string.Format(Const.URL_APP, progname));

                // Any earlier file at the target path is removed before downloading.
                if (File.Exists(location))
                    File.Delete(location);

                sw.Start();
                try
                {
                    // Starts the download and returns at once; progress and completion arrive
                    // through the two handlers wired above.
                    wc.DownloadFileAsync(URL, location);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("При проверки обновления возникло исключение: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting DialogResult on a modal form closes it, so Update sees a non-OK
                    // result and returns false.
                    DialogResult = DialogResult.No;
                }
            }
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Average speed since Load: 1,048,576 bytes after 2 seconds gives 1024 / 2 = "512.00
            // kb/s".
            labelSpeed.Text = string.Format("{0} kb/s", (e.BytesReceived / 1024d / sw.Elapsed.TotalSeconds).ToString("0.00"));
            // ProgressPercentage runs from 0 to 100, matching the bar's default range.
            progressBar.Value = e.ProgressPercentage;
            labelPerc.Text = e.ProgressPercentage.ToString() + "%";
            // Bytes are shown in megabytes: 5,242,880 bytes becomes "5.00".
            labelDownloaded.Text = string.Format("{0} MB's / {1} MB's", (e.BytesReceived / 1024d / 1024d).ToString("0.00"), (e.TotalBytesToReceive / 1024d / 1024d).ToString("0.00"));
            
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Stops and zeroes the stopwatch.
            sw.Reset();

            if (e.Cancelled)
            {
                MessageBox.Show("Скачивание обновления было отменено.", "Обновление", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.No;
            }
            else if (e.Error != null)
            {
                MessageBox.Show("При проверки обновления возникло исключение: " + e.Error.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.No;
            }
            else
            {
                MessageBox.Show("Обновление успешно скачано.", "Обновление", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only this branch makes Update return true.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
