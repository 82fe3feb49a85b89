/*
 * Lets the user copy either a census type into a chosen version or a census year into a chosen
 * census type, reading source and target rules from two folders of XML files. ruFrom and ruTo each
 * hold the rules loaded from one folder. Picking a version filters the CensusType rows by
 * Versions_ID, and picking a type filters the CensusYear rows by CensusType_Id. msFormType is set
 * once in the constructor and decides which controls show and which branch each handler takes.
 * Copy is disabled whenever an upstream choice changes, and is re-enabled by the handlers once
 * both the source and target sides have a selection. Clicking Copy passes the selected ids and the
 * new name or year to clsVersionCopy.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace CensusExtract
{
    /// <summary>
    /// This form handles copying CensusType or CensusYear
    /// </summary>
    public partial class frmCopyCensuTypeYear : Form
    {
        public string sModule = "frmCopyCensuTypeYear.cs";
        /// <summary>
        /// Holds "CensusType" or "CensusYear". Any other string matches neither constructor case,
        /// and every handler then takes its non-CensusType branch.
        /// </summary>
        private string msFormType;            // Saves if this is for CensusType or CensusYear

        /// <summary>
        /// Set in the constructor to the form title plus " Error", so it is empty only during
        /// InitializeComponent. It is the caption of every error box.
        /// </summary>
        private string sCaption = string.Empty;               // Error Messages

        /// <summary>
        /// Rules read from the folder in txbPathFrom. They are reloaded by LoadcmbVersionFrom each
        /// time that folder changes, and all source combo lists are views over its
        /// dsAllCensusRules.
        /// </summary>
        private clsXML_IO ruFrom = new clsXML_IO();
        /// <summary>
        /// Rules read from the folder in txbPathTo, reloaded by LoadcmbVersionTo. It feeds the
        /// target version and target type combos.
        /// </summary>
        private clsXML_IO ruTo = new clsXML_IO();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sFormType">String for CensusType or CensusYear for the form Text</param>
        public frmCopyCensuTypeYear(string sFormType)
        {
            // Must run first, because the switch below hides, moves and relabels the controls it
            // creates.
            InitializeComponent();
            msFormType = sFormType;
            switch (msFormType)
            {
                case "CensusType":
                    this.Text = "Copy Census Type";
                    lblCensusYearFrom.Visible = false;
                    cmbCensusYearFrom.Visible = false;
                    // In CensusType mode the new-name text box takes the horizontal slot of the
                    // hidden target type combo, so it sits next to the target version combo.
                    txbNewValueTo.Left = cmbCensusTypeTo.Left;
                    cmbCensusTypeTo.Visible = false;
                    lblCensusYearTo.Visible = false;
                    break;
                case "CensusYear":
                    this.Text = "Copy Census Year";
                    // In CensusYear mode the target type is picked from existing types rather than
                    // typed. The source year and target type combos start disabled until a source
                    // type and a target version are chosen.
                    lblCensusTypeTo.Text = "Select Census Type";
                    cmbCensusYearFrom.Enabled = false;
                    cmbCensusTypeTo.Enabled = false;
                    break;
            }
            sCaption = this.Text + " Error";
            // Both folders start at the same registry path, so source and target are the same rule
            // files unless the user browses elsewhere.
            clsRegistry_IO ri = new clsRegistry_IO();
            txbPathFrom.Text = ri.GetXML_Path();
            ri = null;
            txbPathTo.Text = txbPathFrom.Text;

            // One dialog is shared by both Browse buttons. Each handler sets SelectedPath before
            // showing it.
            folderBrowserDialog.ShowNewFolderButton = false;
            folderBrowserDialog.Description = "Find Folder Containing CensusExtract XML Files";
            
            // Both rule sets load with no version preselected. Passing false leaves SelectedIndex
            // at -1, so the user must pick a version explicitly.
            LoadcmbVersionFrom(false);
            LoadcmbVersionTo(false);
        }
        
        /// <summary>
        /// Button to locate the path of the XML files to copy FROM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPathFrom_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog.SelectedPath = txbPathFrom.Text;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Rules are reloaded only when the folder actually differs. Picking the same
                    // folder keeps the current selections.
                    if (txbPathFrom.Text != folderBrowserDialog.SelectedPath)
                    {
                        txbPathFrom.Text = folderBrowserDialog.SelectedPath;
                        LoadcmbVersionFrom(false);
                        // The source type list, year list and proposed new value came from the
                        // previous folder's rules, so they are cleared. LoadcmbVersionFrom has
                        // already disabled the type combo.
                        cmbCensusTypeFrom.DataSource = null;
                        cmbCensusYearFrom.DataSource = null;
                        txbNewValueTo.Text = string.Empty;
                    }
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Combo box for selecting a version of census data to copy
        /// Load CensusType combo box with records associated with selected version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVersionFrom_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Get the CenusTypes for the selected version
                DataViewManager dvMgr = new DataViewManager(ruFrom.dsAllCensusRules);
                // The combo's value is a version name, which GetVersions_ID turns into the id. The
                // id is spliced into the filter unquoted; for example, a returned "3" gives the
                // filter "Versions_ID = 3".
                string sVID = ruFrom.GetVersions_ID(cmbVersionFrom.SelectedValue.ToString());
                dvMgr.DataViewSettings["CensusType"].RowFilter = "Versions_ID = " + sVID;
                // CreateDataView applies the DataViewSettings row filter set above for this table,
                // so only that version's types are bound.
                cmbCensusTypeFrom.DataSource = dvMgr.CreateDataView(ruFrom.dsAllCensusRules.Tables["CensusType"]);
                cmbCensusTypeFrom.DisplayMember = "Name";
                cmbCensusTypeFrom.ValueMember = "CensusType_Id";
                // Binding would otherwise select the first row. -1 forces the user to choose a
                // type, which raises the handler below.
                cmbCensusTypeFrom.SelectedIndex = -1;
                cmbCensusTypeFrom.Enabled = true;
                // The years listed belonged to the previous version's type, so the year combo
                // waits, disabled, for a new type.
                cmbCensusYearFrom.Enabled = false;
                btnCopy.Enabled = false;
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Combo box for selecting a census type from the version
        /// Load CensusYear combo box with records associtated with selected census type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCensusTypeFrom_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // In CensusType mode the source type's display name is offered as the new name,
                // which the user may edit. Copy also needs a target version to be chosen.
                if (msFormType == "CensusType")
                {
                    txbNewValueTo.Text = cmbCensusTypeFrom.GetItemText(cmbCensusTypeFrom.SelectedItem);
                    if (cmbVersionTo.SelectedIndex != -1)
                    {
                        btnCopy.Enabled = true;
                    }
                }
                else
                {
                    // Get the CenusYears for the selected CensusType
                    DataViewManager dvMgr = new DataViewManager(ruFrom.dsAllCensusRules);
                    // Shows only the years of the selected type, sorted by Year, with
                    // CensusYear_Id as each item's value.
                    dvMgr.DataViewSettings["CensusYear"].RowFilter = "CensusType_Id = " + cmbCensusTypeFrom.SelectedValue.ToString();
                    dvMgr.DataViewSettings["CensusYear"].Sort = "Year";
                    cmbCensusYearFrom.DataSource = dvMgr.CreateDataView(ruFrom.dsAllCensusRules.Tables["CensusYear"]);
                    cmbCensusYearFrom.DisplayMember = "Year";
                    cmbCensusYearFrom.ValueMember = "CensusYear_Id";
                    cmbCensusYearFrom.SelectedIndex = -1;
                    cmbCensusYearFrom.Enabled = true;
                    // Any earlier year belonged to the previous type, so Copy waits for a new one.
                    txbNewValueTo.Text = string.Empty;
                    btnCopy.Enabled = false;
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Select Census Year to Copy
        /// 
        /// This only applies to CensusYear Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCensusYearFrom_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Only reachable in CensusYear mode, since this combo stays hidden otherwise. The
                // displayed year is offered as the new year.
                txbNewValueTo.Text = cmbCensusYearFrom.GetItemText(cmbCensusYearFrom.SelectedItem);
                // Copy also needs a target census type. In CensusType mode this combo is never
                // populated.
                if (cmbCensusTypeTo.SelectedIndex != -1)
                {
                    btnCopy.Enabled = true;
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Location of the path
        /// Load version info
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPathTo_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog.SelectedPath = txbPathTo.Text;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    if (txbPathTo.Text != folderBrowserDialog.SelectedPath)
                    {
                        txbPathTo.Text = folderBrowserDialog.SelectedPath;
                        // New target rules invalidate the target type list, so it is cleared and
                        // disabled until a target version is picked again.
                        LoadcmbVersionTo(false);
                        cmbCensusTypeTo.DataSource = null;
                        cmbCensusTypeTo.Enabled = false;
                    }
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        private void cmbVersionTo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (msFormType == "CensusType")
                {
                    // Enabled being true means the source type list belongs to the current source
                    // rules; a folder change or reload disables it.
                    if (cmbCensusTypeFrom.Enabled && cmbCensusTypeFrom.SelectedIndex != -1)
                    {
                        btnCopy.Enabled = true;
                    }
                }
                else
                {
                    DataViewManager dvMgr = new DataViewManager(ruTo.dsAllCensusRules);
                    // Same lookup as the source side, but against ruTo, because version ids can
                    // differ between the two folders.
                    string sVID = ruTo.GetVersions_ID(cmbVersionTo.SelectedValue.ToString());
                    dvMgr.DataViewSettings["CensusType"].RowFilter = "Versions_ID = " + sVID;
                    cmbCensusTypeTo.DataSource = dvMgr.CreateDataView(ruTo.dsAllCensusRules.Tables["CensusType"]);
                    cmbCensusTypeTo.DisplayMember = "Name";
                    cmbCensusTypeTo.ValueMember = "CensusType_Id";
                    cmbCensusTypeTo.SelectedIndex = -1;
                    cmbCensusTypeTo.Enabled = true;
                    btnCopy.Enabled = false;
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbCensusTypeTo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Copy needs a source year from the current source type. The year combo is
                // disabled after a version change, which guards against stale years.
                if (cmbCensusYearFrom.Enabled && cmbCensusYearFrom.SelectedIndex != -1)
                {
                    btnCopy.Enabled = true;
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Entry point to copy the census type or census year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Any value other than "CensusType" is treated as a census year copy.
                if (msFormType == "CensusType")
                {
                    CopyCensusType();
                }
                else
                {
                    CopyCensusYear();
                }
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Load the VersionFrom combo box
        /// </summary>
        /// <param name="bUseCurrentVersion"></param>
        private void LoadcmbVersionFrom(bool bUseCurrentVersion)
        {
            try
            {
                // If reading fails, the exception skips the rebinding below, so the combo keeps
                // its old list and the error is shown.
                ruFrom.Load_All_Rules(txbPathFrom.Text);
                DataViewManager dvMgr = new DataViewManager(ruFrom.dsAllCensusRules);
                cmbVersionFrom.DataSource = dvMgr.CreateDataView(ruFrom.dsAllCensusRules.Tables["Versions"]);
                cmbVersionFrom.DisplayMember = "VersionName";
                // Value and display are both VersionName. SelectedValue is therefore the name,
                // which the version handlers pass to GetVersions_ID.
                cmbVersionFrom.ValueMember = "VersionName";
                if (bUseCurrentVersion)
                {
                    // Preselects the rules' current version. Every call shown passes false.
                    cmbVersionFrom.SelectedValue = ruFrom.GetCurrentVersionName();
                }
                else
                {
                    cmbVersionFrom.SelectedIndex = -1;
                }
                // Any type chosen earlier came from the old rules, so type selection and Copy wait
                // for a new version choice.
                cmbCensusTypeFrom.Enabled = false;
                btnCopy.Enabled = false;
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Load the VersionTo combo box
        /// </summary>
        /// <param name="bUseCurrentVersion"></param>
        private void LoadcmbVersionTo(bool bUseCurrentVersion)
        {
            try
            {
                ruTo.Load_All_Rules(txbPathTo.Text);
                DataViewManager dvMgr = new DataViewManager(ruTo.dsAllCensusRules);
                cmbVersionTo.DataSource = dvMgr.CreateDataView(ruTo.dsAllCensusRules.Tables["Versions"]);
                cmbVersionTo.DisplayMember = "VersionName";
                cmbVersionTo.ValueMember = "VersionName";
                if (bUseCurrentVersion)
                {
                    // The current version name is taken from the source rules here, not the target
                    // rules.
                    cmbVersionTo.SelectedValue = ruFrom.GetCurrentVersionName();
                }
                else
                {
                    cmbVersionTo.SelectedIndex = -1;
                }
                btnCopy.Enabled = false;
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Copy a census type to create a new census type
        /// </summary>
        private void CopyCensusType()
        {
            try
            {
                // Only an empty box is rejected; whitespace passes. The throw lands in this
                // method's catch, and the two newlines put the message below the module and method
                // prefix.
                if (txbNewValueTo.Text == string.Empty)
                {
                    throw new Exception(Environment.NewLine + Environment.NewLine + "You must enter a New Census Type name!");
                }
                // The copier receives both folders. The target version's name, not its id, is
                // passed as the destination.
                clsVersionCopy vc = new clsVersionCopy(txbPathFrom.Text, txbPathTo.Text);
                vc.CreateNewCensusType(cmbCensusTypeFrom.SelectedValue.ToString(), cmbVersionTo.SelectedValue.ToString(), txbNewValueTo.Text);
                // The form closes only on success. On any exception it stays open with all
                // selections intact.
                MessageBox.Show("Census Type " + txbNewValueTo.Text + " has been created!", "Copy Census Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Copy a census year to create a new census year
        /// </summary>
        private void CopyCensusYear()
        {
            try
            {
                if (txbNewValueTo.Text == string.Empty)
                {
                    throw new Exception(Environment.NewLine + Environment.NewLine + "You must enter a New Census Year!");
                }
                clsVersionCopy vc = new clsVersionCopy(txbPathFrom.Text, txbPathTo.Text);
                // Passes the source year's CensusYear_Id, the target type's CensusType_Id and the
                // typed new year.
                vc.CreateNewCensusYear(cmbCensusYearFrom.SelectedValue.ToString(), cmbCensusTypeTo.SelectedValue.ToString(), txbNewValueTo.Text);
                MessageBox.Show("Census Year " + txbNewValueTo.Text + " has been created!", "Copy Census Year", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception eErr)
            {
                MessageBox.Show(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + eErr.Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
