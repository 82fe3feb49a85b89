/*
 * Shows one dialog for three version tasks, chosen by the string passed to the constructor: "Set",
 * "Copy" or "Delete". The constructor fills the source path from the registry and then loads the
 * version combo box from the XML data found at that path. In Set mode, committing a combo
 * selection writes the registry and refreshes the owner form. Copy mode hands the source and
 * destination paths to clsVersionCopy. Delete mode removes a row from the loaded dataset and
 * writes it back to XML. Every handler catches its own exceptions and shows them in a message box
 * titled with sCaption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;

namespace CensusExtract
{
	public class frmVesion : System.Windows.Forms.Form
	{

		/// <summary>
		/// Only "Set", "Copy" and "Delete" change the layout; any other value keeps the designer
		/// defaults. The selection handler acts only when this is "Set".
		/// </summary>
		private string msFormType;
		#region *************************
		#region *** InitializeComponent
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblSelectVersion;
		private System.Windows.Forms.ComboBox cmbVersion;
		private System.Windows.Forms.Button btnPathFrom;
		private System.Windows.Forms.Label lblPathFrom;
		private System.Windows.Forms.TextBox txbPathFrom;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.TextBox txbNewVersion;
		private System.Windows.Forms.Label lblNewVersion;
		private System.Windows.Forms.Button btnPathTo;
		private System.Windows.Forms.TextBox txbPathTo;
		private System.Windows.Forms.Label lblPathTo;
		private System.Windows.Forms.Button btnDelete;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#endregion
		public string sModule = @"frmVersion.cs";
		private String sCaption = String.Empty;
		/// <summary>
		/// Shared by LoadComboBox and DeleteVersion. DeleteVersion edits and saves this object's
		/// dataset, so that dataset must be the one LoadComboBox last loaded from the current
		/// txbPathFrom path.
		/// </summary>
		clsXML_IO ru = new clsXML_IO();
		//---------------------------------------------------------------
		//---------------------------------------------------------------
		public frmVesion(string sFormType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			msFormType = sFormType;
			// A new clsRegistry_IO is needed for each read because every getter closes its
			// registry key.
			clsRegistry_IO ri = new clsRegistry_IO();
			txbPathFrom.Text = ri.GetXML_Path();
			ri = null;
			//
			// Customize to form type
			//
			switch (msFormType)
			{
				//-----------------------------
				case "Set":
					this.Text = "Set Version ";
					txbPathFrom.ReadOnly = true;
					btnPathFrom.Visible = false;
					btnDelete.Visible = false;
					this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
					panel2.Visible = false;

					break;

				case "Copy":
					this.Text = "Copy Version ";
					btnDelete.Visible = false;
					lblPathFrom.Text = "Copy From Path";
					// Copy mode starts with the destination equal to the source, until the user
					// browses elsewhere.
					txbPathTo.Text = txbPathFrom.Text;
					lblSelectVersion.Text = "Select Version to Copy";
					break;

				case "Delete":
					this.Text = "Delete Version ";
					lblPathFrom.Text = "Delete From Path";
					lblSelectVersion.Text = "Select Version to Delete";
					panel2.Visible = false;
					this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
					break;
			} // switch 

			// Built after the switch so the mode title is included; for Copy this gives "Copy
			// Version  Error", with two spaces.
			sCaption = this.Text + " Error";
			folderBrowserDialog.ShowNewFolderButton = false;
			this.folderBrowserDialog.Description = @"Find Folder Containing CensusExtract XML Files";
			// Passing true preselects the current version at startup.
			this.LoadComboBox(true);

		} // frmVesion
		//---------------------------------------------------------------
		//---------------------------------------------------------------
		private void btnPathFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				folderBrowserDialog.SelectedPath = txbPathFrom.Text;
				DialogResult result = folderBrowserDialog.ShowDialog();
				// Reloads only when a different folder was chosen. It passes false, so no stale
				// selection from the old folder stays in the combo.
				if (result == DialogResult.OK && txbPathFrom.Text != folderBrowserDialog.SelectedPath)
				{
					txbPathFrom.Text = folderBrowserDialog.SelectedPath;
					this.LoadComboBox(false);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnPathFrom_Click
		//---------------------------------------------------------------
		private void btnPathTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				folderBrowserDialog.SelectedPath = txbPathTo.Text;
				DialogResult result = folderBrowserDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					txbPathTo.Text = folderBrowserDialog.SelectedPath;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnPathTo_Click
		//---------------------------------------------------------------
		//---------------------------------------------------------------
		private void cmbVersion_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				// Copy and Delete act through their buttons instead. The cast requires the form to
				// be shown with a frmCensusExtract owner, and RefreshForm runs only after the new
				// version has been saved.
				if (msFormType == "Set")
				{
					clsRegistry_IO ri = new clsRegistry_IO();
					ri.SetCurrentVersion(cmbVersion.SelectedValue.ToString()); 
					ri = null;
					((frmCensusExtract)this.Owner).RefreshForm();
					this.Close();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // cmbVersion_SelectionChangeCommitted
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
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DeleteVersion();
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnDelete_Click
		//---------------------------------------------------------------
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.CopyVersion();
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // btnCopy_Click
		//---------------------------------------------------------------
		//---------------------------------------------------------------
		private void LoadComboBox(bool bUseCurrentVersion)
		{
			try
			{
				// Any failure here, such as a folder without the expected XML, is shown in a
				// message box and not rethrown, so the constructor and the browse handler carry
				// on.
				ru.Load_All_Rules(txbPathFrom.Text);
				DataViewManager dvm = new DataViewManager(ru.dsAllCensusRules);
				cmbVersion.DataSource = dvm.CreateDataView(ru.dsAllCensusRules.Tables["Versions"]);
				cmbVersion.DisplayMember = "VersionName";
				// Display and value are both VersionName, so SelectedValue is the plain name
				// string later stored in the registry and used in the delete filter.
				cmbVersion.ValueMember = "VersionName";
				if (bUseCurrentVersion)
				cmbVersion.SelectedValue = ru.GetCurrentVersionName();
				else
				cmbVersion.SelectedIndex = -1;
						} // try
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // LoadComboBox
		//---------------------------------------------------------------
		private void CopyVersion()
		{
			try
			{
				// The two leading newlines push the user-facing text below the "module->method"
				// prefix in the error box.
				if (this.txbNewVersion.Text == string.Empty)
				throw new Exception(Environment.NewLine + Environment.NewLine + "You must enter a New Version name!");
				clsVersionCopy c = new clsVersionCopy( txbPathFrom.Text, txbPathTo.Text);
				// If nothing is selected, SelectedValue is null, and the resulting exception is
				// reported by the catch below.
				c.CreateNewVersion(this.cmbVersion.SelectedValue.ToString(), this.txbNewVersion.Text);
				MessageBox.Show("Version " + this.txbNewVersion.Text + " has been created!", "Copy Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // CopyVersion
		//---------------------------------------------------------------
		private void DeleteVersion()
		{
			try
			{
				string sVersion = cmbVersion.SelectedValue.ToString();
				clsRegistry_IO ri = new clsRegistry_IO();
				// Deletion is refused only when both the folder matches the registry path and the
				// name matches the current version. The same name can still be deleted from any
				// other folder.
				if (txbPathFrom.Text == ri.GetXML_Path() && sVersion == ru.GetCurrentVersionName())
					throw new Exception(Environment.NewLine + Environment.NewLine + "You may not delete the currently set version!");
				ri = null;
				// Single quotes are doubled for the DataTable filter syntax, so a name O'Neil
				// becomes VersionName = 'O''Neil'.
				string sExpression = "VersionName = " + "'" + sVersion.Replace("'", "''") + "'";
				DataRow[] drRows = ru.dsAllCensusRules.Tables["Versions"].Select(sExpression);
				// Only the first matching row is removed. The change is then persisted by writing
				// the dataset back to the same folder it was loaded from.
				drRows[0].Delete();
				ru.UpdateXML(txbPathFrom.Text);
				MessageBox.Show("Version " + sVersion + " has been Deleted!", "Delete Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} // try
			catch (Exception ex)
			{
				MessageBox.Show(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + ex.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // DeleteVersion
		//---------------------------------------------------------------
		//---------------------------------------------------------------

		#region *** Designer Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only for an explicit Dispose call, not
			// during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region *** Designer Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVesion));
			this.btnClose = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblSelectVersion = new System.Windows.Forms.Label();
			this.cmbVersion = new System.Windows.Forms.ComboBox();
			this.btnPathFrom = new System.Windows.Forms.Button();
			this.lblPathFrom = new System.Windows.Forms.Label();
			this.txbPathFrom = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCopy = new System.Windows.Forms.Button();
			this.txbNewVersion = new System.Windows.Forms.TextBox();
			this.lblNewVersion = new System.Windows.Forms.Label();
			this.btnPathTo = new System.Windows.Forms.Button();
			this.txbPathTo = new System.Windows.Forms.TextBox();
			this.lblPathTo = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.btnClose.Location = new System.Drawing.Point(201, 346);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lblSelectVersion);
			this.panel1.Controls.Add(this.cmbVersion);
			this.panel1.Controls.Add(this.btnPathFrom);
			this.panel1.Controls.Add(this.lblPathFrom);
			this.panel1.Controls.Add(this.txbPathFrom);
			this.panel1.Location = new System.Drawing.Point(14, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(449, 116);
			this.panel1.TabIndex = 14;
			// 
			// lblSelectVersion
			// 
			this.lblSelectVersion.AutoSize = true;
			this.lblSelectVersion.Location = new System.Drawing.Point(137, 56);
			this.lblSelectVersion.Name = "lblSelectVersion";
			this.lblSelectVersion.Size = new System.Drawing.Size(75, 13);
			this.lblSelectVersion.TabIndex = 13;
			this.lblSelectVersion.Text = "Select Version";
			// 
			// cmbVersion
			// 
			this.cmbVersion.BackColor = System.Drawing.SystemColors.Window;
			this.cmbVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbVersion.FormattingEnabled = true;
			this.cmbVersion.Location = new System.Drawing.Point(140, 72);
			this.cmbVersion.Name = "cmbVersion";
			this.cmbVersion.Size = new System.Drawing.Size(167, 23);
			this.cmbVersion.TabIndex = 12;
			this.cmbVersion.SelectionChangeCommitted += new System.EventHandler(this.cmbVersion_SelectionChangeCommitted);
			// 
			// btnPathFrom
			// 
			this.btnPathFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.btnPathFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPathFrom.Location = new System.Drawing.Point(378, 27);
			this.btnPathFrom.Name = "btnPathFrom";
			this.btnPathFrom.Size = new System.Drawing.Size(63, 23);
			this.btnPathFrom.TabIndex = 11;
			this.btnPathFrom.Text = "Browse...";
			this.btnPathFrom.UseVisualStyleBackColor = false;
			this.btnPathFrom.Click += new System.EventHandler(this.btnPathFrom_Click);
			// 
			// lblPathFrom
			// 
			this.lblPathFrom.AutoSize = true;
			this.lblPathFrom.Location = new System.Drawing.Point(3, 11);
			this.lblPathFrom.Name = "lblPathFrom";
			this.lblPathFrom.Size = new System.Drawing.Size(29, 13);
			this.lblPathFrom.TabIndex = 10;
			this.lblPathFrom.Text = "Path";
			// 
			// txbPathFrom
			// 
			this.txbPathFrom.BackColor = System.Drawing.SystemColors.Window;
			this.txbPathFrom.Location = new System.Drawing.Point(6, 27);
			this.txbPathFrom.Name = "txbPathFrom";
			this.txbPathFrom.Size = new System.Drawing.Size(366, 20);
			this.txbPathFrom.TabIndex = 9;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.btnCopy);
			this.panel2.Controls.Add(this.txbNewVersion);
			this.panel2.Controls.Add(this.lblNewVersion);
			this.panel2.Controls.Add(this.btnPathTo);
			this.panel2.Controls.Add(this.txbPathTo);
			this.panel2.Controls.Add(this.lblPathTo);
			this.panel2.Location = new System.Drawing.Point(12, 163);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(452, 164);
			this.panel2.TabIndex = 15;
			// 
			// btnCopy
			// 
			this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.btnCopy.Location = new System.Drawing.Point(188, 128);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(75, 23);
			this.btnCopy.TabIndex = 18;
			this.btnCopy.Text = "Copy";
			this.btnCopy.UseVisualStyleBackColor = false;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// txbNewVersion
			// 
			this.txbNewVersion.BackColor = System.Drawing.SystemColors.Window;
			this.txbNewVersion.Location = new System.Drawing.Point(142, 83);
			this.txbNewVersion.Name = "txbNewVersion";
			this.txbNewVersion.Size = new System.Drawing.Size(167, 20);
			this.txbNewVersion.TabIndex = 17;
			// 
			// lblNewVersion
			// 
			this.lblNewVersion.AutoSize = true;
			this.lblNewVersion.Location = new System.Drawing.Point(139, 67);
			this.lblNewVersion.Name = "lblNewVersion";
			this.lblNewVersion.Size = new System.Drawing.Size(98, 13);
			this.lblNewVersion.TabIndex = 16;
			this.lblNewVersion.Text = "New Version Name";
			// 
			// btnPathTo
			// 
			this.btnPathTo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.btnPathTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPathTo.Location = new System.Drawing.Point(381, 31);
			this.btnPathTo.Name = "btnPathTo";
			this.btnPathTo.Size = new System.Drawing.Size(63, 23);
			this.btnPathTo.TabIndex = 15;
			this.btnPathTo.Text = "Browse...";
			this.btnPathTo.UseVisualStyleBackColor = false;
			this.btnPathTo.Click += new System.EventHandler(this.btnPathTo_Click);
			// 
			// txbPathTo
			// 
			this.txbPathTo.BackColor = System.Drawing.SystemColors.Window;
			this.txbPathTo.Location = new System.Drawing.Point(6, 31);
			this.txbPathTo.Name = "txbPathTo";
			this.txbPathTo.Size = new System.Drawing.Size(369, 20);
			this.txbPathTo.TabIndex = 14;
			// 
			// lblPathTo
			// 
			this.lblPathTo.AutoSize = true;
			this.lblPathTo.Location = new System.Drawing.Point(3, 15);
			this.lblPathTo.Name = "lblPathTo";
			this.lblPathTo.Size = new System.Drawing.Size(72, 13);
			this.lblPathTo.TabIndex = 13;
			this.lblPathTo.Text = "Copy To Path";
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(209)), ((System.Byte)(232)));
			this.btnDelete.Location = new System.Drawing.Point(201, 134);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 19;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmVesion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(219)), ((System.Byte)(221)));
			this.ClientSize = new System.Drawing.Size(476, 381);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnClose);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVesion";
			this.Text = "Version";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
