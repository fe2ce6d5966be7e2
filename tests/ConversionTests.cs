/*
 * Tests of the water converter factory and of converting a domain model, each run on files in a
 * fresh temporary folder. Conversion fills the settings as the host does, writes the model file
 * when lines are given, and captures trace output through its own listener. Disposing it removes
 * that listener and deletes the folder. Its Converter property asks a new factory on every read,
 * so each call gets a converter for the settings as they are at that moment. The tests check which
 * converter type is chosen for each model file name, and what a domain model conversion saves,
 * copies, traces and leaves behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Syrofen.SQLiteConverter.Core;
using Syrofen.Support.User;
using Xunit;

namespace Syrofen.Water.SQLiteConverter.Tests
{
	// Settings as the host fills them, for a model file in a folder of the test's own.
	public class Conversion : IDisposable
	{
		/// <summary>
		/// GetRandomFileName gives a new name on each call, so every Conversion works in its own
		/// folder.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		public readonly FileConversionSettings Settings = new FileConversionSettings();
		readonly TraceLines trace = new TraceLines();

		public Conversion(string modelFileName, string convertedFileName, params string[] modelLines)
		{
			Directory.CreateDirectory(Folder);
			Settings.OriginalFileName = Path.Combine(Folder, modelFileName);
			Settings.UltimateFileName = Path.Combine(Folder, convertedFileName);
			Settings.TargetFileName = Settings.UltimateFileName + ".tmp";
			Settings.ProgressIndicator = new NullProgressIndicator();
			// The model file is written only when lines are given, so the factory test, which
			// passes none, gets its converters without any model file existing.
			if (modelLines.Length > 0)
			{
				File.WriteAllLines(Settings.OriginalFileName, modelLines);
			}
			// Trace.Listeners is shared by the whole process, so this listener stays attached
			// until Dispose removes it.
			Trace.Listeners.Add(trace);
		}

		public string TraceText
		{
			get { return trace.Text.ToString(); }
		}

		public IFileConverter Converter
		{
			get { return new WaterFileConverterFactory().NewFileConverter(Settings); }
		}

		public void Dispose()
		{
			Trace.Listeners.Remove(trace);
			// The recursive delete also removes the converted file, its copied result files and
			// any temporary file left behind.
			Directory.Delete(Folder, true);
		}

		/// <summary>
		/// Collects everything written to Trace while attached, so the tests can search it with
		/// Contains.
		/// </summary>
		class TraceLines : TraceListener
		{
			public readonly StringBuilder Text = new StringBuilder();

			public override void Write(string message)
			{
				Text.Append(message);
			}

			public override void WriteLine(string message)
			{
				Text.AppendLine(message);
			}
		}
	}

	public class ConversionTests
	{
		[Fact]
		public void FactoryPicksDomainConverterForMdbAndV3ConverterOtherwise()
		{
			using (Conversion mdb = new Conversion("Town.mdb", "Town.sqlite"), v3 = new Conversion("Old.wcd", "Old.sqlite"))
			{
				Assert.IsType<WaterDomainMDBConverter>(mdb.Converter);
				Assert.IsType<WaterV3MDBConverter>(v3.Converter);
			}
		}

		[Fact]
		public void DomainModelIsConvertedWithEachKnownSubSchemaAndItsResultFiles()
		{
			// These are the six model lines expected in the saved file, in the model's order;
			// PressureZone, the last model line, must be dropped from it and reported in the trace
			// as not converted instead.
			string[] known = { "CalibratorDataSetType", "DarwinDesigner", "DarwinScheduler", "CapitalCost", "WaterSafe", "Skeletonizer" };
			using (Conversion conversion = new Conversion("Town.mdb", "Town.sqlite", "IdahoDataSet", "CalibratorDataSetType", "DarwinDesigner", "DarwinScheduler", "CapitalCost", "WaterSafe", "Skeletonizer", "PressureZone"))
			{
				// Result files are named as the model file plus an extension, Town.mdb.out and
				// Town.mdb.rpt, and must reappear beside the converted file as Town.sqlite.out and
				// Town.sqlite.rpt.
				File.WriteAllText(conversion.Settings.OriginalFileName + ".out", "out");
				File.WriteAllText(conversion.Settings.OriginalFileName + ".rpt", "rpt");

				conversion.Converter.ConvertFile(conversion.Settings);

				Assert.Equal(new[] { "IdahoDataSet" }.Concat(known), File.ReadAllLines(conversion.Settings.UltimateFileName));
				Assert.Equal("out", File.ReadAllText(conversion.Settings.UltimateFileName + ".out"));
				Assert.Equal("rpt", File.ReadAllText(conversion.Settings.UltimateFileName + ".rpt"));
				Assert.False(File.Exists(conversion.Settings.TargetFileName));
				// These four must be both loaded and updated; CapitalCost must be loaded but not
				// updated, and WaterSafe loaded and updated, each with its schema version file
				// taken from the test program's base directory.
				foreach (string name in new[] { "CalibratorDataSetType", "DarwinDesigner", "DarwinScheduler", "Skeletonizer" })
				{
					Assert.Contains(name + " schema loaded", conversion.TraceText);
					Assert.Contains(name + " schema updated", conversion.TraceText);
				}
				Assert.Contains("CapitalCost schema loaded from " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrofen.Domain.CapitalCost.SchemaVersion.bin"), conversion.TraceText);
				Assert.DoesNotContain("CapitalCost schema updated", conversion.TraceText);
				Assert.Contains("WaterSafe schema loaded from " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrofen.Domain.WaterSafe.SchemaVersion.bin"), conversion.TraceText);
				Assert.Contains("WaterSafe schema updated from", conversion.TraceText);
				Assert.Contains("Error: SubSchema: PressureZone not converted to SQLite!", conversion.TraceText);
			}
		}
	}
}
