/*
 * Provides the abstract, partial view model behind the File menu. The constructor stores the batch
 * navigation model and settings and then calls Init. Most commands are wrapped lazily from
 * mediator managers that InitCommands assigns to fields, so InitCommands has to run before any
 * command property is read. InitCommands also plugs the batch navigation's show and close actions,
 * and a can-show check, into the shared batch mediator. The recent-catalog submenu is derived from
 * the catalog history in settings: blank or missing paths are dropped, and the remaining paths are
 * listed in reverse order. The language submenu is built from the Translator's cultures.
 */
using Common.Infrastructure.Mediators.Abstract;
using Sydalin.DAM.Core.Mediators;
using Sydalin.DAM.TopMenu.DataModels;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common.Localizer;
using Common.Localizer.Helpers;
using static Common.Localizer.Helpers.TranslatorExtension;
using Common.Web.Helpers;
using MenuItem = System.Windows.Controls.MenuItem;
using Sydalin.DAM.Core.Models.Nodes;
using Common.Infrastructure.Logics;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Common.BatchProcessing.Models;
using Sydalin.DAM.Core.Settings;
using Common.Infrastructure.Logics.Special;
using Sydalin.DAM.Core.Interfaces.Managers;
using Common.Core.Events.DocumentEvents;
using Unity;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Sydalin.DAM.TopMenu.ViewModels
{
	public abstract partial class FileMenuViewModel : MenuViewModelBase
	{
		#region Fields

		private ObservableCollection<MenuItem> _languages;
		private bool _purchaseVisible;
		private bool _isShareMenuItemEnabled;
		private DAMFilesCommandManager _fileCommands;
		private FilesCommandManager _commonFileCommands;
		private BatchCommandManager _commonBatchCommands;
		private NodeCommandManager _nodeCommands;
		/// <summary>
		/// Its CloseBatch, ShowBatch and CanShowBatch are what the shared batch mediator commands
		/// run once InitCommands has wired them.
		/// </summary>
		private readonly NavigationModel _batchNavigation;
		/// <summary>
		/// Resolved from the container on first use in ShowBatchCommandCanExecute instead of being
		/// injected.
		/// </summary>
		private IDAMPanelsVisibilityManager _panelsVisibilityManager;
		private readonly IDAMSettings _damSettings;
		#endregion

		#region Initialization

		protected FileMenuViewModel(NavigationModel navigationModel, IDAMSettings damSettings, IEventAggregator eventAggregator) : base(eventAggregator)
		{
			_batchNavigation = navigationModel;
			_damSettings = damSettings;
			Init();
		}

		#endregion

		#region Commands

		private DelegateCommand _addCustomPresetPackCommand;
		private DelegateCommand _purchaseCommand;
		private DelegateCommand<CultureInfo> _selectLanguageCommand;
		private DelegateCommand _addFolderCommand;
		private DelegateCommand _importImagesCommand;
		private DelegateCommand _newCatalogCommand;
		private DelegateCommand _openCatalogCommand;
		private DelegateCommand _showCatalogInExplorerCommand;
		private DelegateCommand<string> _openCatalogFromHistoryCommand;
		private DelegateCommand _clearMenuCommand;
		private DelegateCommand _openImagesCommand;
		private DelegateCommand _showPresetsFolderCommand;
		private DelegateCommand _showWorkspaceFolderCommand;
		private DelegateCommand _exportCommand;
		private DelegateCommand _emailCommand;
		private DelegateCommand _smugMugCommand;
		private DelegateCommand _fiveHundredPxCommand;
		private DelegateCommand _pluginCommand;
		private DelegateCommand _batchProcessingCommand;
		private DelegateCommand _preferencesCommand;
		private DelegateCommand _printCommand;
		private DelegateCommand _exitCommand;

		public ObservableCollection<MenuItem> Languages
		{
			get => _languages;
			set
			{
				_languages = value;
				RaisePropertyChanged();
			}
		}

		public bool PurchaseVisible
		{
			get => _purchaseVisible;
			set
			{
				_purchaseVisible = value;
				RaisePropertyChanged();
			}
		}

		public bool LanguagesEnabled => Translator.Instance.IsMultipleTranslationsAllowed;

		/// <summary>
		/// False in plugin mode even when the Batch permission is granted.
		/// </summary>
		public bool BatchEnabled => ApplicationHelper.IsEnabled(PermissionEnum.Batch) && !IsPluginMode;

		/// <summary>
		/// Evaluates to false when the container or its node manager is null; NodeNavigator itself
		/// is dereferenced without a null check.
		/// </summary>
		private bool IsTrash => _container?.NodeManager?.NodeNavigator.IsCurrentNodeTrash == true;

		/// <summary>
		/// Raises PropertyChanged only on a real change, so RaiseCommandsCanExecute can assign it
		/// on every call without flooding bindings.
		/// </summary>
		public bool IsShareMenuItemEnabled
		{
			get => _isShareMenuItemEnabled;
			set
			{
				if (_isShareMenuItemEnabled != value)
				{
					_isShareMenuItemEnabled = value;
					RaisePropertyChanged();
				}
			}
		}

		/// <summary>
		/// OnCatalogsHistoryCollectionChanged clears and refills this same instance rather than
		/// replacing it, so no property change is raised for it.
		/// </summary>
		public ObservableCollection<MenuItem> OpenRecentCatalogs { get; private set; }

		public DelegateCommand NewCatalogCommand
		{
			get { return _newCatalogCommand ??= _fileCommands.NewCatalogWithFolderDialog.ToDelegateCommand(); }
		}

		public DelegateCommand OpenCatalogCommand
		{
			get { return _openCatalogCommand ??= _fileCommands.OpenCatalog.ToDelegateCommand(); }
		}

		public DelegateCommand ShowCatalogInExplorerCommand
		{
			get { return _showCatalogInExplorerCommand ??= _fileCommands.ShowCatalogInExplorer.ToDelegateCommand(); }
		}

		public DelegateCommand<string> OpenCatalogFromHistoryCommand
		{
			get { return _openCatalogFromHistoryCommand ??= _fileCommands.OpenCatalogFromHistory.ToDelegateCommand(); }
		}

		public DelegateCommand ClearMenuCommand
		{
			get { return _clearMenuCommand ??= _fileCommands.ClearCatalogsHistory.ToDelegateCommand(); }
		}

		public DelegateCommand ImportImagesCommand
		{
			get { return _importImagesCommand ??= _damMediatorContainer.NodeCommands.ImportImages.ToDelegateCommand(null); }
		}

		public DelegateCommand OpenImagesCommand
		{
			get { return _openImagesCommand ??= _fileCommands.OpenImages.ToDelegateCommand(); }
		}

		public DelegateCommand ShowPresetsFolderCommand
		{
			get { return _showPresetsFolderCommand ??= _commonFileCommands.OpenPresetsFolder.ToDelegateCommand(); }
		}

		public DelegateCommand ShowWorkspaceFolderCommand
		{
			get { return _showWorkspaceFolderCommand ??= _commonFileCommands.OpenWorkspacesFolder.ToDelegateCommand(); }
		}

		public DelegateCommand ExportCommand
		{
			get { return _exportCommand ??= _commonFileCommands.Export.ToDelegateCommand(); }
		}

		public DelegateCommand EmailCommand
		{
			get { return _emailCommand ??= _commonFileCommands.Email.ToDelegateCommand(); }
		}

		public DelegateCommand SmugMugCommand
		{
			get { return _smugMugCommand ??= _commonFileCommands.SmugMug.ToDelegateCommand(); }
		}

		public DelegateCommand FiveHundredPxCommand
		{
			get { return _fiveHundredPxCommand ??= _commonFileCommands.FiveHundredPx.ToDelegateCommand(); }
		}

		public DelegateCommand AddCustomPresetPackCommand
		{
			get { return _addCustomPresetPackCommand ??= new DelegateCommand(AddCustomPresetPackCommandExecute); }
		}

		public DelegateCommand PluginCommand
		{
			get { return _pluginCommand ??= _fileCommands.ShowPluginManager.ToDelegateCommand(); }
		}

		public DelegateCommand<CultureInfo> SelectLanguageCommand
		{
			get
			{
				// Can-execute ignores the culture argument and follows the translator's
				// multiple-translations flag.
				return _selectLanguageCommand ??= new DelegateCommand<CultureInfo>(SelectLanguageCommandExecute,
					ci => LanguagesEnabled);
			}
		}

		public DelegateCommand BatchProcessingCommand
		{
			get { return _batchProcessingCommand ??= _commonBatchCommands.ShowBatch.ToDelegateCommand(); }
		}

		public DelegateCommand PreferencesCommand
		{
			get { return _preferencesCommand ??= _fileCommands.ShowPreferences.ToDelegateCommand(); }
		}

		public DelegateCommand PrintCommand
		{
			get { return _printCommand ??= _commonFileCommands.Print.ToDelegateCommand(); }
		}

		public DelegateCommand ExitCommand
		{
			get { return _exitCommand ??= _commonFileCommands.Close.ToDelegateCommand(); }
		}

		public DelegateCommand PurchaseCommand
		{
			get { return _purchaseCommand ??= new DelegateCommand(PurchaseCommandExecute); }
		}

		public DelegateCommand AddFolderCommand
		{
			get
			{
				// Wrapped in local methods instead of converted directly, so that execution also
				// sends an analytics event.
				return _addFolderCommand ??= new DelegateCommand(AddReferencedFolderCommandExecute, AddReferencedFolderCommandCanExecute);
			}
		}
#endregion

		private ObservableCollection<MenuItem> GetOpenRecentCatalogs()
		{
			// Each history entry becomes a MenuItem whose parameter is the catalog path for
			// OpenCatalogFromHistoryCommand.
			return new ObservableCollection<MenuItem>(
				GetCatalogsHistory().Select(CreateMenuItem));
		}

		private IEnumerable<CatalogHistoryDataModel> GetCatalogsHistory()
		{
			return GetCatalogsHistory(_damSettings.CatalogsHistory);
		}
		private void InitLanguages()
		{
			// With a single translation allowed, Languages is left unassigned, and
			// SelectLanguageCommandExecute would then have no items to walk.
			if (!Translator.Instance.IsMultipleTranslationsAllowed)
				return;
			var selectedCulture = Translator.Instance.GetCurrentCulture();
			Languages = new ObservableCollection<MenuItem>();
			foreach (var languageCulture in Translator.Instance.GetCultureInfos())
			{
				// Exactly the entry whose culture equals the current one starts checked; the
				// culture object is kept as CommandParameter for later comparison.
				Languages.Add(new MenuItem
				{
					Header = languageCulture.NativeName.ToFirstLetterUppercaseString(),
					IsChecked = languageCulture.Equals(selectedCulture),
					Command = SelectLanguageCommand,
					CommandParameter = languageCulture
				});
			}
		}

		private void InitCommands()
		{
			_commonFileCommands = _commonMediatorContainer.FilesCommands;
			_commonBatchCommands = _commonMediatorContainer.BatchCommands;
			_fileCommands = _damMediatorContainer.DamFilesCommands;
			_nodeCommands = _damMediatorContainer.NodeCommands;
			// Assigning these delegates routes the shared batch commands through this view model's
			// navigation model and can-show check.
			_commonMediatorContainer.BatchCommands.CloseBatch.ActionExecute = _batchNavigation.CloseBatch;
			_commonMediatorContainer.BatchCommands.ShowBatch.ActionExecute = _batchNavigation.ShowBatch;
			_commonMediatorContainer.BatchCommands.ShowBatch.FunctionCanExecute = ShowBatchCommandCanExecute;

		}

		private bool ShowBatchCommandCanExecute()
		{
			if (_panelsVisibilityManager == null)
			{
				_panelsVisibilityManager = IOContainer.Instance.Resolve<IDAMPanelsVisibilityManager>();
			}
			// Batch can show only when search is hidden, the current node is not the trash, and
			// the navigation model agrees.
			return !_panelsVisibilityManager.IsSearchVisible && !IsTrash && _batchNavigation.CanShowBatch();
		}

		private void SelectLanguageCommandExecute(CultureInfo culture)
		{
			if (culture is null)
			{
				return;
			}

			foreach (var languageMenuItem in Languages)
			{
				// Rechecks the menu by matching each item's stored culture, so exactly one entry
				// ends up checked.
				languageMenuItem.IsChecked = Equals(languageMenuItem.CommandParameter, culture);
			}
			// The culture is only saved here; the message explains that the change takes effect
			// after a restart.
			Translator.Instance.SaveCulture(culture);
			MessageBox.Show(Translate("The language will be changed after you restart the application"));
		}

		private IEnumerable<CatalogHistoryDataModel> GetCatalogsHistory(List<string> catalogsHistoryList)
		{
			// Example: history ["C:\a.cat", "", "C:\b.cat"] with both files present gives models
			// for b.cat then a.cat, so the last stored path appears first; a null list gives an
			// empty result.
			return (catalogsHistoryList ?? Enumerable.Empty<string>())
				.Where(CanCreateHistoryDataModel)
				.Select(CreateHistoryDataModel)
				.Reverse();
		}

		private bool CanCreateHistoryDataModel(string path)
		{
			// Paths whose file no longer exists on disk are skipped, so they never appear in the
			// menu even though settings still hold them.
			return !string.IsNullOrEmpty(path) && File.Exists(path);
		}

		private CatalogHistoryDataModel CreateHistoryDataModel(string catalogPath)
		{
			// For "C:\x\b.cat" the header text becomes "b.cat" while the full path stays as the
			// parameter.
			return new CatalogHistoryDataModel(catalogPath, Path.GetFileName(catalogPath));
		}

		private void OnCatalogsHistoryCollectionChanged(List<string> catalogsHistory)
		{
			// Uses the list passed in by the change notification rather than re-reading settings.
			var catalogsHistoryDataModels = GetCatalogsHistory(catalogsHistory);
			OpenRecentCatalogs.Clear();
			OpenRecentCatalogs.AddRange(catalogsHistoryDataModels.Select(CreateMenuItem));
		}

		protected override void RaiseCommandsCanExecute()
		{
			// Sharing is disabled in the trash and whenever the base class reports the file menu
			// as disabled.
			IsShareMenuItemEnabled = !IsTrash && FileMenuEnable;
			OpenImagesCommand.RaiseCanExecuteChanged();
			AddFolderCommand.RaiseCanExecuteChanged();
			ImportImagesCommand.RaiseCanExecuteChanged();
			ClearMenuCommand.RaiseCanExecuteChanged();
			ShowCatalogInExplorerCommand.RaiseCanExecuteChanged();
			PluginCommand.RaiseCanExecuteChanged();
			NewCatalogCommand.RaiseCanExecuteChanged();
			OpenCatalogCommand.RaiseCanExecuteChanged();
			OpenCatalogFromHistoryCommand.RaiseCanExecuteChanged();
			ShowPresetsFolderCommand.RaiseCanExecuteChanged();
			ShowWorkspaceFolderCommand.RaiseCanExecuteChanged();
			ExportCommand.RaiseCanExecuteChanged();
			EmailCommand.RaiseCanExecuteChanged();
			AddCustomPresetPackCommand.RaiseCanExecuteChanged();
			BatchProcessingCommand.RaiseCanExecuteChanged();
			PrintCommand.RaiseCanExecuteChanged();
			ExitCommand.RaiseCanExecuteChanged();
		}

		private void AddReferencedFolderCommandExecute()
		{
			// The node command runs first; the analytics call is fired without awaiting it.
			_nodeCommands.AddRefFolder.Execute();
			Analytics.SendAsync(AnalyticsEventsEnum.MenuAddFolderClick);
		}

		private bool AddReferencedFolderCommandCanExecute()
		{
			return _nodeCommands.AddRefFolder.CanExecute();
		}

		private void PurchaseCommandExecute()
		{
			NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.Purchase);
		}

		private void AddCustomPresetPackCommandExecute()
		{
			_eventAggregator.GetEvent<LoadNewGroup>().Publish();
		}

		private MenuItem CreateMenuItem(CatalogHistoryDataModel historyDataModel)
		{
			return new MenuItem
			{
				Header = historyDataModel.FileName,
				Command = OpenCatalogFromHistoryCommand,
				CommandParameter = historyDataModel.Path
			};
		}

		protected override void OnNavigationToModule(NavigationToViewEnum navigationToViewMode)
		{
			base.OnNavigationToModule(navigationToViewMode);

			// Only the purchase destination sets this flag, and nothing in this file sets it back
			// to false.
			if (navigationToViewMode == NavigationToViewEnum.Purchase)
			{
				PurchaseVisible = true;
			}
		}
	}
}
