// The start: does the host's part of the maker's SQLite file converter for one model file.
using System;
using System.Diagnostics;
using Syrofen.SQLiteConverter.Core;
using Syrofen.Support.User;

namespace Syrofen.Water.SQLiteConverter.Example
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			// Exactly two arguments are required; any other count prints the usage line and exits
			// with code 2 before anything is converted.
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: WaterConverterExample.exe <model file> <converted file>");
				return 2;
			}
			Trace.Listeners.Add(new ConsoleTraceListener());

			FileConversionSettings settings = new FileConversionSettings();
			settings.OriginalFileName = args[0];
			settings.UltimateFileName = args[1];
			// The temporary target is the converted file's name plus .tmp, for example
			// Town.sqlite.tmp for Town.sqlite.
			settings.TargetFileName = args[1] + ".tmp";
			settings.ProgressIndicator = new NullProgressIndicator();

			IFileConverter converter = new WaterFileConverterFactory().NewFileConverter(settings);
			Console.WriteLine("A " + converter.GetType().Name + " converts " + args[0]);
			// Exceptions from the conversion are not caught here, so a failed conversion ends the
			// program instead of returning 0.
			converter.ConvertFile(settings);
			return 0;
		}
	}
}
