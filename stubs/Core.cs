// Stand-in for the maker's Syrofen.SQLiteConverter.Core, the converter that loads this plug-in: its plug-in
// interfaces and base converters, working on the plain-text data source files of Domain.cs instead of databases.
using System;
using System.IO;
using System.Windows.Forms;
using Syrofen.Domain;
using Syrofen.Support.User;

namespace Syrofen.SQLiteConverter.Core
{
	public interface ISchemaUpdater
	{
		void LoadSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator);
		void UpdateSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator);
	}

	public interface ISubSchemaUpdaterFactory
	{
		ISchemaUpdater NewSubSchemaUpdater(string subDomainDataSetTypeName, out bool reportIfUnhandledSubSchema);
	}

	public interface IFileConverter
	{
		void ConvertFile(FileConversionSettings settings);
	}

	public class FileConversionSettings
	{
		public string OriginalFileName { get; set; }
		public string TargetFileName { get; set; }
		public string UltimateFileName { get; set; }
		public IWin32Window OwnerWindow { get; set; }
		public IProgressIndicator ProgressIndicator { get; set; }
	}

	public abstract class FileConverterFactoryBase
	{
		public abstract IFileConverter NewFileConverter(FileConversionSettings settings);

		protected bool IsDomainJetDataSource(FileConversionSettings settings)
		{
			return settings.OriginalFileName.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase);
		}
	}

	public abstract class FileConverterBase : IFileConverter
	{
		protected readonly ISubSchemaUpdaterFactory SubSchemaUpdaterFactory;

		protected FileConverterBase(ISubSchemaUpdaterFactory subSchemaUpdaterFactory)
		{
			SubSchemaUpdaterFactory = subSchemaUpdaterFactory;
		}

		protected abstract IDataSource NewDataSource(ConnectionType connectionType);

		protected abstract string SqlitePrototypeFileName { get; }

		protected abstract void ConvertFileImpl(FileConversionSettings settings);

		public void ConvertFile(FileConversionSettings settings)
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SqlitePrototypeFileName), settings.TargetFileName, true);
			try
			{
				ConvertFileImpl(settings);
			}
			finally
			{
				if (File.Exists(settings.TargetFileName))
				{
					File.Delete(settings.TargetFileName);
				}
			}
		}
	}

	public abstract class DomainMDBConverterBase : FileConverterBase
	{
		protected DomainMDBConverterBase(ISubSchemaUpdaterFactory subSchemaUpdaterFactory)
			: base(subSchemaUpdaterFactory)
		{
		}

		protected abstract string[] GetResultFileExtensions();

		protected override void ConvertFileImpl(FileConversionSettings settings)
		{
			IDataSource source = NewDataSource(ConnectionType.Microsoft);
			source.Open(settings.OriginalFileName);
			IDataSource target = NewDataSource(ConnectionType.Sqlite);
			target.Open(settings.TargetFileName);
			foreach (string subDomainDataSetTypeName in source.SubDomainDataSetTypeNames)
			{
				bool reportIfUnhandledSubSchema;
				ISchemaUpdater schemaUpdater = SubSchemaUpdaterFactory.NewSubSchemaUpdater(subDomainDataSetTypeName, out reportIfUnhandledSubSchema);
				if (schemaUpdater == null)
				{
					continue;
				}
				schemaUpdater.LoadSubSchema(source, settings.ProgressIndicator);
				schemaUpdater.UpdateSubSchema(target, settings.ProgressIndicator);
				target.SubDomainDataSetTypeNames.Add(subDomainDataSetTypeName);
			}
			target.Save();

			File.Delete(settings.UltimateFileName);
			File.Move(settings.TargetFileName, settings.UltimateFileName);
			foreach (string extension in GetResultFileExtensions())
			{
				string resultFileName = settings.OriginalFileName + "." + extension;
				if (File.Exists(resultFileName))
				{
					File.Copy(resultFileName, settings.UltimateFileName + "." + extension, true);
				}
			}
		}
	}
}
