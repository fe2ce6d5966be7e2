/*
 * Picks a converter for a file. Sources that IsDomainJetDataSource accepts get a
 * WaterDomainMDBConverter with a water sub-schema updater factory; all others get a
 * WaterV3MDBConverter.
 */
using Syrofen.SQLiteConverter.Core;

namespace Syrofen.Water.SQLiteConverter
{
	/// <summary>
	/// Summary description for <see cref="WaterFileConverterFactory"/>.
	/// </summary>
	public class WaterFileConverterFactory : FileConverterFactoryBase
	{
		public WaterFileConverterFactory() : base()
		{
		}

		public override IFileConverter NewFileConverter(FileConversionSettings settings)
		{
			if (IsDomainJetDataSource(settings))
			{
				return new WaterDomainMDBConverter(new WaterSubSchemaUpdaterFactory());
			}
			else
			{
				return new WaterV3MDBConverter();
			}
		}
	}
}
