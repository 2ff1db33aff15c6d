/*
 * Lists the current user's personal-store certificates that have a private key, have not yet
 * expired and have a key algorithm parameter string of at least 6 characters. Load fills a
 * DataTable with one row per such certificate and binds it to the grid. A double-click on a row
 * copies that row's serial and algorithm into public fields and closes the dialog with OK. Callers
 * should read the fields only after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Dialog listing the current user's signing certificates; after OK, selectedEP holds the
    /// chosen serial number and algorithm holds its signature algorithm name.
    /// </summary>
    public class frmSelectEP : Form
    {
        /// <summary>
        /// Frees the designer-created components only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.datagridEP = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.idSer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idAlg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idOrg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.datagridEP)).BeginInit();
            this.SuspendLayout();
            // 
            // datagridEP
            // 
            this.datagridEP.AllowUserToAddRows = false;
            this.datagridEP.AllowUserToDeleteRows = false;
            this.datagridEP.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.datagridEP.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.datagridEP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridEP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.idSer,
            this.idAlg,
            this.idDate,
            this.idOrg,
            this.idName});
            this.datagridEP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagridEP.Location = new System.Drawing.Point(0, 0);
            this.datagridEP.Name = "datagridEP";
            this.datagridEP.ReadOnly = true;
            this.datagridEP.RowHeadersVisible = false;
            this.datagridEP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagridEP.Size = new System.Drawing.Size(647, 262);
            this.datagridEP.TabIndex = 3;
            this.datagridEP.DoubleClick += new System.EventHandler(this.datagridEP_DoubleClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column1.DataPropertyName = "Image";
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 19;
            // 
            // idSer
            // 
            this.idSer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.idSer.DataPropertyName = "idSer";
            this.idSer.HeaderText = "Серийный номер";
            this.idSer.Name = "idSer";
            this.idSer.ReadOnly = true;
            this.idSer.Width = 108;
            // 
            // idAlg
            // 
            this.idAlg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.idAlg.DataPropertyName = "idAlg";
            this.idAlg.HeaderText = "Алгоритм";
            this.idAlg.Name = "idAlg";
            this.idAlg.ReadOnly = true;
            this.idAlg.Width = 81;
            // 
            // idDate
            // 
            this.idDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.idDate.DataPropertyName = "idDate";
            this.idDate.HeaderText = "Дата окончания";
            this.idDate.Name = "idDate";
            this.idDate.ReadOnly = true;
            this.idDate.Width = 105;
            // 
            // idOrg
            // 
            this.idOrg.DataPropertyName = "idOrg";
            this.idOrg.HeaderText = "Организация";
            this.idOrg.Name = "idOrg";
            this.idOrg.ReadOnly = true;
            // 
            // idName
            // 
            this.idName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.idName.DataPropertyName = "idName";
            this.idName.HeaderText = "Информация о сертификате";
            this.idName.Name = "idName";
            this.idName.ReadOnly = true;
            // 
            // frmSelectEP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 262);
            this.Controls.Add(this.datagridEP);
            this.Name = "frmSelectEP";
            this.ShowIcon = false;
            this.Text = "Выбор ЭП";
            this.Load += new System.EventHandler(this.frmSelectEP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.datagridEP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components = null;
        private DataGridView datagridEP;
        private DataGridViewImageColumn Column1;
        private DataGridViewTextBoxColumn idSer;
        private DataGridViewTextBoxColumn idAlg;
        private DataGridViewTextBoxColumn idDate;
        private DataGridViewTextBoxColumn idOrg;
        private DataGridViewTextBoxColumn idName;
        DataTable dtEP = new DataTable();
        /// <summary>
        /// Stays null until a double-click succeeds, so a cancelled dialog leaves both public
        /// fields unset.
        /// </summary>
        public string selectedEP;
        public string algorithm;
        public frmSelectEP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the table before binding so the grid columns find their DataPropertyName matches;
        /// the column order here must match the order of values in Rows.Add.
        /// </summary>
        private void frmSelectEP_Load(object sender, EventArgs e)
        {
            dtEP.Columns.Add("Image", typeof(Bitmap));
            dtEP.Columns.Add("idSer", typeof(string));
            dtEP.Columns.Add("idOrg", typeof(string));
            dtEP.Columns.Add("idName", typeof(string));
            dtEP.Columns.Add("idAlg", typeof(string));
            dtEP.Columns.Add("idDate", typeof(string));
            // Grid columns match table columns by DataPropertyName, not position, so the table's
            // order (idOrg before idAlg) can differ from the grid's display order.
            datagridEP.DataSource = dtEP;

            // Opening with OpenExistingOnly throws rather than creating the personal store if it
            // is absent.
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
            
            string strSubject, O;
            foreach (X509Certificate2 cert in store.Certificates)
            {
                // Skips certificates without a private key, already expired ones, and those whose
                // key algorithm parameter string is shorter than 6 characters.
                if (cert.HasPrivateKey == false) continue;
                 // GetExpirationDateString gives local time in the current culture, which
                 // DateTime.Parse reads back, so the comparison with DateTime.Now stays in local
                 // time.
                 if ( DateTime.Parse(cert.GetExpirationDateString())<= DateTime.Now)continue;
                 if (cert.GetKeyAlgorithmParametersString().Length < 6) continue;
                 strSubject = cert.SubjectName.Name;
                 O = "";
                 if (strSubject.IndexOf("CN=") >= 0)
                 {
                     // Takes the CN value up to the next comma. For "O=X, CN=Ivanov, C=RU" this
                     // gives "Ivanov"; with no later comma, it takes the rest of the string.
                     O = strSubject.Substring(strSubject.IndexOf("CN="));
                     int comma = O.IndexOf(",");
                     O = comma >= 3 ? O.Substring(3, comma - 3) : O.Substring(3);
                 }
 
                // The idOrg cell receives the extracted CN value, and idName receives the full
                // subject string.
                dtEP.Rows.Add(new object[] {
                 WindowsFormsApplication1.Properties.Resources.usb,                
                 cert.SerialNumber,
                 O,
                 cert.SubjectName.Name,
                 cert.SignatureAlgorithm.FriendlyName,
                 cert.GetExpirationDateString()
                 }); 
                
            }
            // The rows already hold copied strings and the image, so the grid stays filled after
            // the store is closed.
            store.Close();


        }

        /// <summary>
        /// Any failure, such as no selected row, is swallowed and leaves the dialog open with the
        /// previous values.
        /// </summary>
        private void datagridEP_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Cells are looked up by grid column name. These names match the table column
                // names, so renaming either side breaks the lookup and the failure is silently
                // caught.
                selectedEP = datagridEP.SelectedRows[0].Cells["idSer"].Value.ToString();
                algorithm = datagridEP.SelectedRows[0].Cells["idAlg"].Value.ToString();
                // Setting DialogResult on a modally shown form closes it and returns OK to the
                // ShowDialog caller.
                DialogResult = DialogResult.OK;
            }
            catch
            { }
        }

    }
}
