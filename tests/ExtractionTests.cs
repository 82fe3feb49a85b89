using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace CensusExtract.Tests
{
	/// <summary>
	/// The worksheet extraction, through the Excel stand-in, on workbooks that each test writes.
	/// </summary>
	[TestFixture]
	public class ExtractionTests : FormTestBase
	{
		/// <summary>
		/// Selects row 14, column 3, which is Head's surname cell (schedule, address, surname), and
		/// returns the loaded extraction.
		/// </summary>
		private clsGet_Data Load(params string[] rows)
		{
			WriteWorkbook(14, 3, Sheet(rows));
			clsGet_Data gd = new clsGet_Data();
			gd.LoadData();
			return gd;
		}

		/// <summary>
		/// Joins the keys in malPeople with ';'; a repeated name appears with its suffix, e.g.
		/// "John Smith_0".
		/// </summary>
		private static string People(clsGet_Data gd)
		{
			return string.Join(";", (string[])gd.malPeople.ToArray(typeof(string)));
		}

		[Test]
		public void StartAndRefresh_FillTheWindowFromTheSelectedHousehold()
		{
			// Household 101 runs from row 14 to 16; row 17 starts household 102, which ends after
			// row 18, before the Notes row.
			string[] sheet = Sheet(Head,
				"15:||\"|Mary|Wife|Mar|F|42||Sutton, Surrey",
				"16:||\"|Ann|Daur||F|7|Scholar|Dartford, Kent",
				"17:102|Church Cottage|Brown|William|Head|Wid|M|67|Shoemaker|Bexley, Kent",
				"18:||\"|Jane|Daur|Unm|F|30|Dressmaker|Bexley, Kent",
				"20:Notes");
			string sFile = WriteWorkbook(14, 3, sheet);

			frmCensusExtract main = new frmCensusExtract();
			main.Show();

			CollectionAssert.IsEmpty(Messages);
			Assert.AreEqual("CensusExtract TMG", main.Text);
			Assert.AreEqual("England 1881 Census, RG11/0123, Kent, Dartford", Find<TextBox>(main, "tbxSource1").Text);
			Assert.AreEqual("Smith, John 1881 Census, Folio 45, Page 12, Schedule 101.", Find<TextBox>(main, "tbxSource2").Text);
			Assert.AreEqual(@"1881: \12 High Street, Dartford, Kent, England", Find<TextBox>(main, "tbxEvent").Text);
			ListBox lbx = Find<ListBox>(main, "lbxPeople");
			CollectionAssert.AreEqual(new string[] { "John Smith", "Mary Smith", "Ann Smith" }, lbx.Items);
			Assert.AreEqual("John Smith Head; Mar; Male; Age 45; Agricultural Labourer; b. Dartford, Kent", Find<TextBox>(main, "tbPersonData").Text);

			// The last person chosen, then a new selection in Excel on a smaller household, and Refresh.
			lbx.SelectedIndex = 2;
			File.Delete(sFile);
			WriteWorkbook(17, 3, sheet);
			Find<Button>(main, "btnRefresh").PerformClick();

			CollectionAssert.IsEmpty(Messages);
			Assert.AreEqual("Brown, William 1881 Census, Folio 45, Page 12, Schedule 102.", Find<TextBox>(main, "tbxSource2").Text);
			Assert.AreEqual("1881: Church Cottage, Dartford, Kent, England", Find<TextBox>(main, "tbxEvent").Text);
			CollectionAssert.AreEqual(new string[] { "William Brown", "Jane Brown" }, lbx.Items);
			// The earlier choice of index 2 is not kept: Refresh selects the first person, and
			// that person's text is also on the clipboard.
			Assert.AreEqual(0, lbx.SelectedIndex);
			Assert.AreEqual("William Brown Head; Wid; Male; Age 67; Shoemaker; b. Bexley, Kent", Find<TextBox>(main, "tbPersonData").Text);
			Assert.AreEqual("William Brown Head; Wid; Male; Age 67; Shoemaker; b. Bexley, Kent", Clipboard.GetText());
			lbx.SelectedIndex = 1;
			Assert.AreEqual("Jane Brown Daur; Unm; Female; Age 30; Dressmaker; b. Bexley, Kent", Find<TextBox>(main, "tbPersonData").Text);
		}

		[Test]
		public void SelectingAPerson_ShowsAndCopiesTheirText()
		{
			WriteWorkbook(14, 3, Sheet(Head, "15:||\"|Mary|Wife|Mar|F|42||Sutton, Surrey", "20:Notes"));
			frmCensusExtract main = new frmCensusExtract();
			main.Show();

			Find<ListBox>(main, "lbxPeople").SelectedIndex = 1;

			Assert.AreEqual("Mary Smith Wife; Mar; Female; Age 42; b. Sutton, Surrey", Find<TextBox>(main, "tbPersonData").Text);
			Assert.AreEqual("Mary Smith Wife; Mar; Female; Age 42; b. Sutton, Surrey", Clipboard.GetText());
		}

		[Test]
		public void CopyButtons_CopyTheirBoxAsItStands()
		{
			WriteWorkbook(14, 3, Sheet(Head, "20:Notes"));
			frmCensusExtract main = new frmCensusExtract();
			main.Show();

			// Each box is edited first with its own suffix, so a match proves the button copies
			// the box's current text, not the extracted one.
			string[,] pairs = { { "btnCopySrc1", "tbxSource1" }, { "btnCopySrc2", "tbxSource2" }, { "btnCopyEvent", "tbxEvent" }, { "btnCopyPerson", "tbPersonData" } };
			for (int i = 0; i < pairs.GetLength(0); i++)
			{
				TextBox tbx = Find<TextBox>(main, pairs[i, 1]);
				tbx.Text += " (edited " + i + ")";
				Find<Button>(main, pairs[i, 0]).PerformClick();
				Assert.AreEqual(tbx.Text, Clipboard.GetText(), pairs[i, 0]);
			}
		}

		[Test]
		public void BadWorksheets_EndInTheProgramsOwnMessage_AndTheWindowStaysUsable()
		{
			// Showing the window with no workbook named gives the first message; each of the two
			// bad refreshes adds one more.
			frmCensusExtract main = new frmCensusExtract();
			main.Show();
			Button btnRefresh = Find<Button>(main, "btnRefresh");
			WriteWorkbook(14, 3, new string[] { "1:1881", "14:101||Smith|John" });
			btnRefresh.PerformClick();
			// Column 5 holds the relation, not a name, so this selection is refused.
			WriteWorkbook(14, 5, Sheet(Head, "20:Notes"));
			btnRefresh.PerformClick();

			Assert.AreEqual(3, Messages.Count);
			StringAssert.EndsWith("Excel Is Not Running! Please Start Excel with a CensusExtract Worksheet", Messages[0]);
			StringAssert.EndsWith("The current worksheet is not a CensusExtract worksheet!", Messages[1]);
			StringAssert.EndsWith("You must select a name on the Excel spreadsheet", Messages[2]);
			StringAssert.StartsWith("frmCensusExtract.cs->RefreshForm", Messages[2]);

			WriteWorkbook(14, 3, Sheet(Head, "20:Notes"));
			btnRefresh.PerformClick();
			Assert.AreEqual(3, Messages.Count);
			CollectionAssert.AreEqual(new string[] { "John Smith" }, Find<ListBox>(main, "lbxPeople").Items);
		}

		[Test]
		public void Household_EndsAtANewFamilyNumber_AtARowWithNoNames_AndAtNotes()
		{
			const string Wife = "15:||\"|Mary|Wife|Mar|F|42||Sutton, Surrey";
			// Three ends are checked: a new schedule number, a row with a relation but no names,
			// and a Notes row ahead of further people.
			Assert.AreEqual("John Smith;Mary Smith", People(Load(Head, Wife, "16:102||Brown|William", "20:Notes")));
			Assert.AreEqual("John Smith;Mary Smith", People(Load(Head, Wife, "16:||||Visitor", "17:||Brown|William", "20:Notes")));
			Assert.AreEqual("John Smith;Mary Smith", People(Load(Head, Wife, "16:Notes", "17:||Brown|William")));
		}

		[Test]
		public void Household_ThatRunsToNotes_GoesOnAtRow14OfTheNextSheet()
		{
			// Sheet 1 meets Notes at row 16, so the household goes on at row 14 of sheet 2, where
			// "do" repeats Jones from the row above, not Smith; schedule 103 ends it.
			WriteWorkbook(14, 3,
				Sheet(Head, "15:||do|Mary|Wife|Mar|F|42||Sutton, Surrey", "16:Notes"),
				Sheet("14:||Jones|Sarah|Serv|Unm|F|16|General Servant|Bexley, Kent", "15:||do|Ann|Daur", "16:103||Taylor|George", "20:Notes"));
			clsGet_Data gd = new clsGet_Data();
			gd.LoadData();

			Assert.AreEqual("John Smith;Mary Smith;Sarah Jones;Ann Jones", People(gd));
			Assert.AreEqual("Sarah Jones Serv; Unm; Female; Age 16; General Servant; b. Bexley, Kent", gd.mhtPersonData["Sarah Jones"]);
		}

		[Test]
		public void Dittos_CarryTheSurnameBirthplaceAndOccupation()
		{
			clsGet_Data gd = Load(Head,
				"15:||\"|John|Son|Unm|M|19|do|\"",
				"16:||do|Ann|Daur||F|17|\"|do",
				"17:|||Mary|Daur||F|7|Scholar|Sutton, Surrey",
				"18:||Green|Tom|Lodger||M|20|do|do",
				"20:Notes");

			// Row 15 takes Smith, the occupation and the birthplace from the rows above, and the
			// empty surname on row 17 also keeps Smith. Row 18's ditto occupation repeats Mary's
			// Scholar, and its ditto birthplace her Sutton, Surrey.
			Assert.AreEqual("John Smith;John Smith_0;Ann Smith;Mary Smith;Tom Green", People(gd));
			Assert.AreEqual("John Smith Son; Unm; Male; Age 19; Agricultural Labourer; b. Dartford, Kent", gd.mhtPersonData["John Smith_0"]);
			Assert.AreEqual("Ann Smith Daur; Female; Age 17; Agricultural Labourer; b. Dartford, Kent", gd.mhtPersonData["Ann Smith"]);
			Assert.AreEqual("Tom Green Lodger; Male; Age 20; Scholar; b. Sutton, Surrey", gd.mhtPersonData["Tom Green"]);
		}

		[Test]
		public void ReCodeLiteral_TranslatesTheValue_AndLeavesUnknownValues()
		{
			// U has no recode, so it stays U; the missing occupation and birthplace leave only the
			// trailing "; ".
			clsGet_Data gd = Load(Head, "15:||\"|Pat|Child||U|3", "20:Notes");

			StringAssert.Contains("; Male; ", (string)gd.mhtPersonData["John Smith"]);
			Assert.AreEqual("Pat Smith Child; U; Age 3; ", gd.mhtPersonData["Pat Smith"]);
		}

		[Test]
		public void RepeatedNames_GetNumberedKeys()
		{
			clsGet_Data gd = Load(Head, "15:||\"|John|Son", "16:||\"|John|Grandson", "20:Notes");

			// The first John keeps the plain name; the later ones get _0 and _1 in order.
			Assert.AreEqual("John Smith;John Smith_0;John Smith_1", People(gd));
			Assert.AreEqual("John Smith Grandson; ", gd.mhtPersonData["John Smith_1"]);
		}

		[Test]
		public void SingleNameColumn_IsReadAsLastCommaFirst()
		{
			System.Data.DataSet ds = ReadRules();
			// Removes the rule that reads given names from column 4 and writes the rules back, so
			// names come from column 3 alone.
			ds.Tables["Person"].Select("Name = 'Name' AND Column = '4'")[0].Delete();
			ds.WriteXml(Path.Combine(RulesDir, "Census_Extract.xml"));

			clsGet_Data gd = Load("14:101|12 High Street|Smith, John||Head", "15:||Smith, Mary||Wife", "16:||Victoria||Visitor", "20:Notes");

			// "Smith, John" turns into John Smith; a name with no comma gives a leading space,
			// hence " Victoria". Source 2 keeps the cell as written.
			Assert.AreEqual("John Smith;Mary Smith; Victoria", People(gd));
			Assert.AreEqual("Smith, John 1881 Census, Folio 45, Page 12, Schedule 101.", gd.msSource[1]);
		}

		[Test]
		public void IsNumericEscape_EscapesALeadingDigit_OrElseEachComma()
		{
			// A leading digit gets one backslash in front. Without one, each comma in the address
			// is escaped, but the commas added after the address are not.
			Assert.AreEqual(@"1881: \12 High Street, Dartford, Kent, England", Load(Head, "20:Notes").msEvent);
			Assert.AreEqual(@"1881: Mill Lane\, East End, Dartford, Kent, England", Load("14:101|Mill Lane, East End|Smith|John", "20:Notes").msEvent);
		}

		[Test]
		public void LoadData_Refuses_WhatItCannotExtract()
		{
			clsGet_Data gd = new clsGet_Data();
			StringAssert.EndsWith("Excel Is Not Running! Please Start Excel with a CensusExtract Worksheet",
				Assert.Throws<Exception>(delegate { gd.LoadData(); }).Message);

			WriteWorkbook(14, 3, new string[] { "1:1881", "14:101||Smith|John" });
			StringAssert.EndsWith("The current worksheet is not a CensusExtract worksheet!",
				Assert.Throws<Exception>(delegate { gd.LoadData(); }).Message);

			WriteWorkbook(14, 2, Sheet(Head, "20:Notes"));
			StringAssert.EndsWith("You must select a name on the Excel spreadsheet",
				Assert.Throws<Exception>(delegate { gd.LoadData(); }).Message);

			WriteWorkbook(15, 3, Sheet(Head, "20:Notes"));
			StringAssert.EndsWith("You must select an actual name on the Excel spreadsheet",
				Assert.Throws<Exception>(delegate { gd.LoadData(); }).Message);

			// The census type is taken from row 1 ahead of the year, and the rules have no Wales.
			WriteWorkbook(14, 3, new string[] { "1:Wales 1881", Head, "20:Notes" });
			StringAssert.EndsWith("The CensusType, Wales, from the spreadsheet was not found!",
				Assert.Throws<Exception>(delegate { gd.LoadData(); }).Message);
		}
	}
}
