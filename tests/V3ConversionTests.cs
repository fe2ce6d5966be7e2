/*
 * Tests of converting a V3 model file, whose conversion opens a modal import wizard.
 * ConvertAnswering starts a Windows Forms timer before calling ConvertFile; the timer's ticks find
 * the open wizard, record its title and close it with the chosen answer. The tests then check what
 * OK, OK with presentation settings, Cancel, a missing model file and an unreadable settings file
 * leave behind: the saved records, the trace, and whether the converted or temporary file exists.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Syrofen.WcdXmlReader.Forms;
using Xunit;

namespace Syrofen.Water.SQLiteConverter.Tests
{
	// The V3 converter shows the import wizard: a timer answers it as a user would.
	public class V3ConversionTests
	{
		static void ConvertAnswering(Conversion conversion, DialogResult answer)
		{
			string wizardTitle = null;
			// A Windows Forms timer ticks on this thread's message loop, which keeps running while
			// a modal dialog is open, so the handler can reach the wizard while ConvertFile is
			// still waiting on it; Interval is in milliseconds.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				Form wizard = Application.OpenForms.OfType<WcdXmlImportWizardForm>().FirstOrDefault();
				if (wizard != null)
				{
					// Stopping first keeps a later tick from answering again; setting DialogResult
					// on a modal form closes it with that result.
					timer.Stop();
					wizardTitle = wizard.Text;
					wizard.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				conversion.Converter.ConvertFile(conversion.Settings);
			}
			finally
			{
				timer.Dispose();
			}
			// If the wizard never opened, wizardTitle is still null and this check fails; when
			// ConvertFile throws, this line is not reached.
			Assert.Contains(Path.GetFileName(conversion.Settings.OriginalFileName), wizardTitle);
		}

		[Fact]
		public void OkImportsTheRecordsIntoTheSavedProject()
		{
			using (Conversion conversion = new Conversion("Old.wcd", "Old.sqlite", "J-1", "J-2", "P-1", "PMP-1"))
			{
				ConvertAnswering(conversion, DialogResult.OK);

				Assert.Equal(new[] { "IdahoDataSet", "J-1", "J-2", "P-1", "PMP-1" }, File.ReadAllLines(conversion.Settings.UltimateFileName));
				Assert.False(File.Exists(conversion.Settings.TargetFileName));
				Assert.Contains("Element labels reprocessed", conversion.TraceText);
			}
		}

		[Fact]
		public void OkWithPresentationSettingsImportsThem()
		{
			using (Conversion conversion = new Conversion("Old.wcd", "Old.sqlite", "J-1"))
			{
				// The test expects the presentation settings beside the model as Old.xml, the
				// model file's name with .xml in place of .wcd.
				string presentationSettingsFileName = Path.Combine(conversion.Folder, "Old.xml");
				File.WriteAllText(presentationSettingsFileName, "<settings/>");

				ConvertAnswering(conversion, DialogResult.OK);

				Assert.Contains("Presentation settings imported from " + presentationSettingsFileName, conversion.TraceText);
			}
		}

		[Fact]
		public void CancelLeavesNothing()
		{
			using (Conversion conversion = new Conversion("Old.wcd", "Old.sqlite", "J-1"))
			{
				ConvertAnswering(conversion, DialogResult.Cancel);

				Assert.False(File.Exists(conversion.Settings.UltimateFileName));
				Assert.False(File.Exists(conversion.Settings.TargetFileName));
			}
		}

		[Fact]
		public void MissingModelFileFailsAndLeavesNoTarget()
		{
			// No lines are given, so no model file is written and the conversion is expected to
			// throw FileNotFoundException.
			using (Conversion conversion = new Conversion("Old.wcd", "Old.sqlite"))
			{
				Assert.Throws<FileNotFoundException>(() => ConvertAnswering(conversion, DialogResult.OK));

				Assert.False(File.Exists(conversion.Settings.UltimateFileName));
				Assert.False(File.Exists(conversion.Settings.TargetFileName));
			}
		}

		[Fact]
		public void FailureAfterTheProjectIsCreatedSavesNothing()
		{
			using (Conversion conversion = new Conversion("Old.wcd", "Old.sqlite", "J-1"))
			{
				// The missing closing bracket makes this file unreadable as XML, so accepting the
				// wizard must end in an XmlException.
				File.WriteAllText(Path.Combine(conversion.Folder, "Old.xml"), "<settings");

				Assert.Throws<XmlException>(() => ConvertAnswering(conversion, DialogResult.OK));

				Assert.False(File.Exists(conversion.Settings.UltimateFileName));
				Assert.False(File.Exists(conversion.Settings.TargetFileName));
			}
		}
	}
}
