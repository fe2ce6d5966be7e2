// Stand-in for the maker's application framework (Syrofen.Framework.*) and drawing layer (Syrofen.Drawing.*):
// projects and application models with notifications that do nothing, and a plain modal dialog call.
// No renderer, layout or element labelling is rebuilt.
using System.Windows.Forms;
using Syrofen.Domain;
using Syrofen.Framework.Support;
using Syrofen.Support.Library;
using Syrofen.Support.User;

namespace Syrofen.Framework.Application
{
	public enum ApplicationChangeType
	{
		CurrentProjectClosed,
		CurrentProjectOpened,
		DataSourceSaveChanged
	}

	public class ApplicationEventChannel
	{
		public void NotifyApplicationChanged(object sender, ApplicationChangeType changeType)
		{
		}
	}

	public class ProjectManagerBase
	{
		public void NotifyCurrentProjectChanged()
		{
		}
	}

	public interface IProjectApplicationModel
	{
		ApplicationEventChannel ApplicationEventChannel { get; }
		object ProjectManager { get; }
	}

	public class DomainApplicationModel : IProjectApplicationModel
	{
		static ConnectionType dataSourceConnectionType;

		public static void SetDataSourceConnectionType(ConnectionType connectionType)
		{
			dataSourceConnectionType = connectionType;
		}

		public ApplicationEventChannel ApplicationEventChannel { get; } = new ApplicationEventChannel();
		public object ProjectManager { get; } = new ProjectManagerBase();
		public ScenarioEventChannel ScenarioEventChannel { get; } = new ScenarioEventChannel();
	}

	public class ProjectBase
	{
		public object LeadProjectFile { get; protected set; }
	}

	public interface IDomainProject
	{
		IDomainDataSet DomainDataSet { get; }
	}

	public class SyrofenParentFormModel
	{
		public ProjectBase CurrentProject { get; protected set; }

		public virtual void NewUntitledProject(ProjectProperties projectProperties)
		{
		}
	}
}

namespace Syrofen.Framework.Support
{
	public class ProjectProperties
	{
		public static readonly ProjectProperties Default = new ProjectProperties();

		public static string DefaultNominalProjectPath(string name)
		{
			return name + ".sqlite";
		}
	}
}

namespace Syrofen.Framework.Windows.Forms.Application
{
	using Syrofen.Framework.Application;

	public class AboutBoxFormModel
	{
		public AboutBoxFormModel(IProjectApplicationModel applicationModel)
		{
		}

		public string BannerName
		{
			get { return "WaterProductBanner"; }
		}
	}
}

namespace Syrofen.Framework.Windows.Forms.Library
{
	public static class FormLibrary
	{
		public static DialogResult ShowDialog(Form form, IWin32Window owner, bool centerOnOwner)
		{
			return form.ShowDialog(owner);
		}
	}
}

namespace Syrofen.Framework.Windows.Forms.Support
{
	public class AnimationFormManager
	{
		public static readonly AnimationFormManager Current = new AnimationFormManager();

		public void StartAnimation(string text, object owner)
		{
		}

		public void StopAnimation()
		{
		}
	}
}

namespace Syrofen.Drawing.Control.Application
{
	using Syrofen.Framework.Application;

	public class GraphicalParentFormModelBase : SyrofenParentFormModel
	{
		public void ReloadLayoutController(IProgressIndicator progressIndicator)
		{
		}
	}
}

namespace Syrofen.Drawing.Domain
{
	public class GraphicalDomainSettingsFile
	{
		public ElementLabelGeneratorManager ElementLabelGeneratorManager { get; } = new ElementLabelGeneratorManager();
	}

	public class ElementLabelGeneratorManager
	{
		public void ReprocessElementLabels(IDomainDataSet domainDataSet)
		{
			TraceLibrary.WriteLine(HmTraceLevel.Info, "Element labels reprocessed");
		}
	}
}
