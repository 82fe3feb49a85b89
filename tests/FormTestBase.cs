using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace CensusExtract.Tests
{
	/// <summary>
	/// Each test gets a fresh copy of the shipped rules, named in the settings with version TMG
	/// current. Message boxes are read and closed; other modal dialogs are handed to OnDialog.
	/// </summary>
	public abstract class FormTestBase
	{
		protected string RulesDir;
		protected List<string> Messages;
		protected Action<Form> OnDialog;
		private List<Form> mSeen;
		private Timer mTimer;
		private Exception mDialogError;

		[SetUp]
		public void SetUpRulesAndDialogs()
		{
			RulesDir = Path.Combine(Path.GetTempPath(), "CensusExtract." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(RulesDir);
			foreach (string sFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML")))
				File.Copy(sFile, Path.Combine(RulesDir, Path.GetFileName(sFile)));
			new clsRegistry_IO().SetXML_Path(RulesDir);
			new clsRegistry_IO().SetCurrentVersion("TMG");
			Environment.SetEnvironmentVariable("EXCEL_WORKBOOK", null);

			Messages = new List<string>();
			OnDialog = null;
			mSeen = new List<Form>();
			mDialogError = null;
			mTimer = new Timer();
			mTimer.Interval = 20;
			mTimer.Tick += AnswerDialogs;
			mTimer.Start();
		}

		[TearDown]
		public void TearDownRulesAndDialogs()
		{
			mTimer.Dispose();
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Dispose();
			Directory.Delete(RulesDir, true);
			if (mDialogError != null) throw mDialogError;
		}

		private void AnswerDialogs(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				FieldInfo fiText = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fiText != null)
				{
					Messages.Add((string)fiText.GetValue(f));
					f.Close();
				}
				else if (f.Modal && !mSeen.Contains(f))
				{
					mSeen.Add(f);
					Form dialog = f;
					// Run from the message loop, not the tick, so that a dialog opened by the handler
					// is answered too.
					f.BeginInvoke(new MethodInvoker(delegate
					{
						try
						{
							if (OnDialog != null) OnDialog(dialog);
						}
						catch (Exception ex)
						{
							mDialogError = ex;
						}
						if (dialog.Visible) dialog.Close();
					}));
				}
			}
		}

		protected static T Find<T>(Control parent, string sName) where T : Control
		{
			return (T)parent.Controls.Find(sName, true)[0];
		}

		protected static Button ButtonWithText(Control parent, string sText)
		{
			foreach (Control c in parent.Controls)
				if (c is Button && c.Text == sText) return (Button)c;
			throw new ArgumentException("No button " + sText);
		}

		/// <summary>
		/// Picks an item by its text and raises SelectionChangeCommitted, as a user's choice does.
		/// </summary>
		protected static void Commit(ComboBox cmb, string sText)
		{
			cmb.SelectedIndex = cmb.FindStringExact(sText);
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(cmb, new object[] { EventArgs.Empty });
		}

		protected static void ClickMenu(Form f, string sMenu, string sItem)
		{
			foreach (ToolStripMenuItem mnu in f.MainMenuStrip.Items)
				if (mnu.Text == sMenu)
					foreach (ToolStripItem item in mnu.DropDownItems)
						if (item.Text == sItem)
						{
							item.PerformClick();
							return;
						}
			throw new ArgumentException("No menu item " + sItem);
		}

		/// <summary>
		/// Writes a workbook for the Excel stand-in and names it in EXCEL_WORKBOOK. A sheet is given
		/// as rows "N:cell|cell|..."; the columns are those of the shipped rules: schedule, address,
		/// surname, given names, relation, condition, sex, age, occupation, birthplace.
		/// </summary>
		protected static readonly string[] Header = { "1:England 1881", "3:|County:|Kent", "4:|Civil Parish:|Dartford",
			"6:|Piece:|0123", "7:|Folio:|45", "8:|Page:|12" };

		protected const string Head = "14:101|12 High Street|Smith|John|Head|Mar|M|45|Agricultural Labourer|Dartford, Kent";

		protected string WriteWorkbook(int iActiveRow, int iActiveCol, params string[][] sheets)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"" +
				" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">");
			foreach (string[] sheet in sheets)
			{
				sb.Append("<Worksheet><Table>");
				foreach (string sRow in sheet)
				{
					string[] parts = sRow.Split(new char[] { ':' }, 2);
					sb.Append("<Row ss:Index=\"" + parts[0] + "\">");
					string[] cells = parts[1].Split('|');
					for (int i = 0; i < cells.Length; i++)
						if (cells[i] != string.Empty)
							sb.Append("<Cell ss:Index=\"" + (i + 1) + "\"><Data ss:Type=\"String\">" +
								System.Security.SecurityElement.Escape(cells[i]) + "</Data></Cell>");
					sb.Append("</Row>");
				}
				sb.Append("</Table><WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\"><Panes><Pane><ActiveRow>" +
					(iActiveRow - 1) + "</ActiveRow><ActiveCol>" + (iActiveCol - 1) + "</ActiveCol></Pane></Panes></WorksheetOptions></Worksheet>");
			}
			sb.Append("</Workbook>");
			string sFile = Path.Combine(RulesDir, "Book" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(sFile, sb.ToString());
			Environment.SetEnvironmentVariable("EXCEL_WORKBOOK", sFile);
			return sFile;
		}

		protected static string[] Sheet(params string[] rows)
		{
			List<string> lst = new List<string>(Header);
			lst.AddRange(rows);
			return lst.ToArray();
		}

		protected DataSet ReadRules()
		{
			clsXML_IO ru = new clsXML_IO();
			ru.Load_All_Rules(RulesDir);
			return ru.dsAllCensusRules;
		}

		/// <summary>
		/// The rule rows under a census year or type, one string each, ids left out.
		/// </summary>
		protected static List<string> RuleTexts(DataRow parent, string sRelation)
		{
			List<string> lst = new List<string>();
			foreach (DataRow dr in parent.GetChildRows(sRelation))
			{
				List<string> values = new List<string>();
				foreach (DataColumn dc in dr.Table.Columns)
					if (!dc.ColumnName.EndsWith("_Id")) values.Add(dr[dc].ToString());
				lst.Add(string.Join("|", values.ToArray()));
			}
			lst.Sort();
			return lst;
		}
	}
}
