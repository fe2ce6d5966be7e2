/*
 * Loads or verifies the skeletonizer sub-schema through a SkeletonizerApplicationModel built on
 * the first data set of the "IdahoDataSet" type. Loading calls LoadSkeletonizerSchema. Updating
 * calls VerifyAndUpdateSkeletonizerSchemaVersion with the progress indicator. Both methods return
 * without effect when the type has no data sets.
 */
using Syrofen.Support.Support;
using Syrofen.SQLiteConverter.Core;

using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Framework.Application;
using Syrofen.Support.User;
using Syrofen.Support.Library;
using Syrofen.Water.Skeletonizer.Application;

namespace Syrofen.Water.SQLiteConverter
{
	public class SkeletonizerSchemaUpdater : ISchemaUpdater
	{

		public void LoadSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			if (dataSets.Count == 0)
			{
				return;
			}

			SkeletonizerApplicationModel skeletonizerApplicationModel = new SkeletonizerApplicationModel(dataSets[0]);
			skeletonizerApplicationModel.LoadSkeletonizerSchema();
		}

		public void UpdateSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			// An empty collection means no data set to verify, so the update ends before
			// dataSets[0] is read.
			if (dataSets.Count == 0)
			{
				return;
			}

			SkeletonizerApplicationModel skeletonizerApplicationModel = new SkeletonizerApplicationModel(dataSets[0]);
			skeletonizerApplicationModel.VerifyAndUpdateSkeletonizerSchemaVersion(progressIndicator);
		}
	}
}
