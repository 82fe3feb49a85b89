/*
 * Loads the census rules from Census_Extract.xsd and Census_Extract.xml into dsAllCensusRules and
 * can write that data set back. For one census type and year under the current version, it copies
 * the rules into dsCensusRules. The lookup methods clsGet_Data calls then read only that copy, so
 * Load_XML_Data must run before them. Version name and XML folder come from clsRegistry_IO. Each
 * value placed in a Select filter goes through EscapeFilterValue.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using System.IO;


namespace CensusExtract
{
	class clsXML_IO
	{
		string sModule = (Environment.NewLine + "clsXML_IO.cs");

		/// <summary>
		/// Holds the rules for one census type and year, filled by GetCensusRules; the public full
		/// set is kept separately.
		/// </summary>
		DataSet dsCensusRules = new DataSet();
		public DataSet dsAllCensusRules = new DataSet();

		public clsXML_IO()
		{
		}

		public void Load_XML_Data(string psCenType, string psCenYear)
		{
			try{
				GetCensusRules(psCenType, psCenYear);
			}
			catch (Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}

		}

		public string GetCurrentVersions_ID()
		{
			string sVersions_Id = string.Empty;
			try{
				string sVersionName = GetCurrentVersionName();

				// An unknown version name leaves drA empty, and the index then throws, which is
				// rethrown with the module name.
				string sWhere = "VersionName = '" + EscapeFilterValue(sVersionName) + "'";
				DataRow[] drA = dsAllCensusRules.Tables["Versions"].Select(sWhere);
				
				sVersions_Id = drA[0]["Versions_Id"].ToString();
            }
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
			return sVersions_Id;
		}

		public string GetVersions_ID(string sVersionName)
		{
			string sVersions_Id = string.Empty;
			try
			{
				string sWhere = "VersionName = '" + EscapeFilterValue(sVersionName) + "'";
				DataRow[] drA = dsAllCensusRules.Tables["Versions"].Select(sWhere);
				
				sVersions_Id = drA[0]["Versions_Id"].ToString();
            }
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
			return sVersions_Id;
		}

		public string GetCurrentVersionName()
		{
			string sVersionName = string.Empty;
			try
			{
				clsRegistry_IO ri = new clsRegistry_IO();
				sVersionName = ri.GetCurrentVersion();
			 	ri = null;
            }
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
			return sVersionName;
		}

		public string GetCurrentXMLPath()
		{
			string sXML_Path = "";
			try
			{
				clsRegistry_IO ri = new clsRegistry_IO();
				sXML_Path = ri.GetXML_Path();
				ri = null;
				// An empty registry path becomes a message telling the user where to set it.
				if (sXML_Path == string.Empty)
				{
					throw new Exception (Environment.NewLine + Environment.NewLine + "A Path has not been set to the XML file goto File->Set Path");
				}
            }
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
			return sXML_Path;
		}
		
		public DataRow[] GetDataRows(string psRowName, string psTableName)
		{
			DataRow[] drA = null;
			
			try{
				string sWhere = "Name = '" + EscapeFilterValue(psRowName) + "'";
				drA = dsCensusRules.Tables[psTableName].Select(sWhere);
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}

			return drA;
		}

		public DataRow[] GetMapRows(string psTableName)
		{
			DataRow[] drA = null;
			
			try{
				// Rows with negative Sequence are left out. The rest come back ordered by Sequence
				// and then SubSequence, which sets the order pieces are joined.
				string sWhere = "Sequence >= 0";
				string sSortOrder = "Sequence, SubSequence ASC";
				drA = dsCensusRules.Tables[psTableName].Select(sWhere, sSortOrder);
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}

			return drA;
		}

		public DataRow[] GetPersonRows()
		{
			DataRow[] drA = null;
			
			try{
				string sWhere = "Sequence >= 0";
				string sSortOrder = "Sequence ASC";
				drA = dsCensusRules.Tables["Person"].Select(sWhere, sSortOrder);
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}

			return drA;
		}

		public string GetRecodeValue(string psLiteral, string psData)
		{
			string sNewValue = psData;

			try{
				// Substring(7) removes the 7-character "ReCode_" prefix, so "ReCode_Sex" looks up
				// type "Sex". The value is replaced only when exactly one row matches; otherwise
				// the input is returned unchanged.
				string sWhere = "Type = '" + EscapeFilterValue(psLiteral.Substring(7)) + "' AND OldValue = '" + EscapeFilterValue(psData) + "'";
				DataRow[] drA = dsCensusRules.Tables["ReCode"].Select(sWhere);
				if (drA.Length == 1)
				{
					sNewValue = drA[0]["NewValue"].ToString();
				}
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}

			return sNewValue;
		}

		public void Load_All_Rules(string sPath)
		{
			try{
				ReadXML(sPath);
			}
			catch (Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
		}

		public void UpdateXML(string sPath)
		{
			try
			{
				string sFile = sPath + @"\Census_Extract.xml";
				// Writes the whole rule set, not just the filtered copy, to Census_Extract.xml in
				// the given folder.
				dsAllCensusRules.WriteXml(sFile);
			}
			catch(Exception ee)
			{
				throw new Exception (sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);
			}
		}

		/// <summary>
		/// This method will load the XML rules for the correct census type and
		/// year based on the current version
		/// </summary>
		/// <param name="psCenType">Census Type</param>
		/// <param name="psCenYear">Census Year</param>
		private void GetCensusRules(string psCenType, string psCenYear)
		{
			try{
				string sWhere = "";
				
				// Reloads the files from the registry path on each call, so edits made on disk
				// since the last load are used.
				ReadXML("");
				string sVersionName = GetCurrentVersionName();
				sWhere = "VersionName = '" + EscapeFilterValue(sVersionName) + "'";
				DataRow[] drV = dsAllCensusRules.Tables["Versions"].Select(sWhere);

				string sVersions_Id = GetCurrentVersions_ID();
				// The Id values are joined without quotes, so they are compared as numbers.
				sWhere = "Name = '" + EscapeFilterValue(psCenType) + "' And Versions_Id = " + sVersions_Id;
				DataRow[] drCenType = dsAllCensusRules.Tables["CensusType"].Select(sWhere);
				if (drCenType.Length == 0)
				{
					throw new Exception (Environment.NewLine + Environment.NewLine +
								"The CensusType, " + psCenType + ", from the spreadsheet was not found!");
				}

				string sCenType_Id = drCenType[0]["CensusType_Id"].ToString();

				sWhere = "Year = '" + EscapeFilterValue(psCenYear) + "' AND CensusType_Id = " + sCenType_Id;
				DataRow[] drCenYear = dsAllCensusRules.Tables["CensusYear"].Select(sWhere);

				// These child lookups use relation names from the schema, so the .xsd must define
				// them.
				DataRow[] drSource = drCenYear[0].GetChildRows("CensusYear_Source");
				DataRow[] drEvent = drCenYear[0].GetChildRows("CensusYear_Event");
				DataRow[] drPerson = drCenYear[0].GetChildRows("CensusYear_Person");
				
				DataRow[] drSourceMap = drCenType[0].GetChildRows("CensusType_SourceMap");
				DataRow[] drEventMap = drCenType[0].GetChildRows("CensusType_EventMap");

				DataRow[] drRecode = dsAllCensusRules.Tables["ReCode"].Select();

				// Clone copies only the schema. ImportRow then adds just the chosen version, type
				// and year rows with their children. The ReCode rows are copied in full.
				dsCensusRules = dsAllCensusRules.Clone();

				dsCensusRules.Tables["Versions"].ImportRow(drV[0]);
				dsCensusRules.Tables["CensusType"].ImportRow(drCenType[0]);
				dsCensusRules.Tables["CensusYear"].ImportRow(drCenYear[0]);

				foreach(DataRow dr in drSource)
				{
					dsCensusRules.Tables["Source"].ImportRow(dr);
				}

				foreach(DataRow drE in drEvent)
				{
					dsCensusRules.Tables["Event"].ImportRow(drE);
				}

				foreach(DataRow drP in drPerson)
				{
					dsCensusRules.Tables["Person"].ImportRow(drP);
				}

				foreach(DataRow drS in drSourceMap)
				{
					dsCensusRules.Tables["SourceMap"].ImportRow(drS);
				}

				foreach(DataRow drE in drEventMap)
				{
					dsCensusRules.Tables["EventMap"].ImportRow(drE);
				}

				foreach(DataRow drR in drRecode)
				{
					dsCensusRules.Tables["ReCode"].ImportRow(drR);
				}
			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		private void ReadXML(string sPath)
		{
			try{
				string sRootPath;

				// A new DataSet is made each time so rows from an earlier read do not pile up.
				dsAllCensusRules = new DataSet();

				if (sPath == string.Empty)
				{
					sRootPath = GetCurrentXMLPath();
				}
				else
				{
					sRootPath = sPath;
				}

				// DTD processing is turned off and no external resolver is used, so the files
				// cannot pull in outside content.
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;

				using (FileStream xsd = new FileStream(sRootPath + "\\Census_Extract.xsd", FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// The schema is read before the data so the XML rows take the schema's tables,
					// columns and relations.
					dsAllCensusRules.ReadXmlSchema(XmlReader.Create(xsd, settings));
				}

				using (FileStream xml = new FileStream(sRootPath + "\\Census_Extract.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					dsAllCensusRules.ReadXml(XmlReader.Create(xml, settings));
				}

			}
			catch(Exception ee)
			{
				throw new Exception ("->" + MethodBase.GetCurrentMethod().Name + " " + ee.Message);	
			}
		}

		/// <summary>
		/// Doubles single quotes so a value fits inside a quoted Select literal; for example
		/// "O'Brien" becomes "O''Brien". Null is treated as empty.
		/// </summary>
		private static string EscapeFilterValue(string psValue)
		{
			return (psValue ?? string.Empty).Replace("'", "''");
		}

	}
}
