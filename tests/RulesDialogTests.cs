/*
 * Drives the census rules dialogs and the main window's File, Edit and Help menus through the
 * FormTestBase helpers. A test sets OnDialog to act on whatever form opens, clicks a menu item or
 * button, then checks the collected Messages and the rules read back by ReadRules. The row counts
 * asserted after refused copies and deletes expect each test to start from rules holding one
 * version, TMG, with one census type, England, and one year, 1881. Year walks the version, type
 * and year relations to find a year row. AssertCopyOfEngland1881 compares a copied year's rules,
 * and optionally its type's maps, with that shipped year.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace CensusExtract.Tests
{
	[TestFixture]
	public class RulesDialogTests : FormTestBase
	{
		/// <summary>
		/// Goes from the version row through the Versions_CensusType and CensusType_CensusYear
		/// child relations, comparing Name and Year as text. Returns null when the type or year is
		/// absent, but the [0] indexer throws IndexOutOfRangeException when no version matches.
		/// </summary>
		private DataRow Year(DataSet ds, string sVersion, string sType, string sYear)
		{
			DataRow drVersion = ds.Tables["Versions"].Select("VersionName = '" + sVersion + "'")[0];
			foreach (DataRow drType in drVersion.GetChildRows("Versions_CensusType"))
				if (drType["Name"].ToString() == sType)
					foreach (DataRow drYear in drType.GetChildRows("CensusType_CensusYear"))
						if (drYear["Year"].ToString() == sYear) return drYear;
			return null;
		}

		/// <summary>
		/// For each relation, the expected row's RuleTexts must not be empty, so that two empty
		/// lists cannot pass as a match, and must equal the actual row's element by element in
		/// order. The relation name is the failure message.
		/// </summary>
		private static void AssertSameRules(DataRow drExpected, DataRow drActual, params string[] sRelations)
		{
			foreach (string sRelation in sRelations)
			{
				CollectionAssert.IsNotEmpty(RuleTexts(drExpected, sRelation), sRelation);
				CollectionAssert.AreEqual(RuleTexts(drExpected, sRelation), RuleTexts(drActual, sRelation), sRelation);
			}
		}

		/// <summary>
		/// The rules of the census year named, and with bMaps those of its census type, are those
		/// of the shipped TMG England 1881.
		/// </summary>
		private void AssertCopyOfEngland1881(string sVersion, string sType, string sYear, bool bMaps)
		{
			DataSet ds = ReadRules();
			DataRow drFrom = Year(ds, "TMG", "England", "1881");
			// drTo is null when the copy did not create the named year.
			DataRow drTo = Year(ds, sVersion, sType, sYear);
			AssertSameRules(drFrom, drTo, "CensusYear_Source", "CensusYear_Event", "CensusYear_Person");
			// The maps belong to the census type rather than the year, so they are compared
			// through each year's parent row. A year copied under England would compare England
			// with itself, so year copies pass false.
			if (bMaps)
				AssertSameRules(drFrom.GetParentRow("CensusType_CensusYear"), drTo.GetParentRow("CensusType_CensusYear"),
					"CensusType_SourceMap", "CensusType_EventMap");
		}

		[Test]
		public void SetVersion_StoresTheChosenVersionAndRefreshesTheMainWindow()
		{
			// A second version is created directly so that the dialog's combo has Draft to choose.
			new clsVersionCopy(RulesDir, RulesDir).CreateNewVersion("TMG", "Draft");
			WriteWorkbook(14, 3, Sheet(Head, "20:Notes"));
			frmCensusExtract main = new frmCensusExtract();
			main.Show();
			string sTitle = null;
			OnDialog = delegate(Form f)
			{
				sTitle = f.Text;
				Commit(Find<ComboBox>(f, "cmbVersion"), "Draft");
			};

			ClickMenu(main, "File", "Set Version");

			// The expected title keeps the trailing space the form's Text carries.
			Assert.AreEqual("Set Version ", sTitle);
			Assert.AreEqual("Draft", new clsRegistry_IO().GetCurrentVersion());
			// The main window's title follows the stored version, which shows that it was
			// refreshed.
			Assert.AreEqual("CensusExtract Draft", main.Text);
		}

		[Test]
		public void SetPath_StoresTheChosenFolder()
		{
			frmCensusExtract main = new frmCensusExtract();
			main.Show();
			string sFolder = Path.GetTempPath();
			OnDialog = delegate(Form f)
			{
				// The folder browser's own form: choose the folder, then press OK.
				FolderBrowserDialog fb = (FolderBrowserDialog)f.GetType().GetField("owner",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
				// Before the change, the browser starts at RulesDir as the stored path.
				Assert.AreEqual(RulesDir, fb.SelectedPath);
				fb.SelectedPath = sFolder;
				// Setting DialogResult ends the browser as if OK were pressed, so the new
				// SelectedPath is the one stored.
				f.DialogResult = DialogResult.OK;
			};

			ClickMenu(main, "File", "Set Path");

			Assert.AreEqual(sFolder, new clsRegistry_IO().GetXML_Path());
		}

		[Test]
		public void Exit_ClosesTheMainWindow()
		{
			frmCensusExtract main = new frmCensusExtract();
			main.Show();

			ClickMenu(main, "File", "Exit");

			// Exit disposes the main window, which is more than hiding it.
			Assert.IsTrue(main.IsDisposed);
		}

		[Test]
		public void About_ShowsTheNameAndVersion()
		{
			frmCensusExtract main = new frmCensusExtract();
			string sShown = string.Empty;
			OnDialog = delegate(Form f)
			{
				// Each control's text ends with a newline, so the assertions can match whole
				// lines, such as a line that is exactly CensusExtract.
				foreach (Control c in f.Controls) sShown += c.Text + "\n";
			};

			ClickMenu(main, "Help", "About");

			StringAssert.Contains("CensusExtract\n", sShown);
			// The expected version is read from frmAbout's own assembly, so the test follows any
			// change of assembly version.
			StringAssert.Contains("Version " + typeof(frmAbout).Assembly.GetName().Version, sShown);
		}

		[Test]
		public void EditReCodes_SavesAnEditedRow()
		{
			frmCensusExtract main = new frmCensusExtract();
			OnDialog = delegate(Form f)
			{
				DataGrid dg = Find<DataGrid>(f, "dgRules");
				// The grid shows two ReCode rows before editing.
				Assert.AreEqual(2, f.BindingContext[dg.DataSource, dg.DataMember].Count);
				// The DataGrid indexer takes the row first and the column second, so this writes
				// column 2 of row 0. The final assertion reads that cell as the NewValue of the
				// Sex row whose OldValue is M.
				dg[0, 2] = "Man";
				ButtonWithText(f, "Save").PerformClick();
				// When editing ReCodes, the version buttons are hidden.
				Assert.IsFalse(ButtonWithText(f, "Copy Version").Visible);
			};

			ClickMenu(main, "Edit", "ReCodes");

			// Saving shows exactly one message.
			Assert.AreEqual(1, Messages.Count);
			Assert.AreEqual("Man", ReadRules().Tables["ReCode"].Select("Type = 'Sex' AND OldValue = 'M'")[0]["NewValue"]);
		}

		[Test]
		public void EditVersions_ButtonsOpenTheVersionDialogs_AndTheGridReloads()
		{
			frmCensusExtract main = new frmCensusExtract();
			string sOpened = string.Empty;
			int iVersionsAfterCopy = 0;
			OnDialog = delegate(Form f)
			{
				// One handler serves both the Versions editor and each dialog its buttons open, so
				// the form's type decides what to do.
				if (f is frmEditXML)
				{
					DataGrid dg = Find<DataGrid>(f, "dgRules");
					foreach (string sButton in new string[] { "Copy Version", "Delete Version", "Copy Census Type", "Copy Census Year" })
						ButtonWithText(f, sButton).PerformClick();
					// The count is read after all four buttons have been clicked. A count of 2
					// shows that the grid reloaded with the Draft version made by the Copy Version
					// dialog. The other dialogs are only recorded.
					iVersionsAfterCopy = f.BindingContext[dg.DataSource, dg.DataMember].Count;
				}
				else
				{
					sOpened += f.Text.Trim() + ";";
					if (f.Text.StartsWith("Copy Version"))
					{
						Find<TextBox>(f, "txbNewVersion").Text = "Draft";
						Find<Button>(f, "btnCopy").PerformClick();
					}
				}
			};

			ClickMenu(main, "Edit", "Versions");

			Assert.AreEqual("Copy Version;Delete Version;Copy Census Type;Copy Census Year;", sOpened);
			Assert.AreEqual(2, iVersionsAfterCopy);
		}

		[Test]
		public void CopyVersion_CopiesTheVersionWithAllItsRules()
		{
			frmVesion f = new frmVesion("Copy");
			f.Show();
			// The copy dialog preselects TMG as its source.
			Assert.AreEqual("TMG", Find<ComboBox>(f, "cmbVersion").SelectedValue);
			Find<TextBox>(f, "txbNewVersion").Text = "Draft";

			Find<Button>(f, "btnCopy").PerformClick();

			CollectionAssert.AreEqual(new string[] { "Version Draft has been created!" }, Messages);
			AssertCopyOfEngland1881("Draft", "England", "1881", true);
		}

		[Test]
		public void DeleteVersion_RemovesTheVersionWithItsRules()
		{
			new clsVersionCopy(RulesDir, RulesDir).CreateNewVersion("TMG", "Draft");
			frmVesion f = new frmVesion("Delete");
			f.Show();
			ComboBox cmb = Find<ComboBox>(f, "cmbVersion");
			// FindStringExact gives Draft's index, so the current version TMG is not the one
			// deleted.
			cmb.SelectedIndex = cmb.FindStringExact("Draft");

			Find<Button>(f, "btnDelete").PerformClick();

			CollectionAssert.AreEqual(new string[] { "Version Draft has been Deleted!" }, Messages);
			DataSet ds = ReadRules();
			foreach (string sTable in new string[] { "Versions", "CensusType", "CensusYear" })
				Assert.AreEqual(1, ds.Tables[sTable].Rows.Count, sTable);
			// Only the version TMG remains, and with it 8 Person and 8 SourceMap rows.
			Assert.AreEqual(8, ds.Tables["Person"].Rows.Count);
			Assert.AreEqual(8, ds.Tables["SourceMap"].Rows.Count);
		}

		[Test]
		public void DeleteVersion_RefusesTheCurrentVersion()
		{
			// The delete dialog starts on the current version TMG, so pressing Delete at once
			// tries to remove it.
			frmVesion f = new frmVesion("Delete");
			f.Show();

			Find<Button>(f, "btnDelete").PerformClick();

			StringAssert.EndsWith("You may not delete the currently set version!", Messages[0]);
			Assert.AreEqual(1, ReadRules().Tables["Versions"].Rows.Count);
		}

		/// <summary>
		/// Selects TMG England as the source and TMG as the target. A year copy also needs the
		/// source year 1881 and the target type England, while a type copy needs neither. btnCopy
		/// must be enabled once the choices are made. The new name is typed last, and the form is
		/// returned without Copy being clicked.
		/// </summary>
		private frmCopyCensuTypeYear OpenCopy(string sFormType, string sNewName)
		{
			frmCopyCensuTypeYear f = new frmCopyCensuTypeYear(sFormType);
			f.Show();
			Commit(Find<ComboBox>(f, "cmbVersionFrom"), "TMG");
			Commit(Find<ComboBox>(f, "cmbCensusTypeFrom"), "England");
			if (sFormType == "CensusYear") Commit(Find<ComboBox>(f, "cmbCensusYearFrom"), "1881");
			Commit(Find<ComboBox>(f, "cmbVersionTo"), "TMG");
			if (sFormType == "CensusYear") Commit(Find<ComboBox>(f, "cmbCensusTypeTo"), "England");
			Assert.IsTrue(Find<Button>(f, "btnCopy").Enabled);
			Find<TextBox>(f, "txbNewValueTo").Text = sNewName;
			return f;
		}

		[Test]
		public void CopyCensusType_CopiesTheTypeWithItsYearsAndMaps()
		{
			Find<Button>(OpenCopy("CensusType", "Wales"), "btnCopy").PerformClick();

			CollectionAssert.AreEqual(new string[] { "Census Type Wales has been created!" }, Messages);
			AssertCopyOfEngland1881("TMG", "Wales", "1881", true);
		}

		[Test]
		public void CopyCensusYear_CopiesTheYearWithItsRules()
		{
			Find<Button>(OpenCopy("CensusYear", "1891"), "btnCopy").PerformClick();

			CollectionAssert.AreEqual(new string[] { "Census Year 1891 has been created!" }, Messages);
			AssertCopyOfEngland1881("TMG", "England", "1891", false);
		}

		[Test]
		public void DuplicateNames_AreRefused()
		{
			frmVesion f = new frmVesion("Copy");
			f.Show();
			// Each new name repeats an existing one at its level: version TMG, type England under
			// TMG, and year 1881 under England.
			Find<TextBox>(f, "txbNewVersion").Text = "TMG";
			Find<Button>(f, "btnCopy").PerformClick();
			Find<Button>(OpenCopy("CensusType", "England"), "btnCopy").PerformClick();
			Find<Button>(OpenCopy("CensusYear", "1881"), "btnCopy").PerformClick();

			// Each refusal shows one message and adds no rows.
			Assert.AreEqual(3, Messages.Count);
			StringAssert.EndsWith("The New Version name you entered already exists!", Messages[0]);
			StringAssert.EndsWith("The New Census Type name you entered already exists on the selected Version!", Messages[1]);
			StringAssert.EndsWith("The New Census Year you entered already exists on the selected CensusType!", Messages[2]);
			DataSet ds = ReadRules();
			foreach (string sTable in new string[] { "Versions", "CensusType", "CensusYear" })
				Assert.AreEqual(1, ds.Tables[sTable].Rows.Count, sTable);
		}

		[Test]
		public void EmptyNewNames_AreRefused()
		{
			frmVesion f = new frmVesion("Copy");
			f.Show();
			// txbNewVersion is left blank.
			Find<Button>(f, "btnCopy").PerformClick();
			Find<Button>(OpenCopy("CensusType", ""), "btnCopy").PerformClick();
			Find<Button>(OpenCopy("CensusYear", ""), "btnCopy").PerformClick();

			Assert.AreEqual(3, Messages.Count);
			StringAssert.EndsWith("You must enter a New Version name!", Messages[0]);
			StringAssert.EndsWith("You must enter a New Census Type name!", Messages[1]);
			StringAssert.EndsWith("You must enter a New Census Year!", Messages[2]);
			Assert.AreEqual(1, ReadRules().Tables["Versions"].Rows.Count);
		}
	}
}
