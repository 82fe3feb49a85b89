/*
 * Binds a data grid to one table of the rule DataSet that clsXML_IO loads from the folder named in
 * the registry settings, and Save writes that DataSet back to the same folder. The four version
 * buttons are built in InitializeComponent and shown only for Versions. Each of them opens a modal
 * dialog through RunDialog, which disposes it and reloads the rules. Every handler shows its
 * exceptions in a message box with the module and method name.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace CensusExtract
{
	/// <summary>
	/// Edits the rules in the stored XML folder. sFormType names the table the grid opens on:
	/// "Recode" or "Versions". The grid follows the relations, so from a version the user reaches
	/// its census types, years and rules. Only the Versions editor shows the version dialogs.
	/// </summary>
	public class frmEditXML : System.Windows.Forms.Form
	{
		/// <summary>
		/// Table name for the grid's DataMember and the title suffix; only the exact string
		/// "Versions" shows the version buttons.
		/// </summary>
		private string msFormType;
		/// <summary>
		/// Read once at construction, so loading and saving in this window keep using the folder
		/// that was set when it opened.
		/// </summary>
		private string msPath;
		private System.Windows.Forms.DataGrid dgRules;
		private System.Windows.Forms.Button btnCopyVersion;
		private System.Windows.Forms.Button btnDeleteVersion;
		private System.Windows.Forms.Button btnCopyCensusType;
		private System.Windows.Forms.Button btnCopyCensusYear;

		public string sModule = @"frmEditXML.cs";
		private String sCaption = String.Empty;
		/// <summary>
		/// The grid is bound to this object's DataSet, so cell edits land there and btnSave_Click
		/// writes through the same instance.
		/// </summary>
		clsXML_IO ru = new clsXML_IO();
		//---------------------------------------------------------------
		public frmEditXML(string sFormType)
		{
			InitializeComponent();

			msFormType = sFormType;
			this.Text = "Edit " + msFormType;
			sCaption = this.Text + " Error";
			clsRegistry_IO ri = new clsRegistry_IO();
			msPath = ri.GetXML_Path();
			ri = null;

			bool bVersions = (msFormType == "Versions");
			btnCopyVersion.Visible = bVersions;
			btnDeleteVersion.Visible = bVersions;
			btnCopyCensusType.Visible = bVersions;
			btnCopyCensusYear.Visible = bVersions;

			this.LoadGrid();
		} // frmEditXML
		//---------------------------------------------------------------
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Called with the same folder that LoadGrid read from.
				ru.UpdateXML(msPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnSave_Click
		//---------------------------------------------------------------
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnClose_Click
		//---------------------------------------------------------------
		private void btnCopyVersion_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This string chooses the dialog's mode; the grid is reloaded afterwards whether
				// the dialog was confirmed or cancelled.
				this.RunDialog(new frmVesion("Copy"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnCopyVersion_Click
		//---------------------------------------------------------------
		private void btnDeleteVersion_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.RunDialog(new frmVesion("Delete"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnDeleteVersion_Click
		//---------------------------------------------------------------
		private void btnCopyCensusType_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.RunDialog(new frmCopyCensuTypeYear("CensusType"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnCopyCensusType_Click
		//---------------------------------------------------------------
		private void btnCopyCensusYear_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.RunDialog(new frmCopyCensuTypeYear("CensusYear"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnCopyCensusYear_Click
		//---------------------------------------------------------------
		/// <summary>
		/// Shows a version dialog, then reloads the grid, since the dialog may have changed the
		/// rules in the folder.
		/// </summary>
		private void RunDialog(Form f)
		{
			// There is no try here: an exception from the dialog reaches the calling click
			// handler, which shows it, while LoadGrid reports its own errors.
			f.StartPosition = FormStartPosition.CenterParent;
			f.ShowDialog(this);
			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// disposed here before the reload.
			f.Dispose();
			this.LoadGrid();
		} // RunDialog
		//---------------------------------------------------------------
		private void LoadGrid()
		{
			try
			{
				// msFormType must name a table in dsAllCensusRules for the grid to show it.
				ru.Load_All_Rules(msPath);
				dgRules.SetDataBinding(ru.dsAllCensusRules, msFormType);
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // LoadGrid
		//---------------------------------------------------------------

		#region *** Designer Code
		private System.Windows.Forms.Button NewButton(string sText, int iLeft, int iWidth, System.EventHandler click)
		{
			// Each bottom-row button sits at y 430 and is 23 high, anchored bottom-left so it
			// stays under the grid on resize; e.g. Save at 516 with width 75 ends at 591, 6 before
			// Close at 597. It adds itself to Controls.
			System.Windows.Forms.Button b = new System.Windows.Forms.Button();
			b.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			b.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			b.Location = new System.Drawing.Point(iLeft, 430);
			b.Size = new System.Drawing.Size(iWidth, 23);
			b.Text = sText;
			b.UseVisualStyleBackColor = false;
			b.Click += click;
			this.Controls.Add(b);
			return b;
		}

		private void InitializeComponent()
		{
			this.dgRules = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgRules)).BeginInit();
			this.SuspendLayout();
			// 
			// dgRules
			// 
			this.dgRules.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dgRules.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(219)), ((System.Byte)(221)));
			this.dgRules.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.dgRules.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.dgRules.Location = new System.Drawing.Point(12, 12);
			this.dgRules.Name = "dgRules";
			this.dgRules.Size = new System.Drawing.Size(660, 405);
			// 
			// frmEditXML
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(219)), ((System.Byte)(221)));
			this.ClientSize = new System.Drawing.Size(684, 465);
			this.Controls.Add(this.dgRules);
			this.btnCopyVersion = NewButton("Copy Version", 12, 100, new System.EventHandler(this.btnCopyVersion_Click));
			this.btnDeleteVersion = NewButton("Delete Version", 118, 100, new System.EventHandler(this.btnDeleteVersion_Click));
			this.btnCopyCensusType = NewButton("Copy Census Type", 224, 115, new System.EventHandler(this.btnCopyCensusType_Click));
			this.btnCopyCensusYear = NewButton("Copy Census Year", 345, 115, new System.EventHandler(this.btnCopyCensusYear_Click));
			NewButton("Save", 516, 75, new System.EventHandler(this.btnSave_Click));
			NewButton("Close", 597, 75, new System.EventHandler(this.btnClose_Click));
			this.MinimizeBox = false;
			this.Name = "frmEditXML";
			((System.ComponentModel.ISupportInitialize)(this.dgRules)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
