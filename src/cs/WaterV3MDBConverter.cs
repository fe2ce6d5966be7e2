/*
 * Converts an older water model file. A GEMS importer reads it into a new untitled water product
 * project, and the project is then saved at a path derived from the ultimate file name.
 * ConvertFileImpl first shows the WCD XML import wizard and stops unless it returns OK. It then
 * opens the source, creates the project, runs the importer, and rebuilds the data set,
 * alternatives, layout and labels. The application, parent form and UI models are built lazily and
 * cached, each on top of the previous one. Whether the import succeeds or fails, the finally block
 * raises change notifications and closes any created project. It saves the project only on
 * success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


using Syrofen.Domain.DataExchange;
using Syrofen.Domain.ModelingObjects.Water;
using Syrofen.Domain;
using Syrofen.Drawing.Domain;
using Syrofen.Framework.Application;
using Syrofen.Framework.Support;
using Syrofen.Framework.Windows.Forms.Application;
using Syrofen.Framework.Windows.Forms.Library;
using Syrofen.Framework.Windows.Forms.Support;
using Syrofen.Idaho.Importer.Gems;
using Syrofen.LicensingFacade;
using Syrofen.SQLiteConverter.Core;
using Syrofen.Support.Support;
using Syrofen.Support.User;
using Syrofen.WaterProduct.Application;
using Syrofen.WaterProduct.Support;
using Syrofen.WcdXmlReader.Application;
using Syrofen.WcdXmlReader.Forms;

namespace Syrofen.Water.SQLiteConverter
{
	/// <summary>
	/// Summary description for <see cref="WaterV3MDBConverter"/>.
	/// </summary>
	public class WaterV3MDBConverter : FileConverterBase
	{
		/// <summary>
		/// These fields are filled on first read by the ApplicationModel, ParentFormModel and
		/// IdahoParentFormUIModel properties, and they stay null until then.
		/// </summary>
		WaterProductApplicationModel applicationModel;
		WaterProductParentFormModel parentFormModel;
		WaterProductParentFormUIModel parentFormUIModel;

		public WaterV3MDBConverter() : base(null)
		{
		}

		protected override IDataSource NewDataSource(ConnectionType connectionType)
		{
			return new IdahoDataSource();
		}

		protected override string SqlitePrototypeFileName
		{
			get
			{
				return @"WaterPrototype.Sqlite.db";
			}
		}

		protected override void ConvertFileImpl(FileConversionSettings settings)
		{
			// The about box banner is shown in the wizard. The as-cast yields null if the resource
			// is not an Image.
			Image image = Syrofen.Support.Support.GraphicResourceManager.Current[new AboutBoxFormModel(ApplicationModel).BannerName] as Image;
			
			WcdXmlImportWizardFormModel wcdXmlImportWizardModel = new WcdXmlImportWizardFormModel(
				"wcdXmlImportWizard", ApplicationModel, settings.OriginalFileName, image);
			WcdXmlImportWizardForm wcdXmlImportWizardForm = new WcdXmlImportWizardForm(wcdXmlImportWizardModel);
			FormLibrary.ShowDialog(wcdXmlImportWizardForm, settings.OwnerWindow, true);
			
			// Cancelling or closing the wizard ends the conversion before any project is created
			// or any file is touched.
			if (wcdXmlImportWizardForm.DialogResult != DialogResult.OK)
			{
				return;
			}
			
			DomainApplicationModel.SetDataSourceConnectionType(ConnectionType.Microsoft);

			bool importContinues = true;
			IImporterDataSource importerDataSource = null;
			IProgressIndicator progressIndicator = settings.ProgressIndicator;
			progressIndicator.CanCancel = true;
			WaterProductProject waterProductProject = null;

			try
			{
				try
				{
					importerDataSource = new GemsImporterDataSource();
					importerDataSource.Open(settings.OriginalFileName);
				}
				catch (Exception e)
				{
					importContinues = false;
					throw e;
				}			

				if (importContinues)
				{
					// The current project is reported closed before the new untitled project
					// replaces it. DoEvents lets pending window messages run before the wait
					// cursor is shown.
					this.ApplicationModel.ApplicationEventChannel.NotifyApplicationChanged(this, ApplicationChangeType.CurrentProjectClosed);

					System.Windows.Forms.Application.DoEvents();
					Cursor.Current = Cursors.WaitCursor;
					ParentFormModel.NewUntitledProject(ProjectProperties.Default);

					this.ApplicationModel.ApplicationEventChannel.NotifyApplicationChanged(this, ApplicationChangeType.CurrentProjectClosed);

					// A null current project means no project was created, which skips the import
					// but still runs the cleanup in finally.
					importContinues = (ParentFormModel.CurrentProject != null);
				}

				if (importContinues)
				{
					waterProductProject = (WaterProductProject) ParentFormModel.CurrentProject;
					IDomainDataSet domainDataSet = waterProductProject.DomainDataSet;
					Syrofen.Domain.DataExchange.Importer importer = new Syrofen.Domain.DataExchange.Importer(importerDataSource, domainDataSet, ParentFormModel.CurrentProject);
					importer.Initialize(progressIndicator);
					Cursor.Current = Cursors.WaitCursor;
					importer.CleanUpDataSet();
					importer.Execute();
					 
					try
					{
						// While a wait animation runs, the data set is reinitialized, alternatives
						// are cleaned up, a scenario reload is announced and the layout is
						// reloaded. The inner finally stops the animation even if one of these
						// steps throws.
						AnimationFormManager.Current.StartAnimation(TextManager.Current["PleaseWait", new string[] { }], this);
						((IdahoDomainDataSet)domainDataSet).ReinitializeDataSet();
						((IIdahoParentFormHelper)IdahoParentFormUIModel).CleanupAlternatives();
						((DomainApplicationModel)IdahoParentFormModel.IdahoApplicationModel).ScenarioEventChannel.NotifyScenarioChanged(this, ScenarioChangeType.ScenarioReloaded, 0);
						IdahoParentFormModel.ReloadLayoutController(new NullProgressIndicator());


						// Presentation settings chosen in the wizard are imported when their file
						// exists. Otherwise element labels are regenerated from the imported data
						// set.
						if (wcdXmlImportWizardModel.PresentationSettingsFileExists())
						{
							IdahoParentFormModel.ImportWcdXml(wcdXmlImportWizardModel.PresentationSettingsFileName, true);
						}
						else
						{
							((IdahoParentFormModel.CurrentProject as ProjectBase).LeadProjectFile as GraphicalDomainSettingsFile).ElementLabelGeneratorManager.ReprocessElementLabels((IdahoParentFormModel.CurrentProject as IDomainProject).DomainDataSet);
						}
						
						(ApplicationModel.ProjectManager as ProjectManagerBase).NotifyCurrentProjectChanged();
					}
					finally
					{
						AnimationFormManager.Current.StopAnimation();
					}
				}
			}
			catch (Exception ex)
			{
				// If the import failed
				//   Get rid of the allocated sqlite file.
				//
				importContinues = false;
				// On any failure the target file is deleted if present, then the exception is
				// rethrown to the caller.
				if (File.Exists(settings.TargetFileName))
				{
					File.Delete(settings.TargetFileName);
				}
				throw ex;
			}
			finally
			{
				// Clean up and inform.
				importerDataSource.Close();
				
				// On success, listeners hear that a project was opened. Otherwise the project
				// manager reports a changed project and a close is announced.
				if (importContinues)
				{
					this.ApplicationModel.ApplicationEventChannel.NotifyApplicationChanged(this, ApplicationChangeType.CurrentProjectOpened);
				}
			
				else
				{
					((ProjectManagerBase)this.ApplicationModel.ProjectManager).NotifyCurrentProjectChanged();
					this.ApplicationModel.ApplicationEventChannel.NotifyApplicationChanged(this, ApplicationChangeType.CurrentProjectClosed);
				}
				
				this.ApplicationModel.ApplicationEventChannel.NotifyApplicationChanged(this, ApplicationChangeType.DataSourceSaveChanged);

				if (waterProductProject!=null)
				{
					// The save path keeps the folder and drops the extension of the ultimate file
					// name. For example, C:\Models\net.mdb becomes C:\Models\net, which
					// DefaultNominalProjectPath then turns into the project path.
					string savedAsProjectName = Path.GetFileNameWithoutExtension(settings.UltimateFileName);
					string savedAsProjectDir = Path.GetDirectoryName(settings.UltimateFileName);
					savedAsProjectName = Path.Combine(savedAsProjectDir, savedAsProjectName);
					if (importContinues)
					{
						waterProductProject.SaveAs(ProjectProperties.DefaultNominalProjectPath(savedAsProjectName));
					}
					waterProductProject.Close();
					if (File.Exists(settings.TargetFileName))
					{
						File.Delete(settings.TargetFileName);
					}
				}
				Cursor.Current = Cursors.Default;
			}
			
		}

		IProjectApplicationModel ApplicationModel
		{
			get
			{
				if (applicationModel == null)
				{
					applicationModel = new WaterProductApplicationModel(LicensePlatformType.DotNet, string.Empty);
				}
				return applicationModel;
			}
		}

		SyrofenParentFormModel ParentFormModel
		{
			get
			{
				if (parentFormModel == null)
				{
					parentFormModel = new WaterProductParentFormModel(ApplicationModel);
				}
				return parentFormModel;
			}
		}

		WaterProductParentFormModel IdahoParentFormModel
		{
			get
			{
				// This cast holds because the ParentFormModel property only ever creates a
				// WaterProductParentFormModel.
				return (WaterProductParentFormModel)ParentFormModel;
			}
		}

		WaterProductParentFormUIModel IdahoParentFormUIModel
		{
			get
			{
				// InitializeOnStartUp runs once, right after the field is set, so the recursive
				// read of this property returns the new instance instead of building another.
				if (parentFormUIModel == null)
				{
					parentFormUIModel = new WaterProductParentFormUIModel(ParentFormModel);
					IdahoParentFormUIModel.InitializeOnStartUp();
				}
				return parentFormUIModel;
			}
		}
	}
}
