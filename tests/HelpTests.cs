/*
 * Checks that Help > Contents works through the main window's private helpProvider1, read by
 * reflection and set to open the table of contents, and that its file starts with ITSF, the
 * signature of compiled HTML Help.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace CensusExtract.Tests
{
	[TestFixture]
	public class HelpTests : FormTestBase
	{
		[Test]
		public void HelpContents_OpensTheCompiledHelpFile()
		{
			frmCensusExtract main = new frmCensusExtract();
			HelpProvider hp = (HelpProvider)typeof(frmCensusExtract).GetField("helpProvider1",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main);

			Assert.AreEqual(HelpNavigator.TableOfContents, hp.GetHelpNavigator(main));
			Assert.IsTrue(hp.GetShowHelp(main));
			ClickMenu(main, "Help", "Contents");
			byte[] head = new byte[4];
			using (FileStream fs = File.OpenRead(hp.HelpNamespace)) fs.Read(head, 0, 4);
			Assert.AreEqual("ITSF", Encoding.ASCII.GetString(head));
		}
	}
}
