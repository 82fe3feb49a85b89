/*
 * Turns one selection on an Excel census sheet into source, event and person text, driven by the
 * XML rules in clsXML_IO. LoadData loads the workbook and then the rules for its census type and
 * year. It records the row ranges to read, then builds msSource and msEvent from the map tables
 * and one person string per row. Ditto marks are resolved against the previous row through the
 * msCurrent* fields, so rows must be processed in sheet order. Every failure is rethrown with the
 * method name put before the inner message, so the final message traces the call path.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using System.Collections;
using System.Runtime.InteropServices;


namespace CensusExtract
{
	partial class clsGet_Data
	{
		/// <summary>
		/// Put at the front of error messages raised from LoadData, so the user can see which file
		/// failed.
		/// </summary>
		string	sModule = (Environment.NewLine + "clsGet_Data.cs");

		private clsXL_IO	xl = new clsXL_IO();
		private clsXML_IO	ru = new clsXML_IO();

		/// <summary>
		/// The msCurrent* fields carry the last real value seen for a column from row to row, so a
		/// ditto in a later row can reuse it; BuildPeople clears them before each run.
		/// </summary>
		private string		msCurrentLastName;
		private string		msCurrentBirthState;
		private string		msCurrentFatherBirthPlace;
		private string		msCurrentMotherBirthPlace;
		private string		msCurrentOccupation;

		/// <summary>
		/// Suffix for person keys that repeat; LoadData sets it back to zero so suffixes restart
		/// for each load.
		/// </summary>
		private int			miKeyIncrementor;
			
		/// <summary>
		/// Each entry is an int[3] of { sheet, first row, last row }, read by BuildPeople.
		/// </summary>
		private ArrayList	malActiveWorkSheets = new ArrayList();

		/// <summary>
		/// Index 0 holds the master source and index 1 the source detail, chosen by each SourceMap
		/// row's Sequence.
		/// </summary>
		public string[]		msSource= new string[2];
		public string		msEvent = string.Empty;
		/// <summary>
		/// Person keys in row order; each key maps to that person's text in mhtPersonData.
		/// </summary>
		public ArrayList	malPeople = new ArrayList();
		public Hashtable	mhtPersonData = new Hashtable();

		/// <summary>
		/// Runs every step in order and returns the current version name. The workbook must load
		/// first because its census type and year pick the rules. BuildSource runs before
		/// BuildPeople, and it moves msCurrentLastName through GetName; BuildPeople then clears
		/// that state again.
		/// </summary>
		public string LoadData()
		{
			try
			{
				miKeyIncrementor=0;
				
				// Fills the census type, year, selected sheet, start row and start column read
				// from xl by all later steps.
				xl.Load_Excel_Data();

				ru.Load_XML_Data(xl.msCenType, xl.msCenYear);

				SetActiveWorksheets();

				BuildSource();
				BuildEvent();
				BuildPeople();

				return ru.GetCurrentVersionName();
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// SetActiveWorksheets
		/// </summary>
		private void SetActiveWorksheets()
		{
			// Records the rows that make up the selected family. With no "Family Number" rule,
			// only the selected row is used. Otherwise xl.GetLastRow finds where the family ends.
			// If that is the sheet's last row and another worksheet exists, the family carries on
			// at fixed row 14 of the next sheet. That sheet is added only when its last row is at
			// least 14.
			try
			{
				malActiveWorkSheets.Clear();

				int iLastRow;
				int iNext;

				int iCol = GetFamilyCol();
				// GetNameColumns also checks the selection, so an invalid pick stops the load here
				// before any rows are read.
				int[] iNameCols = GetNameColumns();

				if (iCol == 0)
				{
					PopulateActiveWorkSheets(xl.miSelectedSheet, xl.miStartRow, xl.miStartRow);
				}
				else
				{
					iLastRow = xl.GetLastRow(xl.miStartRow, xl.miSelectedSheet, iCol, iNameCols);

					PopulateActiveWorkSheets(xl.miSelectedSheet, xl.miStartRow, iLastRow);

					iNext = xl.miSelectedSheet + 1;

					if (iLastRow == xl.miTotalWS_Rows - 1 && xl.malXlWorkSheets.Count > iNext)
					{
						// next worksheet
						iLastRow = xl.GetLastRow(14, iNext, iCol, iNameCols);

						if (iLastRow > 13)
						{
							PopulateActiveWorkSheets(iNext, 14, iLastRow);
						}
					}
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// GetFamilyCol
		/// </summary>
		/// <returns>int</returns>
		private int GetFamilyCol()
		{
			// Returns 0 when the Source table has no "Family Number" row; SetActiveWorksheets
			// treats 0 as "one row only".
			int iCol = 0;

			try
			{
				DataRow dr;
				DataRow[] drA = ru.GetDataRows("Family Number", "Source");
				
				if (drA.Length > 0)
				{
					dr = drA[0];
					iCol = System.Convert.ToInt32(dr["Column"].ToString());
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return iCol;
		}

		/// <summary>
		/// GetNameColumns
		/// </summary>
		/// <returns>int[]</returns>
		private int[] GetNameColumns()
		{
			// Holds up to two name columns. If there is a single Name rule, index 1 stays 0.
			int[] iCol = new int[2];

			try
			{
				int iCount = 0;
				DataRow[] drA = ru.GetDataRows("Name", "Person");
				foreach (DataRow dr in drA)
				{
					 iCol[iCount] = System.Convert.ToInt32(dr["Column"].ToString());
					 iCount = 1;
				}

				// The selected cell must be in one of the name columns and must not be empty;
				// either failure throws a message for the user.
				if (xl.miStartCol != iCol[0] && xl.miStartCol!=iCol[1])
				{
					throw new Exception (Environment.NewLine + Environment.NewLine + "You must select a name on the Excel spreadsheet");
				}

				string sName = xl.GetCell(xl.miSelectedSheet, xl.miStartRow, xl.miStartCol);

				if (sName == string.Empty)
				{
					throw new Exception (Environment.NewLine + Environment.NewLine + "You must select an actual name on the Excel spreadsheet");
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
			
			return iCol;
		}

		private void PopulateActiveWorkSheets(int piSelectedSheet, int piStartRow, int piLastRow)
		{
			try
			{
				int[] i = new int[3];

				i[0]=piSelectedSheet;
				i[1]=piStartRow;
				i[2]=piLastRow;

				malActiveWorkSheets.Add(i);
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// GetAbbreviation
		/// </summary>
		private string GetAbbreviation(int piWorkSheetNumber)
		{
			// Builds a label such as "Smith, John 1880 Census" from the name on the selected start
			// row and the census year.
			string sAbbr = "";

			try
			{
				string sName = GetName(xl.miStartRow, "Rev", piWorkSheetNumber);

				sAbbr = sName + " " + xl.msCenYear + " Census";
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return sAbbr;
		}

		/// <summary>
		/// BuildSource
		/// </summary>
		private void BuildSource()
		{
			msSource[0] = string.Empty;
			msSource[1] = string.Empty;

			try
			{
				DataRow[] drA = ru.GetMapRows("SourceMap");

				string sElement;
				string sElementReadIn;

				foreach (DataRow dr in drA)
				{
					// A SourceMap row whose Element is "Abbreviation" uses the built label; every
					// other element is read from the sheet and formatted by EditElement.
					sElement = dr["Element"].ToString();
					// Sequence 0 builds the master source and Sequence 1 the source detail.
					if (sElement == "Abbreviation")
					{
						sElementReadIn = GetAbbreviation(xl.miSelectedSheet);
					}
					else
					{
						sElementReadIn = EditElement(GetElement(sElement, "Source", xl.miSelectedSheet), dr["Literal"].ToString(),
							dr["Prefix"].ToString(), dr["Suffix"].ToString(), dr["SuffixRequired"].ToString());
					}
					msSource[System.Convert.ToInt32(dr["Sequence"].ToString())] += sElementReadIn;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// BuildEvent
		/// </summary>
		private void BuildEvent()
		{
			// Joins the EventMap pieces in Sequence and SubSequence order into one string.
			msEvent = string.Empty;
			
			try
			{
				DataRow[] drA = ru.GetMapRows("EventMap");

				string sLiteral;
				string sElement;
				string sElementReadIn;
				string sPrefix;
				string sSuffix;
				string sSuffixRequired;

				foreach (DataRow dr in drA)
				{
					sElement		= dr["Element"].ToString();
					sLiteral		= dr["Literal"].ToString();
					sPrefix			= dr["Prefix"].ToString();
					sSuffix			= dr["Suffix"].ToString();
					sSuffixRequired	= dr["SuffixRequired"].ToString();
					sElementReadIn = GetElement(sElement, "Event", xl.miSelectedSheet);
					// A non-empty Year cell, or the "R0C0" marker, is replaced by the census year
					// with no prefix or suffix, so EditElement is skipped for it.
					if (sElement == "Year" && sElementReadIn != string.Empty)
					{
						sElementReadIn = xl.msCenYear;
					}
					else
					{
						sElementReadIn = EditElement(sElementReadIn, sLiteral, sPrefix, sSuffix,sSuffixRequired);
					}
					msEvent += sElementReadIn;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// BuildPeople
		/// </summary>
		private void BuildPeople()
		{
			// Clear the carry-over values so ditto marks from an earlier load cannot leak into
			// this one.
			msCurrentLastName = string.Empty;
			msCurrentBirthState = string.Empty;
			msCurrentFatherBirthPlace = string.Empty;
			msCurrentMotherBirthPlace = string.Empty;
			msCurrentOccupation = string.Empty;

			malPeople.Clear();
			mhtPersonData.Clear();

			try
			{
				// Rows are visited in range order and then row order, which keeps each ditto tied
				// to the row above it.
				for (int i = 0; i < malActiveWorkSheets.Count; i++)
				{
					int iRow;

					int[] o = (int[])malActiveWorkSheets[i];
					int iSelectedSheet = o[0];
					int iStart=o[1];
					int iEnd=o[2];

					for (iRow = iStart; iRow <=iEnd; iRow++)
					{
						malPeople.Add(BuildPerson(iRow, iSelectedSheet));				
					}
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// BuildPerson
		/// </summary>
		private string BuildPerson(int piRow, int piWorkSheetNumber)
		{
			string sKey = "";

			try
			{
				int iCol;
				// Counts the non-empty pieces added so far; the second piece is handled
				// differently below.
				int iPersonCount = 1;

				string sElement;
				string sColumn;
				string sLiteral;
				string sPrefix;
				string sSuffix;
				
				string sData="";
				string sWork;

				DataRow[] drPersonA = ru.GetPersonRows();
				foreach (DataRow dr in drPersonA)
				{
					sElement = dr["Name"].ToString();
					sColumn = dr["Column"].ToString();
					sLiteral = dr["Literal"].ToString();

					sPrefix	= dr["Prefix"].ToString();
					sSuffix	= dr["Suffix"].ToString();
					
					iCol = EditCol(sColumn);

					// Only the first Name rule yields the name, and that name is also the key.
					// Later Name rules give empty text and are skipped.
					if (sElement == "Name")
					{
						if (sKey == "")
						{
							sWork = GetName(piRow, "", piWorkSheetNumber);
							sKey = sWork;
						}
						else
						{
							sWork = "";
						}
					}
					else if (iCol == 0)
					{
						sWork = sLiteral;
					}
					else
					{	
						sWork = xl.GetCell(piWorkSheetNumber, piRow, iCol);
						switch (sElement)
						{
							case ("BirthPlace"):
								// A cell holding a double quote or "do" means "same as above" and
								// takes the value kept from the previous row. Birthplaces store
								// whatever results; Occupation stores only real entries.
								if (sWork.Trim() == "\"" || sWork.Trim() == "do")
								{
									sWork = msCurrentBirthState;
								}
								msCurrentBirthState = sWork;
								break;
							case ("FatherBirthPlace"):
								if (sWork.Trim() == "\"" || sWork.Trim() == "do")
								{
									sWork = msCurrentFatherBirthPlace;
								}
								msCurrentFatherBirthPlace = sWork;
								break;
							case ("MotherBirthPlace"):
								if (sWork.Trim() == "\"" || sWork.Trim() == "do")
								{
									sWork = msCurrentMotherBirthPlace;
								}
								msCurrentMotherBirthPlace = sWork;
								break;
							case ("Occupation"):
								if (sWork.Trim() == "\"" || sWork.Trim() == "do")
								{
									sWork = msCurrentOccupation;
								}
								else
								{
									msCurrentOccupation = sWork;
								}
								break;
						}
					}

					if (sWork.Trim().Length > 0)
					{
						// Literals that begin with "ReCode_" name a ReCode type, and the cell
						// value is swapped for its mapped value.
						if (sLiteral.IndexOf("ReCode_") == 0)
						{
							sWork = ru.GetRecodeValue(sLiteral, sWork);
						}

						#region SUPRESS DATA
						if (sLiteral=="SupressData")
						{
							sWork="";
						}
						#endregion

						// The second piece gets a single leading space in place of its prefix;
						// every other piece gets its configured prefix. Both get the suffix.
						if (iPersonCount == 2)
						{
							sWork = " " + sWork + sSuffix;
						}
						else
						{
							sWork = sPrefix + sWork + sSuffix;
						}
						iPersonCount = iPersonCount + 1;

						sData = sData + sWork;

					}
				}

				// A repeated name gets the counter added to its key. For example, a second "John
				// Smith" becomes "John Smith_0" and a third becomes "John Smith_1".
				if (mhtPersonData.ContainsKey(sKey))
				{
					sKey = sKey + "_" + miKeyIncrementor;
					miKeyIncrementor++;
				}
				mhtPersonData.Add(sKey, sData);

			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
			return sKey;
		}

		/// <summary>
		/// GetName
		/// </summary>
		/// <returns>string</returns>
		private string GetName(int piRow, string psStyle, int piWorkSheetNumber)
		{
			string sName = "";
			
			try
			{
				int iCol;
				int iLast;
				int iStart=xl.miStartCol;

				string sFirst = "";
				string sLast = "";				
				string sWork;
				
				DataRow[] drNameA = ru.GetDataRows("Name", "Person");
				foreach (DataRow dr in drNameA)
				{
					iCol = System.Convert.ToInt32(dr["Column"].ToString());
					sWork = xl.GetCell(piWorkSheetNumber, piRow, iCol);

					if (drNameA.Length == 1)
					{
						// must be "Last, First"
						iLast = sWork.IndexOf(",");
						if (iLast > 0)
						{
							sLast = sWork.Substring(0, iLast);
							// The first name is what follows the comma, less any spaces: "Smith, John"
							// and "Smith,John" both give "Smith" and "John".
							sFirst = sWork.Substring(iLast + 1).TrimStart();
						}
						else
						{
							// must be "First Last"
							iLast = sWork.LastIndexOf(" ");
							// A single word with no space gives LastIndexOf -1; it is read as
							// the last name, with an empty first name.
							sFirst = sWork.Substring(0, Math.Max(iLast, 0));
							sLast = sWork.Substring(iLast + 1);
						}
					}
					else
					{
						// Last is in starting column.  Save for paginating.
						if (iCol == iStart)
						{
							// Blank or ditto cells in the last-name column keep the previous last
							// name, so family members listed under one surname all receive it.
							if (sWork.Trim() != "" & sWork.Trim() != "do" & sWork != "\"")
							{
								msCurrentLastName = sWork;
							}
							sLast = msCurrentLastName;
						}
						else
						{
							sFirst = sWork;
						}
					}
				}

				if (psStyle == "Rev")
				{
					sName = sLast + ", " + sFirst;
				}
				else
				{
					sName = sFirst + " " + sLast;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
			return sName;
		}

		/// <summary>
		/// GetElement
		/// </summary>
		/// <returns>string</returns>
		private string GetElement(string psRowName, string psTableName, int piWorkSheetNumber)
		{
			string sElement = string.Empty;

			try
			{
				int iRow;
				int iCol;
				DataRow[] drA = ru.GetDataRows(psRowName, psTableName);
				
				string sRow;
				string sCol;
				foreach (DataRow dr in drA)
				{
					sRow = dr["Row"].ToString();
					sCol = dr["Column"].ToString();

					iRow = EditRow(sRow);
					iCol = EditCol(sCol);

					if (iRow == 0 && iCol == 0)
					{
						sElement = "R0C0";
					}
					else
					{
						sElement = xl.GetCell(piWorkSheetNumber, iRow, iCol);
					}
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return sElement;
		}

		/// <summary>
		/// EditElement
		/// </summary>
		/// <returns>string</returns>
		private string EditElement(string psWork, string psLiteral, string psPrefix, string psSuffix, string psSuffixRequired)
		{
			string sElement = psWork;

			try
			{
				if (sElement == "R0C0")
				{
					sElement = psLiteral;
				}

				if (sElement != string.Empty)
				{
					if (psLiteral.IndexOf("ReCode_")==0)
					{
						sElement = ru.GetRecodeValue(psLiteral, sElement);
					}
					sElement = psPrefix + sElement;
					sElement += psSuffix;

					// The "IsNumericEscape" check runs after the prefix is added. A value that
					// starts with a digit gets a leading backslash, for example "12 Main" becomes
					// "\12 Main". Otherwise each comma is escaped, so "Smith, Co" becomes "Smith\,
					// Co".
					if (psLiteral == "IsNumericEscape")
					{
						if (IsNumeric(sElement.Substring(0,1)))
						{
							sElement = @"\" + sElement;
						}
						else if (sElement.IndexOf(",") != -1)
						{
							sElement = ReplaceComma(sElement);
						}
					}
				}
				else if (psSuffixRequired == "Y")
				{
					sElement += psSuffix;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
			return sElement;
		}

		/// <summary>
		/// ReplaceComma
		/// </summary>
		/// <returns>string</returns>
		private string ReplaceComma(string psWork)
		{
			string sWork = string.Empty;
			
			try
			{
				char c;
				for (int i=0;i<psWork.Length;i++)
				{
					c = psWork[i];
					if (c==',')
					{
						sWork += @"\";
					}
					sWork += c;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return sWork;
		}

		/// <summary>
		/// EditRow
		/// </summary>
		/// <returns>int</returns>
		private int EditRow(string psRow)
		{
			int iRow = -1;
			try
			{
				if (IsNumeric(psRow))
				{
					iRow = System.Convert.ToInt32(psRow);
				}
				else
				{
					iRow = xl.miStartRow;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return iRow;
		}

		/// <summary>
		/// EditCol
		/// </summary>
		private int EditCol(string psCol)
		{
			int iCol = -1;
			try
			{
				if (IsNumeric(psCol))
				{
					iCol = System.Convert.ToInt32(psCol);
				}
				else
				{
					iCol = xl.miStartCol;
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return iCol;
		}

		/// <summary>
		/// IsNumeric
		/// </summary>
		private bool IsNumeric(string numberString)
		{
			// Checks each character with Char.IsNumber. An empty string passes because no
			// character fails.
			try
			{
				foreach( char c in numberString )
				{
					if (! Char.IsNumber(c))
						return(false);
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}

			return(true);
		}



	}
}
