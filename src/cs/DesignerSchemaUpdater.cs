/*
 * Loads or verifies the designer part of a data source's schema through a DesignerApplicationModel
 * wrapping the first data set of the "IdahoDataSet" type. Loading calls LoadDarwinSchema. Updating
 * calls VerifyAndUpdateDarwinSchemaVersion with the progress indicator. Both methods return early
 * when the type has no data sets.
 */
using Syrofen.Support.Support;
using Syrofen.SQLiteConverter.Core;

using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Framework.Application;
using Syrofen.Support.User;
using Syrofen.Water.Darwin.Designer.Application;
using Syrofen.Support.Library;

namespace Syrofen.Water.SQLiteConverter
{
	public class DesignerSchemaUpdater : ISchemaUpdater
	{
		public void LoadSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			if (dataSets.Count == 0)
			{
				return;
			}

			DesignerApplicationModel designerDarwinApplicationModel = new DesignerApplicationModel(dataSets[0]);
			designerDarwinApplicationModel.LoadDarwinSchema();
		}

		public void UpdateSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			// With zero data sets there is no model to build, so the update is skipped rather than
			// indexing an empty collection.
			if (dataSets.Count == 0)
			{
				return;
			}

			DesignerApplicationModel designerDarwinApplicationModel = new DesignerApplicationModel(dataSets[0]);
			designerDarwinApplicationModel.VerifyAndUpdateDarwinSchemaVersion(progressIndicator);
		}
	}
}
