// Stand-in for Excel's object model, compiled only off Windows: the members that clsXL_IO reaches
// by late binding, over a workbook saved in Excel's "XML Spreadsheet 2003" format (SpreadsheetML).
// Sheets, rows and columns are counted from 1, as in Excel; the file counts its active sheet,
// row and column from 0.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace CensusExtract.Excel
{
	public class Application
	{
		private Workbook mWorkbook;

		public Application(string sFile)
		{
			mWorkbook = new Workbook(sFile);
		}

		public Workbook ActiveWorkbook { get { return mWorkbook; } }

		public Worksheet ActiveSheet { get { return mWorkbook.Worksheets[mWorkbook.ActiveSheet]; } }

		/// <summary>
		/// Reads the selection saved in the file when the Application was built, whereas in Excel
		/// the active cell follows the live window.
		/// </summary>
		public Range ActiveCell { get { return ActiveSheet[ActiveSheet.ActiveRow, ActiveSheet.ActiveCol]; } }
	}

	public class Workbook
	{
		internal const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
		internal const string X = "urn:schemas-microsoft-com:office:excel";

		private Sheets mWorksheets;
		internal int ActiveSheet;

		public Workbook(string sFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(sFile);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("ss", SS);
			ns.AddNamespace("x", X);

			ActiveSheet = 1 + Worksheet.Number(doc.DocumentElement, "x:ExcelWorkbook/x:ActiveSheet", ns);
			List<Worksheet> lst = new List<Worksheet>();
			foreach (XmlElement ws in doc.DocumentElement.SelectNodes("ss:Worksheet", ns))
			{
				lst.Add(new Worksheet(lst.Count + 1, ws, ns));
			}
			mWorksheets = new Sheets(lst);
		}

		public Sheets Worksheets { get { return mWorksheets; } }
	}

	public class Sheets
	{
		private List<Worksheet> mSheets;

		internal Sheets(List<Worksheet> lst)
		{
			mSheets = lst;
		}

		public int Count { get { return mSheets.Count; } }

		/// <summary>
		/// Only a number counted from 1 is taken here; Excel's Worksheets also accepts a sheet's
		/// name.
		/// </summary>
		public Worksheet this[int iIndex] { get { return mSheets[iIndex - 1]; } }
	}

	public class Worksheet
	{
		private int miIndex;
		private Dictionary<string, string> mCells = new Dictionary<string, string>();
		internal int ActiveRow;
		internal int ActiveCol;

		internal Worksheet(int iIndex, XmlElement ws, XmlNamespaceManager ns)
		{
			miIndex = iIndex;
			int iRow = 0;
			foreach (XmlElement row in ws.SelectNodes("ss:Table/ss:Row", ns))
			{
				iRow = NextIndex(row, iRow);
				int iCol = 0;
				foreach (XmlElement cell in row.SelectNodes("ss:Cell", ns))
				{
					iCol = NextIndex(cell, iCol);
					XmlNode data = cell.SelectSingleNode("ss:Data", ns);
					if (data != null) mCells[iRow + "," + iCol] = data.InnerText;
				}
			}
			ActiveRow = 1 + Number(ws, "x:WorksheetOptions/x:Panes/x:Pane/x:ActiveRow", ns);
			ActiveCol = 1 + Number(ws, "x:WorksheetOptions/x:Panes/x:Pane/x:ActiveCol", ns);
		}

		/// <summary>
		/// A row or cell stands at its ss:Index, or else just after the one before it.
		/// </summary>
		private static int NextIndex(XmlElement el, int iPrevious)
		{
			string sIndex = el.GetAttribute("Index", Workbook.SS);
			return sIndex == string.Empty ? iPrevious + 1 : Convert.ToInt32(sIndex);
		}

		internal static int Number(XmlNode parent, string sPath, XmlNamespaceManager ns)
		{
			XmlNode node = parent.SelectSingleNode(sPath, ns);
			return node == null ? 0 : Convert.ToInt32(node.InnerText);
		}

		public int Index { get { return miIndex; } }

		[IndexerName("Cells")]
		public Range this[int iRow, int iCol]
		{
			get
			{
				string sText;
				// Text is the cell's stored ss:Data text, unlike Excel, whose Range.Text is the
				// value as displayed with its number format.
				return new Range(iRow, iCol, mCells.TryGetValue(iRow + "," + iCol, out sText) ? sText : string.Empty);
			}
		}
	}

	public class Range
	{
		private int miRow;
		private int miColumn;
		private string msText;

		internal Range(int iRow, int iColumn, string sText)
		{
			miRow = iRow;
			miColumn = iColumn;
			msText = sText;
		}

		public int Row { get { return miRow; } }

		public int Column { get { return miColumn; } }

		public string Text { get { return msText; } }
	}
}
