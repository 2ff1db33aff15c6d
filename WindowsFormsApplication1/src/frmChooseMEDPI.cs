/*
 * Dialog that shows message-log rows in a grid the caller fills, draws an icon in the button
 * column, and opens a row's backup file in Internet Explorer when that icon is clicked. On OK it
 * collects the chosen rows' file paths into selectedRow for the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WindowsFormsApplication1.Properties;
namespace WindowsFormsApplication1
{
	public partial class frmChooseMEDPI : Form
	{
		/// <summary>
		/// Stays empty when the dialog is cancelled or OK is pressed with no selection.
		/// </summary>
		public List<string> selectedRow = new List<string>();
		void DataGridView1CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0) // только для столбцов
				return; // ничего не делаем и выходим
			if (dataGridView1.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0) {
				// The default cell is painted first and the icon is drawn on top; Handled stops
				// the grid from painting over it. A 16-pixel icon in a 20-pixel cell starts 2
				// pixels in.
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				int lw = Resources.explorer.Width;
				int lh = Resources.explorer.Height;
				int lx = e.CellBounds.Left + (e.CellBounds.Width - lw) / 2;
				int ly = e.CellBounds.Top + (e.CellBounds.Height - lh) / 2;
				if (dataGridView1.Columns[e.ColumnIndex].Name == "InfoExplorer")
				{
					e.Graphics.DrawImage(Resources.explorer, new Rectangle(lx, ly, lw, lh));
				}
				e.Handled = true;
			}
		}
		public frmChooseMEDPI()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		void FrmChooseMEDPILoad(object sender, EventArgs e)
		{
		}
		void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dataGridView1.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
			{
				if (dataGridView1.Columns[e.ColumnIndex].Name == "InfoExplorer")
				{
					string html = dataGridView1.Rows[e.RowIndex].Cells["BackupFile"].Value.ToString();
					System.Diagnostics.Process pr = new System.Diagnostics.Process();
					pr.EnableRaisingEvents = false;
					pr.StartInfo.FileName = "iexplore";
					// Quotes are stripped and the whole path is then quoted, so a path with spaces
					// reaches the browser as one argument.
					pr.StartInfo.Arguments = "\"" + html.Replace("\"", "") + "\"";
					pr.Start();
					pr.Dispose();
				}
			}
		}
		void Button1Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count == 0) {
				// Replaces the OK that the button set before raising Click, so the caller sees
				// Cancel.
				this.DialogResult = DialogResult.Cancel;
			} else {
				for (int x = 0; x < dataGridView1.SelectedRows.Count; x++)
				{
					string file = dataGridView1.SelectedRows[x].Cells["BackupFile"].Value.ToString();
					// A value that is not an existing path is taken as a file name under the OUT
					// subfolder of Config.MED_BACKUP_PATH.
					if (!System.IO.File.Exists(file))
						file = System.IO.Path.Combine(Config.MED_BACKUP_PATH, "OUT", file);
					selectedRow.Add(file);
				}
			}
		}
		void Button2Click(object sender, EventArgs e)
		{
		}
	}
}
