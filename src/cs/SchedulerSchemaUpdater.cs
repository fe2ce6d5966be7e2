/*
 * Loads or verifies the scheduler part of a data source's schema through a
 * SchedulerApplicationModel over the first data set of the "IdahoDataSet" type. Loading calls
 * LoadDarwinSchema. Updating calls VerifyAndUpdateDarwinSchemaVersion, passing the progress
 * indicator through.
 */
using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Framework.Application;
using Syrofen.Support.User;
using Syrofen.Water.Darwin.Scheduler.Application;
using Syrofen.Support.Library;
using Syrofen.SQLiteConverter.Core;

namespace Syrofen.Water.SQLiteConverter
{
	public class SchedulerSchemaUpdater : ISchemaUpdater
	{
		public void LoadSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			// Only the first data set is used; when the type has none, nothing is loaded and no
			// error is raised.
			if (dataSets.Count == 0)
			{
				return;
			}

			SchedulerApplicationModel schedulerDarwinApplicationModel = new SchedulerApplicationModel(dataSets[0]);
			schedulerDarwinApplicationModel.LoadDarwinSchema();
		}

		public void UpdateSubSchema(IDataSource dataSource, IProgressIndicator progressIndicator)
		{
			IDomainDataSetType idahoDataSetType = dataSource.DomainDataSetType("IdahoDataSet");
			DomainDataSetCollection dataSets = dataSource.DomainDataSetManager.DomainDataSets(idahoDataSetType.Id);
			if (dataSets.Count == 0)
			{
				return;
			}

			SchedulerApplicationModel schedulerDarwinApplicationModel = new SchedulerApplicationModel(dataSets[0]);
			schedulerDarwinApplicationModel.VerifyAndUpdateDarwinSchemaVersion(progressIndicator);
		}
	}
}
