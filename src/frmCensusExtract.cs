/*
 * Runs the main window of a census extract tool: it loads source, event and per-person text
 * through a clsGet_Data instance and shows it in text boxes and a people list. The constructor
 * calls RefreshForm before the window appears, and the Refresh button calls it again. Each load
 * binds the list to the loaded people and keeps the loader's hashtable, which the selection
 * handler uses to look up the chosen person's text and copy it to the clipboard. Menu items open
 * modal dialogs for versions, recodes and about, or store the XML folder in the registry. Copy
 * buttons put the current text of a box on the clipboard.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CensusExtract
{
    public class frmCensusExtract : System.Windows.Forms.Form
    {
        #region Fields
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Used with sCaption in every catch below; a message reads
        /// "frmCensusExtract.cs-&gt;RefreshForm &lt;exception message&gt;" under the caption
        /// "CensusExtract Error".
        /// </summary>
        private string sModule = "frmCensusExtract.cs";
        private string sCaption = "CensusExtract Error";
        #endregion
        #region Declarations
        /// <summary>
        /// Single loader for the form's lifetime; RefreshForm calls LoadData on it and then reads
        /// msSource, msEvent, mhtPersonData and malPeople from it, so those reads must follow
        /// LoadData.
        /// </summary>
        private clsGet_Data gd = new clsGet_Data();
        /// <summary>
        /// Maps each name shown in lbxPeople to that person's text; reset from the loader on every
        /// refresh and read only by the selection handler.
        /// </summary>
        private Hashtable htPersonData;
        private System.Windows.Forms.TextBox tbxSource1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSrcLit2;
        private System.Windows.Forms.TextBox tbxSource2;
        private System.Windows.Forms.Label lbSrc1;
        private System.Windows.Forms.Label lbSrc2;
        private System.Windows.Forms.Button btnCopySrc1;
        private System.Windows.Forms.Button btnCopySrc2;
        private System.Windows.Forms.ListBox lbxPeople;
        private System.Windows.Forms.TextBox tbPersonData;
        private System.Windows.Forms.Button btnCopyPerson;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp_About;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit_Versions;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_SetVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit_ReCodes;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_SetPath;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxEvent;
        private System.Windows.Forms.Button btnCopyEvent;
        #endregion

        #region CODE SECTION 1 - Built in and startup methods
        //******************************************************************************
        //*                                                                            *
        //* CODE SECTION 1 - Built in and startup methods                              *
        //*                                                                            *
        //******************************************************************************

        //=============================================================================
        //=
        //= Constructor
        //=
        //=============================================================================
        public frmCensusExtract()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Load data from the XML files
            RefreshForm ();
        }

        //=============================================================================
        //=
        //= Refresh data on the form
        //=
        //=============================================================================
        //Refresh the screen
        public void RefreshForm()
        {
            // The steps below run in order until one throws; the catch then leaves the controls
            // already set in place, so a failed load can show partly new data.
            try
            {
                    //Set the help file
                    helpProvider1.HelpNamespace = Application.StartupPath + "\\CensusExtract.chm";
                // Clearing the choice, then unbinding, first clears the old list. The rebinding
                // below then starts from no choice, where the old one could lie past the end of a
                // smaller list. The change handler sees index -1 and blanks the person text
                // instead of looking up a name from the previous load.
                lbxPeople.SelectedIndex = -1;
                lbxPeople.DataSource = null;
                //Load data into the controls
                this.Text = "CensusExtract " + gd.LoadData();
                // Needs at least two entries in gd.msSource; fewer, or a null entry, makes
                // ToString or the index throw, and the catch leaves the event box, person data and
                // list from the previous load.
                tbxSource1.Text = gd.msSource[0].ToString();
                tbxSource2.Text = gd.msSource[1].ToString();
                lblSrcLit2.Visible = true;
                tbxSource2.Visible = true;
                btnCopySrc2.Visible = true;
                tbxEvent.Text = gd.msEvent;
                // Taken after LoadData and before the list is bound, so names the selection
                // handler sees already have their entries in this table.
                htPersonData = gd.mhtPersonData;
                // Each item's ToString is later used as the hashtable key, so the loader's people
                // list and the table's keys must use the same strings.
                lbxPeople.DataSource = gd.malPeople;
                // Selecting the first person runs the change handler, which fills the person box
                // and copies that text to the clipboard. If the bound list is empty, setting index
                // 0 throws and the catch reports it.
                lbxPeople.SelectedIndex = 0;
            }
            catch (Exception oErr)
            {
                // Reports any load error with the module and method name instead of letting it
                // escape to the constructor or the Refresh button.
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region CODE SECTION 2 - Event handlers
        //******************************************************************************
        //*                                                                            *
        //* CODE SECTION 2 - Event handlers                                            *
        //*                                                                            *
        //******************************************************************************

        //=============================================================================
        //=
        //= Actions to occur when the Form is Loaded
        //=
        //=============================================================================
        private void frmCensusExtract_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Setting the minimum and maximum to the size at load time fixes the window at
                // that size, so the user cannot resize it; this replaces the 800 by 600 maximum
                // set in InitializeComponent.
                this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);
                this.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // =============================================================================
        // =
        // = Actions when the Refresh button is clicked
        // =
        // =============================================================================
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // RefreshForm catches and reports its own errors, so a failed load shows a message
                // naming RefreshForm rather than this handler.
                RefreshForm();
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Show a person when he/she is selected
        //=
        //=============================================================================
        private void lbPeople_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Index -1 occurs when RefreshForm clears the choice before rebinding; the person
                // box is blanked rather than looking up a name.
                if (lbxPeople.SelectedIndex == -1)
                {
                    tbPersonData.Text = "";
                }
                else
                {
                    // The displayed text of the selected item is the key into htPersonData.
                    string sName = lbxPeople.Items[lbxPeople.SelectedIndex].ToString();
                    // A Hashtable returns null for a missing key, so a name without an entry makes
                    // ToString throw; the catch shows the error and the person box keeps its
                    // earlier text.
                    tbPersonData.Text = htPersonData[sName].ToString();
                    // Every selection, including the automatic one at the end of RefreshForm, puts
                    // the person's text on the clipboard; the Copy button is only needed to copy
                    // later edits made in the box.
                    Clipboard.SetDataObject(htPersonData[sName].ToString());
                }
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region CODE SECTION 3 - Menu control methods
        //******************************************************************************
        //*                                                                            *
        //* CODE SECTION 3 - Menu control methods                                      *
        //*                                                                            *
        //******************************************************************************

        //=============================================================================
        //=
        //= Menu -> File -> Set XML Version/Edition
        //=
        //=============================================================================
        private void mnuFile_SetVersion_Click(object sender, System.EventArgs e)
        {
            try
            {
                Form f;
                // Opens the version dialog modally, centred on this form; the loaded data is not
                // reloaded afterwards, and the Refresh button does that.
                f = new frmVesion("Set");
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here explicitly.
                f.Dispose();
                f = null;
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Menu -> File -> Set XML Folder
        //=
        //=============================================================================
        private void mnuFile_SetPath_Click(object sender, System.EventArgs e)
        {
            try
            {
                clsRegistry_IO oReg = new clsRegistry_IO();
                // Starts the folder browser at the path stored in the registry.
                folderBrowserDialog1.SelectedPath = oReg.GetXML_Path();
                oReg = null;
                folderBrowserDialog1.ShowNewFolderButton = false;
                folderBrowserDialog1.Description = "Find Folder Containing CensusExtract XML Files";
                DialogResult result = folderBrowserDialog1.ShowDialog(this);
                // Only OK stores the chosen folder; Cancel or closing the dialog leaves the stored
                // path as it was.
                if (result == DialogResult.OK)
                {
                    string sPath = folderBrowserDialog1.SelectedPath;
                    //Save the path
                    clsRegistry_IO oReg2 = new clsRegistry_IO();
                    // Saving the path does not reload the form; data from the new folder appears
                    // after Refresh.
                    oReg2.SetXML_Path(sPath);
                    oReg2 = null;
                }
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Menu -> File -> Exit
        //=
        //=============================================================================
        private void mnuFile_Exit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This is the form passed to Application.Run in Main, so closing it ends the
                // message loop and the program.
                this.Close();
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Menu -> Edit -> ReCodes
        //=
        //=============================================================================
        private void mnuEdit_ReCodes_Click(object sender, System.EventArgs e)
        {
            try
            {
                Form f;
                // The same editor form is used for recodes and for versions, chosen by the string
                // passed to it; it is disposed after the modal dialog closes, as ShowDialog does
                // not do it.
                f = new frmEditXML("Recode");
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
                f.Dispose();
                f = null;
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Menu -> Edit -> Versions
        //=
        //=============================================================================
        private void mnuEdit_Versions_Click(object sender, System.EventArgs e)
        {
            try
            {
                Form f;
                // Opens the shared XML editor in its versions mode; as with the other dialogs, the
                // main form keeps its data until Refresh is pressed.
                f = new frmEditXML("Versions");
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
                f.Dispose();
                f = null;
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //=============================================================================
        //=
        //= Menu -> Help -> Contents
        //=
        //=============================================================================
        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            // Uses the help path set at the start of RefreshForm, which points into the
            // application's startup folder.
            Help.ShowHelp(this, helpProvider1.HelpNamespace);
        }

        //=============================================================================
        //=
        //= Menu -> Help -> About
        //=
        //=============================================================================
        private void mnuHelp_About_Click(object sender, System.EventArgs e)
        {
            try
            {
                Form f = new frmAbout();
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
                f.Dispose();
                f = null;
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion 

        #region Button Copy Actions
        //******************************************************************************
        //*                                                                            *
        //* Copy source and tag to clipboard                                           *
        //*                                                                            *
        //******************************************************************************
        private void btnCopySrc1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the box's current text, so any edits the user made in the editable box
                // are what goes to the clipboard.
                Clipboard.SetDataObject(tbxSource1.Text);
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCopySrc2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the detail source box as it is now, including user edits.
                Clipboard.SetDataObject(tbxSource2.Text);
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCopyTag_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Wired to the Event Copy button, so it copies the event box text.
                Clipboard.SetDataObject(tbxEvent.Text);
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCopyPerson_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the person box as it stands, which may differ from the stored entry if
                // the user edited it after selecting.
                Clipboard.SetDataObject(tbPersonData.Text);
            }
            catch (Exception oErr)
            {
                MessageBox.Show(sModule + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + oErr.Message, sCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //******************************************************************************
        //*                                                                            *
        //*                            End of CODE SECTION                             *
        //*                                                                            *
        //******************************************************************************
        #endregion

        #region Clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose and false from the finalizer, where
            // managed objects must not be touched, so the component container is released only in
            // the first case.
            if (disposing)
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }

            // The base Form disposes the window and the controls in its Controls collection.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCensusExtract));
	this.tbxSource1 = new System.Windows.Forms.TextBox();
	this.label1 = new System.Windows.Forms.Label();
	this.lblSrcLit2 = new System.Windows.Forms.Label();
	this.tbxSource2 = new System.Windows.Forms.TextBox();
	this.lbSrc1 = new System.Windows.Forms.Label();
	this.lbSrc2 = new System.Windows.Forms.Label();
	this.btnCopySrc1 = new System.Windows.Forms.Button();
	this.btnCopySrc2 = new System.Windows.Forms.Button();
	this.lbxPeople = new System.Windows.Forms.ListBox();
	this.tbPersonData = new System.Windows.Forms.TextBox();
	this.btnCopyPerson = new System.Windows.Forms.Button();
	this.label3 = new System.Windows.Forms.Label();
	this.menuStrip1 = new System.Windows.Forms.MenuStrip();
	this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuFile_SetVersion = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuFile_SetPath = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuEdit_ReCodes = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuEdit_Versions = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuHelp_About = new System.Windows.Forms.ToolStripMenuItem();
	this.btnRefresh = new System.Windows.Forms.Button();
	this.label4 = new System.Windows.Forms.Label();
	this.tbxEvent = new System.Windows.Forms.TextBox();
	this.btnCopyEvent = new System.Windows.Forms.Button();
	this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
	this.helpProvider1 = new System.Windows.Forms.HelpProvider();
	this.menuStrip1.SuspendLayout();
	this.SuspendLayout();
	//
	//tbxSource1
	//
	this.tbxSource1.BackColor = System.Drawing.SystemColors.Window;
	this.tbxSource1.Location = new System.Drawing.Point(88, 36);
	this.tbxSource1.Multiline = true;
	this.tbxSource1.Name = "tbxSource1";
	this.tbxSource1.Size = new System.Drawing.Size(548, 46);
	this.tbxSource1.TabIndex = 1;
	//
	//label1
	//
	this.label1.Location = new System.Drawing.Point(16, 36);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(56, 28);
	this.label1.TabIndex = 103;
	this.label1.Text = "Master Source";
	//
	//lblSrcLit2
	//
	this.lblSrcLit2.Location = new System.Drawing.Point(16, 96);
	this.lblSrcLit2.Name = "lblSrcLit2";
	this.lblSrcLit2.Size = new System.Drawing.Size(56, 30);
	this.lblSrcLit2.TabIndex = 114;
	this.lblSrcLit2.Text = "Source Detail";
	//
	//tbxSource2
	//
	this.tbxSource2.Location = new System.Drawing.Point(88, 96);
	this.tbxSource2.Multiline = true;
	this.tbxSource2.Name = "tbxSource2";
	this.tbxSource2.Size = new System.Drawing.Size(548, 46);
	this.tbxSource2.TabIndex = 2;
	//
	//lbSrc1
	//
	this.lbSrc1.Location = new System.Drawing.Point(642, 42);
	this.lbSrc1.Name = "lbSrc1";
	this.lbSrc1.Size = new System.Drawing.Size(24, 24);
	this.lbSrc1.TabIndex = 6;
	//
	//lbSrc2
	//
	this.lbSrc2.Location = new System.Drawing.Point(642, 106);
	this.lbSrc2.Name = "lbSrc2";
	this.lbSrc2.Size = new System.Drawing.Size(24, 24);
	this.lbSrc2.TabIndex = 7;
	//
	//btnCopySrc1
	//
	this.btnCopySrc1.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.btnCopySrc1.Location = new System.Drawing.Point(672, 36);
	this.btnCopySrc1.Name = "btnCopySrc1";
	this.btnCopySrc1.Size = new System.Drawing.Size(64, 24);
	this.btnCopySrc1.TabIndex = 0;
	this.btnCopySrc1.Text = "Copy";
	this.btnCopySrc1.UseVisualStyleBackColor = false;
	this.btnCopySrc1.Click += new System.EventHandler(this.btnCopySrc1_Click);
	//
	//btnCopySrc2
	//
	this.btnCopySrc2.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.btnCopySrc2.Location = new System.Drawing.Point(672, 93);
	this.btnCopySrc2.Name = "btnCopySrc2";
	this.btnCopySrc2.Size = new System.Drawing.Size(64, 24);
	this.btnCopySrc2.TabIndex = 3;
	this.btnCopySrc2.Text = "Copy";
	this.btnCopySrc2.UseVisualStyleBackColor = false;
	this.btnCopySrc2.Click += new System.EventHandler(this.btnCopySrc2_Click);
	//
	//lbxPeople
	//
	this.lbxPeople.Location = new System.Drawing.Point(88, 203);
	this.lbxPeople.Name = "lbxPeople";
	this.lbxPeople.Size = new System.Drawing.Size(112, 199);
	this.lbxPeople.TabIndex = 6;
	this.lbxPeople.SelectedIndexChanged += new System.EventHandler(this.lbPeople_SelectedIndexChanged);
	//
	//tbPersonData
	//
	this.tbPersonData.Location = new System.Drawing.Point(206, 203);
	this.tbPersonData.Multiline = true;
	this.tbPersonData.Name = "tbPersonData";
	this.tbPersonData.Size = new System.Drawing.Size(425, 201);
	this.tbPersonData.TabIndex = 7;
	//
	//btnCopyPerson
	//
	this.btnCopyPerson.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.btnCopyPerson.Location = new System.Drawing.Point(672, 203);
	this.btnCopyPerson.Name = "btnCopyPerson";
	this.btnCopyPerson.Size = new System.Drawing.Size(64, 24);
	this.btnCopyPerson.TabIndex = 8;
	this.btnCopyPerson.Text = "Copy";
	this.btnCopyPerson.UseVisualStyleBackColor = false;
	this.btnCopyPerson.Click += new System.EventHandler(this.btnCopyPerson_Click);
	//
	//label3
	//
	this.label3.Location = new System.Drawing.Point(16, 203);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(56, 16);
	this.label3.TabIndex = 113;
	this.label3.Text = "People";
	//
	//menuStrip1
	//
	this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuFile, this.mnuEdit, this.mnuHelp});
	this.menuStrip1.Location = new System.Drawing.Point(0, 0);
	this.menuStrip1.Name = "menuStrip1";
	this.menuStrip1.Size = new System.Drawing.Size(784, 24);
	this.menuStrip1.TabIndex = 15;
	this.menuStrip1.Text = "menuStrip1";
	//
	//mnuFile
	//
	this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuFile_SetVersion, this.mnuFile_SetPath, this.mnuFile_Exit});
	this.mnuFile.Name = "mnuFile";
	this.mnuFile.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
	this.mnuFile.Size = new System.Drawing.Size(37, 20);
	this.mnuFile.Text = "File";
	//
	//mnuFile_SetVersion
	//
	this.mnuFile_SetVersion.Name = "mnuFile_SetVersion";
	this.mnuFile_SetVersion.Size = new System.Drawing.Size(132, 22);
	this.mnuFile_SetVersion.Text = "Set Version";
	this.mnuFile_SetVersion.Click += new System.EventHandler(this.mnuFile_SetVersion_Click);
	//
	//mnuFile_SetPath
	//
	this.mnuFile_SetPath.Name = "mnuFile_SetPath";
	this.mnuFile_SetPath.Size = new System.Drawing.Size(132, 22);
	this.mnuFile_SetPath.Text = "Set Path";
	this.mnuFile_SetPath.Click += new System.EventHandler(this.mnuFile_SetPath_Click);
	//
	//mnuFile_Exit
	//
	this.mnuFile_Exit.Name = "mnuFile_Exit";
	this.mnuFile_Exit.Size = new System.Drawing.Size(132, 22);
	this.mnuFile_Exit.Text = "Exit";
	this.mnuFile_Exit.Click += new System.EventHandler(this.mnuFile_Exit_Click);
	//
	//mnuEdit
	//
	this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuEdit_ReCodes, this.mnuEdit_Versions});
	this.mnuEdit.Name = "mnuEdit";
	this.mnuEdit.Size = new System.Drawing.Size(39, 20);
	this.mnuEdit.Text = "Edit";
	//
	//mnuEdit_ReCodes
	//
	this.mnuEdit_ReCodes.Name = "mnuEdit_ReCodes";
	this.mnuEdit_ReCodes.Size = new System.Drawing.Size(120, 22);
	this.mnuEdit_ReCodes.Text = "ReCodes";
	this.mnuEdit_ReCodes.Click += new System.EventHandler(this.mnuEdit_ReCodes_Click);
	//
	//mnuEdit_Versions
	//
	this.mnuEdit_Versions.Name = "mnuEdit_Versions";
	this.mnuEdit_Versions.Size = new System.Drawing.Size(120, 22);
	this.mnuEdit_Versions.Text = "Versions";
	this.mnuEdit_Versions.Click += new System.EventHandler(this.mnuEdit_Versions_Click);
	//
	//mnuHelp
	//
	this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuHelpContents, this.mnuHelp_About});
	this.mnuHelp.Name = "mnuHelp";
	this.mnuHelp.Size = new System.Drawing.Size(44, 20);
	this.mnuHelp.Text = "Help";
	//
	//mnuHelpContents
	//
	this.mnuHelpContents.Name = "mnuHelpContents";
	this.mnuHelpContents.Size = new System.Drawing.Size(122, 22);
	this.mnuHelpContents.Text = "Contents";
	this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
	//
	//mnuHelp_About
	//
	this.mnuHelp_About.Name = "mnuHelp_About";
	this.mnuHelp_About.Size = new System.Drawing.Size(122, 22);
	this.mnuHelp_About.Text = "About";
	this.mnuHelp_About.Click += new System.EventHandler(this.mnuHelp_About_Click);
	//
	//btnRefresh
	//
	this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Cross;
	this.btnRefresh.Location = new System.Drawing.Point(348, 424);
	this.btnRefresh.Name = "btnRefresh";
	this.btnRefresh.Size = new System.Drawing.Size(100, 23);
	this.btnRefresh.TabIndex = 9;
	this.btnRefresh.Text = "Refresh";
	this.btnRefresh.UseVisualStyleBackColor = false;
	this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
	//
	//label4
	//
	this.label4.Location = new System.Drawing.Point(16, 154);
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size(56, 16);
	this.label4.TabIndex = 117;
	this.label4.Text = "Event";
	//
	//tbxEvent
	//
	this.tbxEvent.Location = new System.Drawing.Point(88, 156);
	this.tbxEvent.Multiline = true;
	this.tbxEvent.Name = "tbxEvent";
	this.tbxEvent.Size = new System.Drawing.Size(548, 33);
	this.tbxEvent.TabIndex = 4;
	//
	//btnCopyEvent
	//
	this.btnCopyEvent.BackColor = System.Drawing.Color.FromArgb(193, 209, 232);
	this.btnCopyEvent.Location = new System.Drawing.Point(672, 156);
	this.btnCopyEvent.Name = "btnCopyEvent";
	this.btnCopyEvent.Size = new System.Drawing.Size(64, 24);
	this.btnCopyEvent.TabIndex = 5;
	this.btnCopyEvent.Text = "Copy";
	this.btnCopyEvent.UseVisualStyleBackColor = false;
	this.btnCopyEvent.Click += new System.EventHandler(this.btnCopyTag_Click);
	//
	//helpProvider1
	//
	this.helpProvider1.HelpNamespace = "C:\\Users\\Dortatec\\Documents\\Visual Studio 2005\\CensusExtractHelp\\CensusExtract.chm";
	//
	//frmCensusExtract
	//
	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.BackColor = System.Drawing.Color.FromArgb(208, 219, 221);
	this.ClientSize = new System.Drawing.Size(784, 459);
	this.Controls.Add(this.btnCopyEvent);
	this.Controls.Add(this.tbxEvent);
	this.Controls.Add(this.label4);
	this.Controls.Add(this.btnRefresh);
	this.Controls.Add(this.label3);
	this.Controls.Add(this.btnCopyPerson);
	this.Controls.Add(this.tbPersonData);
	this.Controls.Add(this.lbxPeople);
	this.Controls.Add(this.btnCopySrc2);
	this.Controls.Add(this.btnCopySrc1);
	this.Controls.Add(this.lbSrc2);
	this.Controls.Add(this.lbSrc1);
	this.Controls.Add(this.tbxSource2);
	this.Controls.Add(this.lblSrcLit2);
	this.Controls.Add(this.label1);
	this.Controls.Add(this.tbxSource1);
	this.Controls.Add(this.menuStrip1);
	this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
	this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
	this.MainMenuStrip = this.menuStrip1;
	this.MaximumSize = new System.Drawing.Size(800, 600);
	this.Name = "frmCensusExtract";
	this.helpProvider1.SetShowHelp(this, true);
	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	this.Text = "Census Extract";
	this.Load += new System.EventHandler(this.frmCensusExtract_Load);
	this.menuStrip1.ResumeLayout(false);
	this.menuStrip1.PerformLayout();
	this.ResumeLayout(false);
	this.PerformLayout();
}
        #endregion

        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
		// Windows Forms and the clipboard calls need the single-threaded apartment set by
		// STAThread. The constructor loads data before the window appears, so a load error shows
		// its message box before the main window. Run returns when this form closes.
		Application.Run(new frmCensusExtract());
        }
    }
}
