/*
 * Stores and reads two per-user settings, the current version name and the XML folder path, in a
 * subkey under HKEY_CURRENT_USER that the constructor opens or creates. Each getter and setter
 * closes that key in its finally block, so an instance serves exactly one call, and callers create
 * a fresh instance for every read or write. Both getters write a default back to the registry when
 * the stored value is missing or empty. Any failure is rethrown as a new Exception whose message
 * is prefixed with the module and method name.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.Win32;
namespace CensusExtract
{
	internal class clsRegistry_IO
	{
		
		#region "Class Level Variables"

		/// <summary>
		/// Opened once by the constructor and closed by whichever getter or setter runs first, even
		/// if that call fails.
		/// </summary>
		RegistryKey rkCensusExtract;
		public string sModule = @"clsRegistry_IO.cs";
		#endregion

		#region "Constructor and Methods"

		public clsRegistry_IO()
		{
			try
			{
				// CreateSubKey opens the key if it exists, or creates it, so the getters below
				// never see a missing key.
				rkCensusExtract = Registry.CurrentUser.CreateSubKey(@"Software\IxtaRio\CensusExtract");
			}
			catch (Exception e)
			{
				throw new Exception(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + e.Message);
			}		

		}
		//---------------------------------------------------------------
		public string GetCurrentVersion()
		{
			string sVersion = string.Empty;
			try
			{
				sVersion = rkCensusExtract.GetValue("CurrentVersion",string.Empty).ToString();
					// A missing value and an empty stored value are treated alike: both get the
					// default "TMG", which is persisted so later reads return it directly.
					if (string.Empty == sVersion)
					{
						sVersion = "TMG";
						rkCensusExtract.SetValue("CurrentVersion", sVersion);
					}
			}
			 
			catch(Exception e)
			{
				throw new Exception(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + e.Message);
			}
			finally
			{
				rkCensusExtract.Close();
			}
			return sVersion;
		}
		//---------------------------------------------------------------
		public void SetCurrentVersion(string sNewVersion)
		{
			try
			{
				rkCensusExtract.SetValue("CurrentVersion", sNewVersion);
			}
			catch(Exception e)
			{
				throw new Exception(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + e.Message);
			}
			finally
			{
				rkCensusExtract.Close();
			}
		}
		//---------------------------------------------------------------
		public string GetXML_Path()
		{
			string sPath = string.Empty;
			try
			{
				sPath = rkCensusExtract.GetValue("XML_Path",string.Empty).ToString();
					if (string.Empty == sPath)
					{
						// The default is the user's Documents folder plus "\CensusExtract\XML". It
						// is saved before returning, so the first read fixes the path that later
						// reads return.
						sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
						sPath += @"\CensusExtract\XML";
						rkCensusExtract.SetValue("XML_Path", sPath);
					}
			}
			 
			catch(Exception e)
			{
				throw new Exception(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + e.Message);
			}
			finally
			{
				rkCensusExtract.Close();
			}
			return sPath;
		}
		//---------------------------------------------------------------
		public void SetXML_Path(string sNewPath)
		{
			try
			{
				rkCensusExtract.SetValue("XML_Path", sNewPath);
			}
			catch(Exception e)
			{
				throw new Exception(sModule + "->" + MethodInfo.GetCurrentMethod().Name + " " + e.Message);
			}
			finally
			{
				rkCensusExtract.Close();
			}
		}
		//---------------------------------------------------------------
		#endregion
	} //Class
} // Namespace
