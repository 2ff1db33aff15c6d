namespace WindowsFormsApplication1
{
	partial class frmChooseMEDPI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.ProcessedAt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SpecVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FmtVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PIDocumentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BackupFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InfoExplorer = new System.Windows.Forms.DataGridViewButtonColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
			this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ProcessedAt, 
				this.SpecVersion, 
				this.FmtVersion, 
				this.PIDocumentID, 
				this.BackupFile, 
				this.InfoExplorer});
			this.dataGridView1.Location = new System.Drawing.Point(16, 11);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(646, 241);
			this.dataGridView1.TabIndex = 22;
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
			this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridView1CellPainting);
			//
			// button2
			//
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Image = global::WindowsFormsApplication1.Properties.Resources.cancle;
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button2.Location = new System.Drawing.Point(352, 272);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(118, 30);
			this.button2.TabIndex = 21;
			this.button2.Text = "Отмена";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			//
			// button1
			//
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Image = global::WindowsFormsApplication1.Properties.Resources.ok;
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point(197, 272);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(123, 30);
			this.button1.TabIndex = 20;
			this.button1.Text = "ОК";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			//
			// ProcessedAt
			//
			this.ProcessedAt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ProcessedAt.DataPropertyName = "ProcessedAt";
			this.ProcessedAt.HeaderText = "Время подготовки";
			this.ProcessedAt.Name = "ProcessedAt";
			this.ProcessedAt.ReadOnly = true;
			this.ProcessedAt.Width = 115;
			//
			// SpecVersion
			//
			this.SpecVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.SpecVersion.DataPropertyName = "SpecVersion";
			this.SpecVersion.HeaderText = "Спецификаци";
			this.SpecVersion.Name = "SpecVersion";
			this.SpecVersion.ReadOnly = true;
			this.SpecVersion.Width = 101;
			//
			// FmtVersion
			//
			this.FmtVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.FmtVersion.DataPropertyName = "FmtVersion";
			this.FmtVersion.HeaderText = "Формат";
			this.FmtVersion.Name = "FmtVersion";
			this.FmtVersion.ReadOnly = true;
			this.FmtVersion.Width = 74;
			//
			// PIDocumentID
			//
			this.PIDocumentID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PIDocumentID.DataPropertyName = "PIDocumentID";
			this.PIDocumentID.HeaderText = "Рег номер ПИ";
			this.PIDocumentID.Name = "PIDocumentID";
			this.PIDocumentID.ReadOnly = true;
			//
			// BackupFile
			//
			this.BackupFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.BackupFile.DataPropertyName = "BackupFile";
			this.BackupFile.HeaderText = "Файл";
			this.BackupFile.Name = "BackupFile";
			this.BackupFile.ReadOnly = true;
			this.BackupFile.Width = 61;
			//
			// InfoExplorer
			//
			this.InfoExplorer.FillWeight = 20F;
			this.InfoExplorer.HeaderText = "";
			this.InfoExplorer.Name = "InfoExplorer";
			this.InfoExplorer.ReadOnly = true;
			this.InfoExplorer.Width = 20;
			//
			// frmChooseMEDPI
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(674, 308);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseMEDPI";
			this.ShowIcon = false;
			this.Text = "Выберите предварительную информацию";
			this.Load += new System.EventHandler(this.FrmChooseMEDPILoad);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.DataGridViewTextBoxColumn ProcessedAt;
		private System.Windows.Forms.DataGridViewTextBoxColumn SpecVersion;
		private System.Windows.Forms.DataGridViewTextBoxColumn FmtVersion;
		private System.Windows.Forms.DataGridViewTextBoxColumn PIDocumentID;
		private System.Windows.Forms.DataGridViewTextBoxColumn BackupFile;
		private System.Windows.Forms.DataGridViewButtonColumn InfoExplorer;
		public  System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		
		#endregion
	}
}
