/*
 * Reads a census worksheet from the Excel instance already running on the desktop, through
 * late-bound COM calls made by reflection. Load_Excel_Data must run first. It captures every
 * worksheet of the active workbook, the active sheet and cell, the census type and year from cell
 * A1, and the row holding Notes. GetLastRow and GetCell then read cell text from those cached
 * sheets, and GetLastRow also relies on the saved start row and Notes row to bound one family's
 * block.
 */
using System;
using System.Collections;        // just for ArrayLists below
using System.Reflection;
using System.Runtime.InteropServices;  // for the GetActiveObject method

namespace CensusExtract
{
    internal class clsXL_IO
    {
        private string sModule = Environment.NewLine + "clsXL_IO.cs";
        /// <summary>
        /// Worksheet COM objects in workbook order, indexed from 0 while Excel numbers them from 1.
        /// </summary>
        public ArrayList malXlWorkSheets = new ArrayList();

        public string msCenType;
        public string msCenYear;

        /// <summary>
        /// Row and column of the active cell at load time, both 1-based as Excel gives them.
        /// </summary>
        public int miStartRow;
        public int miStartCol;
        /// <summary>
        /// Row where column A reads Notes, or 0 if none was found.
        /// </summary>
        public int miTotalWS_Rows;

        /// <summary>
        /// Index from 0 into malXlWorkSheets of the sheet that was active at load time.
        /// </summary>
        public int miSelectedSheet;

        public clsXL_IO()
        {
        }
        /// <summary>
        /// The order matters: the two later steps read miSelectedSheet, which LoadWorkSheets sets.
        /// </summary>
        public void Load_Excel_Data()
        {
            try
            {
                LoadWorkSheets();
                GetCensusType_Year();
                GetTotalWS_Rows();
            }
            catch (Exception ex)
            {
                throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the last row of the family block starting at piStartRow, or piStartRow - 1 if no
        /// row qualifies. The family number is read at miStartRow on the selected sheet, while rows
        /// are scanned on piSheet. Scanning stops at a Notes row, at a non-blank family number that
        /// differs, or where both name cells are blank. Example: start at 15, family 3 at row 15,
        /// rows 16-17 with a blank family but names, row 18 family 4; the result is 17.
        /// </summary>
        public int GetLastRow(int piStartRow, int piSheet, int piFamilyCol, int[] iNameCols)
        {
            int iLastRow = piStartRow - 1;

            try
            {
                string sFamilyNum = GetFamilyNumber(piFamilyCol);

                object xlWorkSheet = this.malXlWorkSheets[piSheet];

                // The bound is the Notes row; when none was found it is 0, so the loop does not
                // run and the start row minus one comes back.
                for (int i = piStartRow; i <= miTotalWS_Rows; i++)
                {
                    object xlCell = GetProperty(xlWorkSheet, "Cells", i, 1);
                    string sNotes = ((string)GetProperty(xlCell, "Text")).Trim();
                    if (sNotes == "Notes") break;

                    xlCell = GetProperty(xlWorkSheet, "Cells", i, piFamilyCol);
                    string sCurrRowFamilyNum = ((string)GetProperty(xlCell, "Text")).Trim();
                    if (sCurrRowFamilyNum.Trim() != "" & sCurrRowFamilyNum != sFamilyNum) break;

                    // iNameCols needs at least two entries; only the first two are read as the
                    // name cells.
                    xlCell = GetProperty(xlWorkSheet, "Cells", i, iNameCols[0]);
                    string sLastName = ((string)GetProperty(xlCell, "Text")).Trim();
                    xlCell = GetProperty(xlWorkSheet, "Cells", i, iNameCols[1]);
                    string sFirstName = ((string)GetProperty(xlCell, "Text")).Trim();
                    if (sLastName.Trim() == "" & sFirstName.Trim() == "") break;
                    iLastRow++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
            return iLastRow;
        }
        /// <summary>
        /// Returns the trimmed displayed text of one cell; the sheet index counts from 0, while row
        /// and column count from 1.
        /// </summary>
        public string GetCell(int piWS_Number, int piRow, int piCol)
        {
            string sVal = string.Empty;

            try
            {
                object xlWorkSheet = malXlWorkSheets[piWS_Number];
                object xlCell = GetProperty(xlWorkSheet, "Cells", piRow, piCol);
                sVal = ((string)GetProperty(xlCell, "Text")).Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
            return sVal;
        }
        private void LoadWorkSheets()
        {
            object oExcel = null;

            try
            {
                malXlWorkSheets.Clear();

                // Attaches to an Excel instance that is already running rather than starting one;
                // when none is registered this throws, which is handled below.
                oExcel = Marshal.GetActiveObject("Excel.Application");
                object xlWorkBook = GetProperty(oExcel, "ActiveWorkbook");
                if (xlWorkBook == null) throw new Exception(Environment.NewLine + Environment.NewLine +
                        "No Excel Workbooks Found! Please open a Workbook with a CensusExtract Worksheet");

                object xlWorkSheets = GetProperty(xlWorkBook, "Worksheets");

                int iWorkSheets = (int)GetProperty(xlWorkSheets, "Count");

                object xlWorkSheet = GetProperty(oExcel, "ActiveSheet");
                int iCurrSheet = (int)GetProperty(xlWorkSheet, "Index");

                object xlCurrCell = GetProperty(oExcel, "ActiveCell");
                miStartRow = (int)GetProperty(xlCurrCell, "Row");
                miStartCol = (int)GetProperty(xlCurrCell, "Column");

                for (int iLoop = 1; iLoop <= iWorkSheets; iLoop++)
                {
                    malXlWorkSheets.Add(GetProperty(xlWorkSheets, "Item", iLoop));
                }
                if (malXlWorkSheets.Count == 0) throw new Exception("No Excel Worksheets Found");

                // Excel's Index is 1-based, so one is subtracted to index malXlWorkSheets.
                miSelectedSheet = iCurrSheet - 1;
            }
            catch (Exception ex)
            {
                // Turns the runtime's message for an unavailable running object, as when Excel is
                // not open, into a plain instruction; any other error is passed up with its own
                // message.
                if (ex.Message == "Operation unavailable (Exception from HRESULT: 0x800401E3 (MK_E_UNAVAILABLE))")
                    throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " +
                        Environment.NewLine + Environment.NewLine +
                        "Excel Is Not Running! Please Start Excel with a CensusExtract Worksheet");

                throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
            finally
            {
                oExcel = null;
            }
        }
        /// <summary>
        /// Cell A1 must hold the type name, one separator character and a four-character year. For
        /// example, England 1881 has 12 characters and gives type Substring(0, 7) = England and
        /// year Substring(8, 4) = 1881. Text under 6 characters is rejected, which keeps at least
        /// one character for the type.
        /// </summary>
        private void GetCensusType_Year()
        {
            try
            {
                object xlWorkSheet = malXlWorkSheets[miSelectedSheet];
                object xlCell = GetProperty(xlWorkSheet, "Cells", 1, 1);
                string sVal = ((string)GetProperty(xlCell, "Text")).Trim();

                if (sVal.Length < 6) throw new Exception(Environment.NewLine + Environment.NewLine +
                    "The current worksheet is not a CensusExtract worksheet!");

                this.msCenType = sVal.Substring(0, sVal.Length - 5);
                this.msCenYear = sVal.Substring(sVal.Length - 4, 4);
            }
            catch (Exception ex)
            {
                throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
        }
        private void GetTotalWS_Rows()
        {
            try
            {
                this.miTotalWS_Rows = 0;

                object xlWorkSheet = malXlWorkSheets[miSelectedSheet];

                // Only rows 14 to 99 of column A are searched; a Notes line outside that range
                // leaves the total at 0.
                for (int i = 14; i <= 99; i++)
                {
                    object xlCell = GetProperty(xlWorkSheet, "Cells", i, 1);
                    string sVal = ((string)GetProperty(xlCell, "Text")).Trim();
                    if (sVal == "Notes")
                    {
                        this.miTotalWS_Rows = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }
        }
        /// <summary>
        /// Reads the family number from the saved start row on the selected sheet, not from any row
        /// passed in.
        /// </summary>
        private string GetFamilyNumber(int piFamilyCol)
        {
            string sVal = string.Empty;

            try
            {
                object xlWorkSheet = malXlWorkSheets[miSelectedSheet];
                object xlCell = GetProperty(xlWorkSheet, "Cells", this.miStartRow, piFamilyCol);
                sVal = ((string)GetProperty(xlCell, "Text")).Trim();
            }
            catch (Exception ex)
            {
                throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
            }

            return sVal;
        }
        /// <summary>
        /// Each helper reads a COM property by name through reflection. The extra arguments go in
        /// as indexes, so Cells with a row and column acts like Cells(row, column) in Excel.
        /// </summary>
        private object GetProperty(object obj, string sProperty, object oValue)
        {
            object[] objArgs = new object[] { oValue };

            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, objArgs);
        }
        private object GetProperty(object obj, string sProperty, object oValue1, object oValue2)
        {
            object[] objArgs = new object[] { oValue1, oValue2 };

            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, objArgs);
        }
        private object GetProperty(object obj, string sProperty)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, null);
        }
    }
}
