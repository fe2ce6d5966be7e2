// Stand-in for the maker's Syrofen.Domain (domain data sources and data sets), its water model and its importer,
// with Syrofen.Idaho.Importer.Gems. A data source is a plain-text file instead of a Jet or SQLite database: the first
// line is the type of the one data set it holds, the further lines are that data set's lines (README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Support.Library;
using Syrofen.Support.User;

namespace Syrofen.Domain
{
	public enum ConnectionType
	{
		Microsoft,
		Sqlite,
		ServerSql
	}

	public interface IDomainDataSetType
	{
		int Id { get; }
	}

	public interface IDomainDataSet
	{
		// for the stand-in: the lines of the data set
		List<string> Lines { get; }
	}

	public interface IDataSource
	{
		IDomainDataSetType DomainDataSetType(string name);
		DomainDataSetManager DomainDataSetManager { get; }

		// for the stand-in: the file, its sub-domain data set types, and saving them
		void Open(string fileName);
		List<string> SubDomainDataSetTypeNames { get; }
		void Save();
	}

	public enum ScenarioChangeType
	{
		ScenarioReloaded
	}

	public class ScenarioEventChannel
	{
		public void NotifyScenarioChanged(object sender, ScenarioChangeType changeType, int scenarioId)
		{
		}
	}
}

namespace Syrofen.Domain.ModelingObjects
{
	public class DomainDataSetCollection : List<IDomainDataSet>
	{
	}

	public class DomainDataSetManager
	{
		readonly Dictionary<int, DomainDataSetCollection> dataSets = new Dictionary<int, DomainDataSetCollection>();

		public DomainDataSetCollection DomainDataSets(int typeId)
		{
			if (!dataSets.ContainsKey(typeId))
			{
				dataSets[typeId] = new DomainDataSetCollection();
			}
			return dataSets[typeId];
		}
	}

	public static class SchemaLibrary
	{
		public static void LoadSchema(IDomainDataSet domainDataSet, int typeId, string name, string schemaVersionFileName)
		{
			TraceLibrary.WriteLine(HmTraceLevel.Info, name + " schema loaded from " + schemaVersionFileName);
		}

		public static void UpdateSchema(IDomainDataSet domainDataSet, int typeId, string name, string schemaVersionFileName, IProgressIndicator progressIndicator)
		{
			TraceLibrary.WriteLine(HmTraceLevel.Info, name + " schema updated from " + schemaVersionFileName);
		}
	}
}

namespace Syrofen.Domain.ModelingObjects.Water
{
	public class IdahoDomainDataSet : IDomainDataSet
	{
		readonly List<string> lines = new List<string>();

		public List<string> Lines
		{
			get { return lines; }
		}

		public void ReinitializeDataSet()
		{
		}
	}

	public class IdahoDataSource : IDataSource
	{
		readonly List<string> typeNames = new List<string>();
		readonly DomainDataSetManager domainDataSetManager = new DomainDataSetManager();
		readonly IdahoDomainDataSet dataSet = new IdahoDomainDataSet();
		string fileName;
		string dataSetTypeName;

		public string ExpectedSchemaVersionFileName { get; set; }

		public DomainDataSetManager DomainDataSetManager
		{
			get { return domainDataSetManager; }
		}

		public List<string> SubDomainDataSetTypeNames
		{
			get { return dataSet.Lines; }
		}

		public IDomainDataSetType DomainDataSetType(string name)
		{
			if (!typeNames.Contains(name))
			{
				typeNames.Add(name);
			}
			return new DataSetType { Id = typeNames.IndexOf(name) };
		}

		public void Open(string fileName)
		{
			if (ExpectedSchemaVersionFileName != null && !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExpectedSchemaVersionFileName)))
			{
				throw new FileNotFoundException("The schema version file is not beside the program.", ExpectedSchemaVersionFileName);
			}
			string[] lines = File.ReadAllLines(fileName);
			this.fileName = fileName;
			if (lines.Length > 0)
			{
				dataSetTypeName = lines[0];
				dataSet.Lines.AddRange(lines.Skip(1));
				domainDataSetManager.DomainDataSets(DomainDataSetType(dataSetTypeName).Id).Add(dataSet);
			}
		}

		public void Save()
		{
			File.WriteAllLines(fileName, dataSetTypeName == null ? dataSet.Lines : new[] { dataSetTypeName }.Concat(dataSet.Lines));
		}

		class DataSetType : IDomainDataSetType
		{
			public int Id { get; set; }
		}
	}
}

namespace Syrofen.Domain.DataExchange
{
	public interface IImporterDataSource
	{
		void Open(string fileName);
		void Close();

		// for the stand-in: the records read
		string[] Records { get; }
	}

	public class Importer
	{
		readonly IImporterDataSource importerDataSource;
		readonly IDomainDataSet domainDataSet;

		public Importer(IImporterDataSource importerDataSource, IDomainDataSet domainDataSet, object project)
		{
			this.importerDataSource = importerDataSource;
			this.domainDataSet = domainDataSet;
		}

		public void Initialize(IProgressIndicator progressIndicator)
		{
		}

		public void CleanUpDataSet()
		{
			domainDataSet.Lines.Clear();
		}

		public void Execute()
		{
			domainDataSet.Lines.AddRange(importerDataSource.Records);
		}
	}
}

namespace Syrofen.Idaho.Importer.Gems
{
	using Syrofen.Domain.DataExchange;

	// Reads a V3 file: one record (element label) a line.
	public class GemsImporterDataSource : IImporterDataSource
	{
		public string[] Records { get; private set; }

		public void Open(string fileName)
		{
			Records = File.ReadAllLines(fileName);
		}

		public void Close()
		{
		}
	}
}
