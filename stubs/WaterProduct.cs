// Stand-in for the maker's water product (Syrofen.WaterProduct.*), its WCD XML import wizard (Syrofen.WcdXmlReader.*)
// and its Darwin and Skeletonizer application models: a project whose data set is saved as a plain-text data source
// file, a plain OK/Cancel dialog for the wizard, and schema work that only traces what it would do.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects.Water;
using Syrofen.Drawing.Control.Application;
using Syrofen.Drawing.Domain;
using Syrofen.Framework.Application;
using Syrofen.Framework.Support;
using Syrofen.LicensingFacade;
using Syrofen.Support.Library;
using Syrofen.Support.User;
using Syrofen.WaterProduct.Support;
using Syrofen.WcdXmlReader.Application;

namespace Syrofen.WaterProduct.Support
{
	public interface IIdahoParentFormHelper
	{
		void CleanupAlternatives();
	}
}

namespace Syrofen.WaterProduct.Application
{
	// Checks no licence and makes no key: the plug-in holds no licence check.
	public class WaterProductApplicationModel : DomainApplicationModel
	{
		public WaterProductApplicationModel(LicensePlatformType licensePlatformType, string licenseName)
		{
		}
	}

	public class WaterProductParentFormModel : GraphicalParentFormModelBase
	{
		public WaterProductParentFormModel(IProjectApplicationModel applicationModel)
		{
			IdahoApplicationModel = applicationModel;
		}

		public IProjectApplicationModel IdahoApplicationModel { get; private set; }

		public override void NewUntitledProject(ProjectProperties projectProperties)
		{
			CurrentProject = new WaterProductProject();
		}

		public void ImportWcdXml(string fileName, bool silent)
		{
			new XmlDocument().Load(fileName);
			TraceLibrary.WriteLine(HmTraceLevel.Info, "Presentation settings imported from " + fileName);
		}
	}

	public class WaterProductParentFormUIModel : IIdahoParentFormHelper
	{
		public WaterProductParentFormUIModel(SyrofenParentFormModel parentFormModel)
		{
		}

		public void InitializeOnStartUp()
		{
		}

		public void CleanupAlternatives()
		{
		}
	}

	public class WaterProductProject : ProjectBase, IDomainProject
	{
		public WaterProductProject()
		{
			LeadProjectFile = new GraphicalDomainSettingsFile();
		}

		public IDomainDataSet DomainDataSet { get; } = new IdahoDomainDataSet();

		public void SaveAs(string fileName)
		{
			File.WriteAllLines(fileName, new[] { "IdahoDataSet" }.Concat(DomainDataSet.Lines));
		}

		public void Close()
		{
		}
	}
}

namespace Syrofen.WcdXmlReader.Application
{
	public class WcdXmlImportWizardFormModel
	{
		public WcdXmlImportWizardFormModel(string name, IProjectApplicationModel applicationModel, string fileName, Image image)
		{
			FileName = fileName;
		}

		// for the stand-in: the file the wizard imports
		public string FileName { get; private set; }

		public string PresentationSettingsFileName
		{
			get { return Path.ChangeExtension(FileName, ".xml"); }
		}

		public bool PresentationSettingsFileExists()
		{
			return File.Exists(PresentationSettingsFileName);
		}
	}
}

namespace Syrofen.WcdXmlReader.Forms
{
	public class WcdXmlImportWizardForm : Form
	{
		public WcdXmlImportWizardForm(WcdXmlImportWizardFormModel model)
		{
			Text = "Import " + Path.GetFileName(model.FileName);
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(20, 20) };
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(110, 20) };
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(300, 70);
		}
	}
}

namespace Syrofen.Water
{
	// for the stand-in: what the four application models below share
	public abstract class SubDomainApplicationModel
	{
		readonly string subDomainDataSetTypeName;

		protected SubDomainApplicationModel(string subDomainDataSetTypeName)
		{
			this.subDomainDataSetTypeName = subDomainDataSetTypeName;
		}

		protected void TraceSchema(string done)
		{
			TraceLibrary.WriteLine(HmTraceLevel.Info, subDomainDataSetTypeName + " schema " + done);
		}
	}

	public abstract class DarwinApplicationModel : SubDomainApplicationModel
	{
		protected DarwinApplicationModel(string subDomainDataSetTypeName) : base(subDomainDataSetTypeName)
		{
		}

		public void LoadDarwinSchema()
		{
			TraceSchema("loaded");
		}

		public void VerifyAndUpdateDarwinSchemaVersion(IProgressIndicator progressIndicator)
		{
			TraceSchema("updated");
		}
	}
}

namespace Syrofen.Water.Darwin.Calibrator.Application
{
	public class CalibratorApplicationModel : DarwinApplicationModel
	{
		public CalibratorApplicationModel(IDomainDataSet domainDataSet) : base("CalibratorDataSetType")
		{
		}
	}
}

namespace Syrofen.Water.Darwin.Designer.Application
{
	public class DesignerApplicationModel : DarwinApplicationModel
	{
		public DesignerApplicationModel(IDomainDataSet domainDataSet) : base("DarwinDesigner")
		{
		}
	}
}

namespace Syrofen.Water.Darwin.Scheduler.Application
{
	public class SchedulerApplicationModel : DarwinApplicationModel
	{
		public SchedulerApplicationModel(IDomainDataSet domainDataSet) : base("DarwinScheduler")
		{
		}
	}
}

namespace Syrofen.Water.Skeletonizer.Application
{
	public class SkeletonizerApplicationModel : SubDomainApplicationModel
	{
		public SkeletonizerApplicationModel(IDomainDataSet domainDataSet) : base("Skeletonizer")
		{
		}

		public void LoadSkeletonizerSchema()
		{
			TraceSchema("loaded");
		}

		public void VerifyAndUpdateSkeletonizerSchemaVersion(IProgressIndicator progressIndicator)
		{
			TraceSchema("updated");
		}
	}
}
