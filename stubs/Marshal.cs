// Stand-in for the running Excel that clsXL_IO asks for; compiled into the program only off
// Windows (see CensusExtract.csproj), where no Excel runs. Inside namespace CensusExtract this
// class is found before System.Runtime.InteropServices.Marshal, so clsXL_IO reaches it unchanged.
using System;
using System.Runtime.InteropServices;

namespace CensusExtract
{
	internal static class Marshal
	{
		/// <summary>
		/// For "Excel.Application", an Excel whose active workbook is the file named by the
		/// environment variable EXCEL_WORKBOOK, read afresh at every call. With the variable
		/// unset, Excel is not running.
		/// </summary>
		public static object GetActiveObject(string progID)
		{
			string sWorkbook = Environment.GetEnvironmentVariable("EXCEL_WORKBOOK");
			if (progID != "Excel.Application" || string.IsNullOrEmpty(sWorkbook))
				throw new COMException("Operation unavailable (Exception from HRESULT: 0x800401E3 (MK_E_UNAVAILABLE))", unchecked((int)0x800401E3));

			return new Excel.Application(sWorkbook);
		}
	}
}
