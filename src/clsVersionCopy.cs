/*
 * Copies census extraction rules from one rules XML file into another, at one of three levels: a
 * whole version, one census type under an existing version, or one census year under an existing
 * census type. The constructor loads both files into clsXML_IO objects. Each public Create method
 * then adds a new parent row to the target data set. It walks the source tables by parent id and
 * appends child rows re-pointed at the new parent's id, and finally writes the target file. Target
 * ids are learned by re-selecting each row just added, and each level wraps failures with its
 * method name, so messages read as a chain from the public call down.
 */
using System;
using System.Reflection;        // for MethodBase.GetCurrentMethod().Name
using System.Data;

namespace CensusExtract
{
    class clsVersionCopy
    {
        /// <summary>
        /// Prefix for error messages raised by the public methods; the leading newline starts the
        /// chain of method names on its own line.
        /// </summary>
        private string sModule = Environment.NewLine + "clsVersionCreate.cs";

        /// <summary>
        /// Rules read from the source file; only queried here, and set to null at the end of each
        /// Create call.
        /// </summary>
        private clsXML_IO         ruFrom;
        /// <summary>
        /// Rules being extended; all new rows go here and are saved to msPathTo. After one Create
        /// call both rule sets are null, so each instance serves a single Create call.
        /// </summary>
        private clsXML_IO         ruTo;
        
        /// <summary>
        /// Target path, kept from the constructor because UpdateXML needs it again when saving.
        /// </summary>
        private string            msPathTo;

        /// <summary>
        /// Loads the full rule set from both paths up front; each is loaded into its own clsXML_IO
        /// object, so one is read and the other written even if both paths name the same file.
        /// </summary>
        public clsVersionCopy(string sPathFrom, string sPathTo)
        {
            try
            {
                this.msPathTo = sPathTo;
                this.ruFrom   = new clsXML_IO();
                this.ruFrom.Load_All_Rules(sPathFrom);
                this.ruTo     = new clsXML_IO();
                this.ruTo.Load_All_Rules(sPathTo);
            }
            catch (Exception ex) { throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies an entire version. The old version's id is found by name in the source rules, a
        /// new version row is made in the target, and every census type of the old version is
        /// copied beneath it with its years and maps. A missing old name leaves drVer empty, so
        /// drVer[0] throws and the error is wrapped. Saving is the last step, so a failure before
        /// it leaves the target file on disk untouched.
        /// </summary>
        public void CreateNewVersion(string sOldVersionName, string sNewVersionName)
        {
            try
            {
                string sFilter = "VersionName = '" + EscapeFilterValue(sOldVersionName) + "'";
                DataRow[] drVer = this.ruFrom.dsAllCensusRules.Tables["Versions"].Select(sFilter);
                string sOldVersions_Id = drVer[0]["Versions_Id"].ToString();

                string sNewVersions_Id = this.BuildNewVersion(sNewVersionName);

                this.BuildCensusType(sOldVersions_Id, sNewVersions_Id);

                this.ruFrom = null;

                this.ruTo.UpdateXML(this.msPathTo);
                this.ruTo   = null;
            }
            catch (Exception ex) { throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies one census type, given by its id in the source rules, under a version that must
        /// already exist in the target; that version is looked up by name in the target, not the
        /// source. The new type gets the given name, and the old type's years, source map and event
        /// map are copied to it.
        /// </summary>
        public void CreateNewCensusType(string sOldCensusType_Id, string sNewVersionName, string sNewCensusTypeName)
        {
            try
            {
                string sFilter = "VersionName = '" + EscapeFilterValue(sNewVersionName) + "'";
                DataRow[] drVer = this.ruTo.dsAllCensusRules.Tables["Versions"].Select(sFilter);
                string sNewVersions_Id = drVer[0]["Versions_Id"].ToString();


                string sNewCensusType_Id = this.BuildNewCensusType(sNewCensusTypeName, sNewVersions_Id);

                this.BuildCensusYears(sOldCensusType_Id, sNewCensusType_Id);
                this.BuildSourceMap(sOldCensusType_Id, sNewCensusType_Id);
                this.BuildEventMap(sOldCensusType_Id, sNewCensusType_Id);

                this.ruFrom = null;

                this.ruTo.UpdateXML(this.msPathTo);
                this.ruTo   = null;
            }
            catch (Exception ex) { throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies one census year under a census type whose target id is passed in directly; the
        /// new year gets the old year's Source, Event and Person rows.
        /// </summary>
        public void CreateNewCensusYear(string sOldCensusYear_Id, string sNewCensusType_Id, string sNewCensusYearName)
        {
            try
            {
                string sNewCensusYear_Id = this.BuildNewCensusYear(sNewCensusYearName, sNewCensusType_Id);

                this.BuildSource(sOldCensusYear_Id, sNewCensusYear_Id);
                this.BuildEvent(sOldCensusYear_Id, sNewCensusYear_Id);
                this.BuildPerson(sOldCensusYear_Id, sNewCensusYear_Id);

                this.ruFrom = null;

                this.ruTo.UpdateXML(this.msPathTo);
                this.ruTo   = null;
            }
            catch (Exception ex) { throw new Exception(sModule + "->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Adds a version row named sNewVersionName to the target and returns its Versions_Id as a
        /// string. The name must be new: a match throws before anything is added. Rows.Add fills
        /// columns by position, so only the first column of Versions is given here. The id is not
        /// supplied; it is read back by selecting on the name just added.
        /// </summary>
        private string BuildNewVersion(string sNewVersionName)
        {
            string sNewVersions_Id = "-1";

            try
            {
                string sFilter = "VersionName = '" + EscapeFilterValue(sNewVersionName) + "'";
                DataRow[] drVer = this.ruTo.dsAllCensusRules.Tables["Versions"].Select(sFilter);
                if (drVer.Length > 0) throw new Exception(Environment.NewLine + Environment.NewLine +
                    "The New Version name you entered already exists!");

                object[] oValues = { sNewVersionName };
                this.ruTo.dsAllCensusRules.Tables["Versions"].Rows.Add(oValues);

                drVer = this.ruTo.dsAllCensusRules.Tables["Versions"].Select(sFilter);
                sNewVersions_Id = drVer[0]["Versions_Id"].ToString();

            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }

            return sNewVersions_Id;
        }
        /// <summary>
        /// Same pattern as BuildNewVersion for a census type. The duplicate check is per version,
        /// so one name may exist under several versions. The values go in CensusType column order
        /// as name, null, version id, and the new CensusType_Id is read back with the same
        /// name-and-version filter.
        /// </summary>
        private string BuildNewCensusType(string sNewCensusTypeName, string sNewVersions_Id)
        {
            string sNewCensusType_Id = "-1";

            try
            {
                // Names are quoted and escaped, while the id goes in as a bare number; for
                // example, name O'Neill and id 7 give Name = 'O''Neill' And Versions_Id = 7.
                string sFilter = "Name = '" + EscapeFilterValue(sNewCensusTypeName) + "' And Versions_Id = " + sNewVersions_Id;
                DataRow[] drType = this.ruTo.dsAllCensusRules.Tables["CensusType"].Select(sFilter);
                if (drType.Length > 0) throw new Exception(Environment.NewLine + Environment.NewLine +
                    "The New Census Type name you entered already exists on the selected Version!");

                object[] oValues = { sNewCensusTypeName, null, sNewVersions_Id };
                this.ruTo.dsAllCensusRules.Tables["CensusType"].Rows.Add(oValues);

                drType = this.ruTo.dsAllCensusRules.Tables["CensusType"].Select(sFilter);
                sNewCensusType_Id = drType[0]["CensusType_Id"].ToString();

            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }

            return sNewCensusType_Id;
        }
        /// <summary>
        /// Same pattern for a census year: Year is compared as quoted text within the one census
        /// type, so a year already on that type throws before a row is added.
        /// </summary>
        private string BuildNewCensusYear(string sNewCensusYearName, string sNewCensusType_Id)
        {
            string sNewCensusYear_Id = "-1";

            try
            {
                string sFilter = "Year = '" + EscapeFilterValue(sNewCensusYearName) + "' And CensusType_Id = " + sNewCensusType_Id;
                DataRow[] drYr = this.ruTo.dsAllCensusRules.Tables["CensusYear"].Select(sFilter);
                if (drYr.Length > 0) throw new Exception(Environment.NewLine + Environment.NewLine +
                    "The New Census Year you entered already exists on the selected CensusType!");

                object[] oValues = { sNewCensusYearName, null, sNewCensusType_Id };
                this.ruTo.dsAllCensusRules.Tables["CensusYear"].Rows.Add(oValues);

                drYr = this.ruTo.dsAllCensusRules.Tables["CensusYear"].Select(sFilter);
                sNewCensusYear_Id = drYr[0]["CensusYear_Id"].ToString();

            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }

            return sNewCensusYear_Id;
        }
        private void BuildCensusType(string sOldVersions_Id, string sNewVersions_Id)
        {
            //
            // Copy the census types of a version into the target file.
            //
            try
            {
                string sFilter = "Versions_Id = " + sOldVersions_Id;
                DataRow[] drCensusType = this.ruFrom.dsAllCensusRules.Tables["CensusType"].Select(sFilter);
                foreach(DataRow drCT in drCensusType)
                {
                    string sCensusTypeName   = drCT["Name"].ToString();
                    string sCensusType_Id    = drCT["CensusType_Id"].ToString();
                    
                    object[] oValues = { sCensusTypeName, null, sNewVersions_Id };
                    this.ruTo.dsAllCensusRules.Tables["CensusType"].Rows.Add(oValues);
                    // The type just added is found again by name within the new version to learn
                    // the CensusType_Id the target gave it; the old id from the source row is
                    // still used below to find its children.
                    sFilter = "Name = '" + EscapeFilterValue(sCensusTypeName) + "' And Versions_Id = " + sNewVersions_Id;
                    DataRow[] drType = this.ruTo.dsAllCensusRules.Tables["CensusType"].Select(sFilter);
                    string sNewCensusType_Id = drType[0]["CensusType_Id"].ToString();

                    // Children are keyed by census type: the years with their own children first,
                    // then the source and event maps.
                    this.BuildCensusYears(sCensusType_Id, sNewCensusType_Id);
                    this.BuildSourceMap(sCensusType_Id, sNewCensusType_Id);
                    this.BuildEventMap(sCensusType_Id, sNewCensusType_Id);
                }

            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies each year of an old census type under the new one, in Year order. For each year
        /// it recurses into that year's Source, Event and Person rows, reading with the old year id
        /// and writing with the new one.
        /// </summary>
        private void BuildCensusYears(string sOldCensusType_Id, string sNewCensusType_Id)
        {
            try
            {
                string sFilter = "CensusType_Id = " + sOldCensusType_Id;
                string sSort = "Year ASC";
                DataRow[] drCensusYears = this.ruFrom.dsAllCensusRules.Tables["CensusYear"].Select(sFilter, sSort);
                foreach (DataRow drCY in drCensusYears)
                {
                    string sCensusYear      = drCY["Year"].ToString();
                    string sCensusYear_Id   = drCY["CensusYear_Id"].ToString();

                    object[] oValues = { sCensusYear, null, sNewCensusType_Id };
                    this.ruTo.dsAllCensusRules.Tables["CensusYear"].Rows.Add(oValues);

                    // sFilter is reused for the target lookup; the source selection above has
                    // already run, so overwriting it does not change the loop.
                    sFilter = "Year = '" + EscapeFilterValue(sCensusYear) + "' And CensusType_Id = " + sNewCensusType_Id;
                    DataRow[] drYr = this.ruTo.dsAllCensusRules.Tables["CensusYear"].Select(sFilter);
                    string sNewCensusYear_Id = drYr[0]["CensusYear_Id"].ToString();
                    
                    this.BuildSource(sCensusYear_Id, sNewCensusYear_Id);
                    this.BuildEvent(sCensusYear_Id, sNewCensusYear_Id);
                    this.BuildPerson(sCensusYear_Id, sNewCensusYear_Id);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies the Source rows of one year in Name order, changing only the CensusYear_Id link.
        /// ToString turns DBNull cells into empty strings before they are added.
        /// </summary>
        private void BuildSource(string sOldCensusYear_Id, string sNewCensusYear_Id)
        {
            try
            {
                string sFilter = "CensusYear_Id = " + sOldCensusYear_Id;
                string sSort = "Name ASC";
                DataRow[] drSource = this.ruFrom.dsAllCensusRules.Tables["Source"].Select(sFilter, sSort);
                foreach (DataRow dr in drSource)
                {
                    string sName = dr["Name"].ToString();
                    string sRow = dr["Row"].ToString();
                    string sColumn = dr["Column"].ToString();

                    // Positional values: Name, Row, Column, then the parent link; this must match
                    // the Source table's column order.
                    object[] oValues = { sName, sRow, sColumn, sNewCensusYear_Id };
                    this.ruTo.dsAllCensusRules.Tables["Source"].Rows.Add(oValues);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Same copy as BuildSource, but for the Event table, with the same column layout.
        /// </summary>
        private void BuildEvent(string sOldCensusYear_Id, string sNewCensusYear_Id)
        {
            try
            {
                string sFilter = "CensusYear_Id = " + sOldCensusYear_Id;
                string sSort = "Name ASC";
                DataRow[] drEvents = this.ruFrom.dsAllCensusRules.Tables["Event"].Select(sFilter, sSort);
                foreach (DataRow dr in drEvents)
                {
                    string sName = dr["Name"].ToString();
                    string sRow = dr["Row"].ToString();
                    string sColumn = dr["Column"].ToString();

                    object[] oValues = { sName, sRow, sColumn, sNewCensusYear_Id };
                    this.ruTo.dsAllCensusRules.Tables["Event"].Rows.Add(oValues);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Copies the Person rows of one year in Sequence order; all six data fields are carried
        /// over as text, and only the year link is replaced.
        /// </summary>
        private void BuildPerson(string sOldCensusYear_Id, string sNewCensusYear_Id)
        {
            try
            {
                string sFilter = "CensusYear_Id = " + sOldCensusYear_Id;
                string sSort = "Sequence ASC";
                DataRow[] drPersons = this.ruFrom.dsAllCensusRules.Tables["Person"].Select(sFilter, sSort);
                foreach (DataRow dr in drPersons)
                {
                    string sSequence = dr["Sequence"].ToString();
                    string sName = dr["Name"].ToString();
                    string sColumn = dr["Column"].ToString();
                    string sLiteral = dr["Literal"].ToString();
                    string sPrefix = dr["Prefix"].ToString();
                    string sSuffix = dr["Suffix"].ToString();

                    object[] oValues = { sSequence, sName, sColumn, sLiteral, sPrefix, sSuffix , sNewCensusYear_Id };
                    this.ruTo.dsAllCensusRules.Tables["Person"].Rows.Add(oValues);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }

        /// <summary>
        /// Copies the SourceMap rows of a census type ordered by Sequence, then SubSequence, so
        /// target rows are appended in that order. Each keeps its seven data fields and is
        /// re-linked to the new type id.
        /// </summary>
        private void BuildSourceMap(string sOldCensusType_Id, string sNewCensusType_Id)
        {
            try
            {
                string sFilter = "CensusType_Id = " + sOldCensusType_Id;
                // ASC is written only for SubSequence; Sequence takes the default direction, which
                // is also ascending.
                string sSort = "Sequence, SubSequence ASC";
                DataRow[] drSourceMap = this.ruFrom.dsAllCensusRules.Tables["SourceMap"].Select(sFilter, sSort);
                foreach (DataRow dr in drSourceMap)
                {
                    string sSequence = dr["Sequence"].ToString();
                    string sSubSequence = dr["SubSequence"].ToString();
                    string sElement = dr["Element"].ToString();
                    string sLiteral = dr["Literal"].ToString();
                    string sPrefix = dr["Prefix"].ToString();
                    string sSuffix = dr["Suffix"].ToString();
                    string sSuffixReq = dr["SuffixRequired"].ToString();

                    object[] oValues = { sSequence, sSubSequence, sElement, sLiteral, sPrefix, sSuffix, sSuffixReq, sNewCensusType_Id };
                    this.ruTo.dsAllCensusRules.Tables["SourceMap"].Rows.Add(oValues);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Same as BuildSourceMap, for the EventMap table.
        /// </summary>
        private void BuildEventMap(string sOldCensusType_Id, string sNewCensusType_Id)
        {
            try
            {
                string sFilter = "CensusType_Id = " + sOldCensusType_Id;
                string sSort = "Sequence, SubSequence ASC";
                DataRow[] drEventMap = this.ruFrom.dsAllCensusRules.Tables["EventMap"].Select(sFilter, sSort);
                foreach (DataRow dr in drEventMap)
                {
                    string sSequence = dr["Sequence"].ToString();
                    string sSubSequence = dr["SubSequence"].ToString();
                    string sElement = dr["Element"].ToString();
                    string sLiteral = dr["Literal"].ToString();
                    string sPrefix = dr["Prefix"].ToString();
                    string sSuffix = dr["Suffix"].ToString();
                    string sSuffixReq = dr["SuffixRequired"].ToString();

                    object[] oValues = { sSequence, sSubSequence, sElement, sLiteral, sPrefix, sSuffix, sSuffixReq, sNewCensusType_Id };
                    this.ruTo.dsAllCensusRules.Tables["EventMap"].Rows.Add(oValues);
                }
            }
            catch (Exception ex) { throw new Exception("->" + MethodBase.GetCurrentMethod().Name + " " + ex.Message); }
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted DataTable.Select filter;
        /// for example, Mary's becomes Mary''s. A null input comes back as null.
        /// </summary>
        private static string EscapeFilterValue(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }
    }
}
