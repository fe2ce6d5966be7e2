/*
 * Loads and updates the WaterSafe sub-schema of the first data set of the "IdahoDataSet" type,
 * using a version file in the executing assembly's folder. Both methods build the same path. Both
 * stop quietly when the type has no data sets or the file is missing. Otherwise loading goes to
 * SchemaLibrary.LoadSchema, and updating goes to SchemaLibrary.UpdateSchema, which also receives
 * the progress indicator.
 */
using System.IO;
using System.Reflection;


using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Support.Library;
using Syrofen.Support.Support;
using Syrofen.SQLiteConverter.Core;
using Syrofen.Support.User;

namespace Syrofen.Water.SQLiteConverter
{
	public class WaterSafeSchemaUpdater : ISchemaUpdater
	{

		public void LoadSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			if (dataSets.Count == 0)
			{
				return;
			}

			string schemaVersionFullFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Syrofen.Domain.WaterSafe.SchemaVersion.bin");
			if (!File.Exists(schemaVersionFullFileName))
			{
				return;
			}

			SchemaLibrary.LoadSchema(dataSets[0], idahoDataSetType.Id, "WaterSafe", schemaVersionFullFileName);
		}
		
		public void UpdateSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			if (dataSets.Count == 0)
			{
				return;
			}

			// This file name and the sub-schema name "WaterSafe" match those in LoadSubSchema, so
			// load and update read the same schema version file.
			string schemaVersionFullFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Syrofen.Domain.WaterSafe.SchemaVersion.bin");
			if (!File.Exists(schemaVersionFullFileName))
			{
				return;
			}

			SchemaLibrary.UpdateSchema(dataSets[0], idahoDataSetType.Id, "WaterSafe", schemaVersionFullFileName, progressIndicator);
		}
	}
}
