/*
 * Maps a sub data set type name to the schema updater that handles it and returns null for any
 * name it does not know.
 */
using Syrofen.SQLiteConverter.Core;
using Syrofen.Support.Library;

namespace Syrofen.Water.SQLiteConverter
{
	public class WaterSubSchemaUpdaterFactory : ISubSchemaUpdaterFactory
	{

		public ISchemaUpdater NewSubSchemaUpdater(string subDomainDataSetTypeName, out bool reportIfUnhandledSubSchema)
		{
			// The out flag is set to true for every name, known or unknown.
			reportIfUnhandledSubSchema = true;
			switch (subDomainDataSetTypeName)
			{
				case "CalibratorDataSetType":
					return new CalibratorSchemaUpdater();

				case "DarwinDesigner":
					return new DesignerSchemaUpdater();

				case "DarwinScheduler":
					return new SchedulerSchemaUpdater();

				case "CapitalCost":
					return new CapitalCostSchemaUpdater();

				case "WaterSafe":
					return new WaterSafeSchemaUpdater();

				case "Skeletonizer":
					return new SkeletonizerSchemaUpdater();
				default:
					// An unknown name is logged as an error and yields null, so callers must check
					// the result before using it.
					TraceLibrary.WriteLine(HmTraceLevel.Error, "SubSchema: " + subDomainDataSetTypeName + " not converted to SQLite!");
					return null;
			}
		}
	}
}
