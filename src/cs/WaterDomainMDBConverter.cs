/*
 * Supplies the water-specific pieces to the shared domain converter base: the data source it
 * creates, the SQLite prototype database name and the result file extensions. The sub-schema
 * updater factory goes straight through to the base constructor.
 */
using Syrofen.SQLiteConverter.Core;
using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects.Water;

namespace Syrofen.Water.SQLiteConverter
{
	/// <summary>
	/// Summary description for <see cref="WaterDomainMDBConverter"/>.
	/// </summary>
	public class WaterDomainMDBConverter : DomainMDBConverterBase
	{

		public WaterDomainMDBConverter(ISubSchemaUpdaterFactory subSchemaUpdaterFactory)
			: base(subSchemaUpdaterFactory)
		{
		}

		protected override IDataSource NewDataSource(ConnectionType connectionType)
		{
			IdahoDataSource source = new IdahoDataSource();
			// ServerSql connections expect one schema version file. Every other connection type
			// expects the SQLite schema file, whose version suffix matches the one in the
			// prototype database name below.
			if (connectionType == ConnectionType.ServerSql)
			{
				source.ExpectedSchemaVersionFileName = "Syrofen.Domain.SchemaVersion_1.0.176.125.bin";
			}
            else
            {
                source.ExpectedSchemaVersionFileName = "Syrofen.Domain.SchemaVersion.Sqlite_8.11.4.5.bin";
            }
			return source;
		}

		protected override string SqlitePrototypeFileName
		{
			get
			{
                return @"WaterPrototype.Sqlite_8.11.4.5.db";
			}
		}

		protected override string [] GetResultFileExtensions()
		{
			return new string []
				{		
					"out",
					"out-fl",
                    "rpc",
					"xpt",
					"dsb",
					"pzs",
					"cri",
					"sgm",
					"osm",
					"pbrk",
					"score",
					"wqbr",
					"eag",
					"nrg",
                    "hof",
                    "hmr",
					"rpt",
					"hut"
				};
		}
	}
}
