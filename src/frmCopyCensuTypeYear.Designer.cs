namespace CensusExtract
{
    partial class frmCopyCensuTypeYear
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopyCensuTypeYear));
            this.btnClose = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCensusYearFrom = new System.Windows.Forms.Label();
            this.cmbCensusYearFrom = new System.Windows.Forms.ComboBox();
            this.lblPathFrom = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCensusTypeFrom = new System.Windows.Forms.ComboBox();
            this.lblSelectVersion = new System.Windows.Forms.Label();
            this.cmbVersionFrom = new System.Windows.Forms.ComboBox();
            this.btnPathFrom = new System.Windows.Forms.Button();
            this.txbPathFrom = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCensusYearTo = new System.Windows.Forms.Label();
            this.cmbCensusTypeTo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbVersionTo = new System.Windows.Forms.ComboBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.txbNewValueTo = new System.Windows.Forms.TextBox();
            this.lblCensusTypeTo = new System.Windows.Forms.Label();
            this.btnPathTo = new System.Windows.Forms.Button();
            this.txbPathTo = new System.Windows.Forms.TextBox();
            this.lblPathTo = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(232)))));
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
            this.panel1.Controls.Add(this.lblCensusYearFrom);
            this.panel1.Controls.Add(this.cmbCensusYearFrom);
            this.panel1.Controls.Add(this.lblPathFrom);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbCensusTypeFrom);
            this.panel1.Controls.Add(this.lblSelectVersion);
            this.panel1.Controls.Add(this.cmbVersionFrom);
            this.panel1.Controls.Add(this.btnPathFrom);
            this.panel1.Controls.Add(this.txbPathFrom);
            this.panel1.Location = new System.Drawing.Point(14, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(449, 116);
            this.panel1.TabIndex = 14;
            // 
            // lblCensusYearFrom
            // 
            this.lblCensusYearFrom.AutoSize = true;
            this.lblCensusYearFrom.Location = new System.Drawing.Point(329, 56);
            this.lblCensusYearFrom.Name = "lblCensusYearFrom";
            this.lblCensusYearFrom.Size = new System.Drawing.Size(100, 13);
            this.lblCensusYearFrom.TabIndex = 18;
            this.lblCensusYearFrom.Text = "Select Census Year";
            // 
            // cmbCensusYearFrom
            // 
            this.cmbCensusYearFrom.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCensusYearFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCensusYearFrom.FormattingEnabled = true;
            this.cmbCensusYearFrom.Location = new System.Drawing.Point(332, 72);
            this.cmbCensusYearFrom.Name = "cmbCensusYearFrom";
            this.cmbCensusYearFrom.Size = new System.Drawing.Size(100, 23);
            this.cmbCensusYearFrom.TabIndex = 17;
            this.cmbCensusYearFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbCensusYearFrom_SelectionChangeCommitted);
            // 
            // lblPathFrom
            // 
            this.lblPathFrom.AutoSize = true;
            this.lblPathFrom.Location = new System.Drawing.Point(12, 11);
            this.lblPathFrom.Name = "lblPathFrom";
            this.lblPathFrom.Size = new System.Drawing.Size(82, 13);
            this.lblPathFrom.TabIndex = 16;
            this.lblPathFrom.Text = "Copy From Path";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(156, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Select Census Type";
            // 
            // cmbCensusTypeFrom
            // 
            this.cmbCensusTypeFrom.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCensusTypeFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCensusTypeFrom.FormattingEnabled = true;
            this.cmbCensusTypeFrom.Location = new System.Drawing.Point(159, 72);
            this.cmbCensusTypeFrom.Name = "cmbCensusTypeFrom";
            this.cmbCensusTypeFrom.Size = new System.Drawing.Size(148, 23);
            this.cmbCensusTypeFrom.TabIndex = 14;
            this.cmbCensusTypeFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbCensusTypeFrom_SelectionChangeCommitted);
            // 
            // lblSelectVersion
            // 
            this.lblSelectVersion.AutoSize = true;
            this.lblSelectVersion.Location = new System.Drawing.Point(18, 56);
            this.lblSelectVersion.Name = "lblSelectVersion";
            this.lblSelectVersion.Size = new System.Drawing.Size(75, 13);
            this.lblSelectVersion.TabIndex = 13;
            this.lblSelectVersion.Text = "Select Version";
            // 
            // cmbVersionFrom
            // 
            this.cmbVersionFrom.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVersionFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbVersionFrom.FormattingEnabled = true;
            this.cmbVersionFrom.Location = new System.Drawing.Point(15, 72);
            this.cmbVersionFrom.Name = "cmbVersionFrom";
            this.cmbVersionFrom.Size = new System.Drawing.Size(119, 23);
            this.cmbVersionFrom.TabIndex = 12;
            this.cmbVersionFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbVersionFrom_SelectionChangeCommitted);
            // 
            // btnPathFrom
            // 
            this.btnPathFrom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(232)))));
            this.btnPathFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPathFrom.Location = new System.Drawing.Point(369, 25);
            this.btnPathFrom.Name = "btnPathFrom";
            this.btnPathFrom.Size = new System.Drawing.Size(63, 23);
            this.btnPathFrom.TabIndex = 11;
            this.btnPathFrom.Text = "Browse...";
            this.btnPathFrom.UseVisualStyleBackColor = false;
            this.btnPathFrom.Click += new System.EventHandler(this.btnPathFrom_Click);
            // 
            // txbPathFrom
            // 
            this.txbPathFrom.BackColor = System.Drawing.SystemColors.Window;
            this.txbPathFrom.Location = new System.Drawing.Point(15, 27);
            this.txbPathFrom.Name = "txbPathFrom";
            this.txbPathFrom.Size = new System.Drawing.Size(348, 20);
            this.txbPathFrom.TabIndex = 9;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblCensusYearTo);
            this.panel2.Controls.Add(this.cmbCensusTypeTo);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cmbVersionTo);
            this.panel2.Controls.Add(this.btnCopy);
            this.panel2.Controls.Add(this.txbNewValueTo);
            this.panel2.Controls.Add(this.lblCensusTypeTo);
            this.panel2.Controls.Add(this.btnPathTo);
            this.panel2.Controls.Add(this.txbPathTo);
            this.panel2.Controls.Add(this.lblPathTo);
            this.panel2.Location = new System.Drawing.Point(11, 152);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 164);
            this.panel2.TabIndex = 15;
            // 
            // lblCensusYearTo
            // 
            this.lblCensusYearTo.AutoSize = true;
            this.lblCensusYearTo.Location = new System.Drawing.Point(332, 64);
            this.lblCensusYearTo.Name = "lblCensusYearTo";
            this.lblCensusYearTo.Size = new System.Drawing.Size(92, 13);
            this.lblCensusYearTo.TabIndex = 22;
            this.lblCensusYearTo.Text = "New Census Year";
            // 
            // cmbCensusTypeTo
            // 
            this.cmbCensusTypeTo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCensusTypeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCensusTypeTo.FormattingEnabled = true;
            this.cmbCensusTypeTo.Location = new System.Drawing.Point(162, 79);
            this.cmbCensusTypeTo.Name = "cmbCensusTypeTo";
            this.cmbCensusTypeTo.Size = new System.Drawing.Size(148, 23);
            this.cmbCensusTypeTo.TabIndex = 21;
            this.cmbCensusTypeTo.SelectionChangeCommitted += new System.EventHandler(this.cmbCensusTypeTo_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Select Version";
            // 
            // cmbVersionTo
            // 
            this.cmbVersionTo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVersionTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbVersionTo.FormattingEnabled = true;
            this.cmbVersionTo.Location = new System.Drawing.Point(18, 79);
            this.cmbVersionTo.Name = "cmbVersionTo";
            this.cmbVersionTo.Size = new System.Drawing.Size(119, 23);
            this.cmbVersionTo.TabIndex = 19;
            this.cmbVersionTo.SelectionChangeCommitted += new System.EventHandler(this.cmbVersionTo_SelectionChangeCommitted);
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(232)))));
            this.btnCopy.Location = new System.Drawing.Point(188, 128);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 18;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // txbNewValueTo
            // 
            this.txbNewValueTo.BackColor = System.Drawing.SystemColors.Window;
            this.txbNewValueTo.Location = new System.Drawing.Point(335, 80);
            this.txbNewValueTo.Name = "txbNewValueTo";
            this.txbNewValueTo.Size = new System.Drawing.Size(100, 20);
            this.txbNewValueTo.TabIndex = 17;
            // 
            // lblCensusTypeTo
            // 
            this.lblCensusTypeTo.AutoSize = true;
            this.lblCensusTypeTo.Location = new System.Drawing.Point(159, 63);
            this.lblCensusTypeTo.Name = "lblCensusTypeTo";
            this.lblCensusTypeTo.Size = new System.Drawing.Size(94, 13);
            this.lblCensusTypeTo.TabIndex = 16;
            this.lblCensusTypeTo.Text = "New Census Type";
            // 
            // btnPathTo
            // 
            this.btnPathTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(232)))));
            this.btnPathTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPathTo.Location = new System.Drawing.Point(372, 29);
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
            this.txbPathTo.Location = new System.Drawing.Point(18, 31);
            this.txbPathTo.Name = "txbPathTo";
            this.txbPathTo.Size = new System.Drawing.Size(348, 20);
            this.txbPathTo.TabIndex = 14;
            // 
            // lblPathTo
            // 
            this.lblPathTo.AutoSize = true;
            this.lblPathTo.Location = new System.Drawing.Point(15, 15);
            this.lblPathTo.Name = "lblPathTo";
            this.lblPathTo.Size = new System.Drawing.Size(72, 13);
            this.lblPathTo.TabIndex = 13;
            this.lblPathTo.Text = "Copy To Path";
            // 
            // frmCopyCensuTypeYear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(221)))));
            this.ClientSize = new System.Drawing.Size(476, 381);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyCensuTypeYear";
            this.Text = "Copy Census";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSelectVersion;
        private System.Windows.Forms.ComboBox cmbVersionFrom;
        private System.Windows.Forms.Button btnPathFrom;
        private System.Windows.Forms.TextBox txbPathFrom;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.TextBox txbNewValueTo;
        private System.Windows.Forms.Label lblCensusTypeTo;
        private System.Windows.Forms.Button btnPathTo;
        private System.Windows.Forms.TextBox txbPathTo;
        private System.Windows.Forms.Label lblPathTo;
        private System.Windows.Forms.ComboBox cmbCensusTypeFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPathFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbVersionTo;
        private System.Windows.Forms.Label lblCensusYearFrom;
        private System.Windows.Forms.ComboBox cmbCensusYearFrom;
        private System.Windows.Forms.Label lblCensusYearTo;
        private System.Windows.Forms.ComboBox cmbCensusTypeTo;
    }
}
