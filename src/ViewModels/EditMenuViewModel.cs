/*
 * Builds the Edit menu's view model: undo and redo commands come from the history mediator, and
 * the plugin commands come from the plugins mediator. It also builds a flat list of plugin menu
 * entries. The list is built on first read of Plugins and rebuilt whenever
 * RefreshExtraPluginsEvent arrives. The order is primary plugins, then recent plugins, each block
 * followed by a separator when it has entries, and finally an "Other" submenu. That submenu holds
 * "Open Plugin..." and the secondary plugins. The primary, secondary and "Other" entries are
 * cached in fields after their first build, so a refresh re-reads only the recent plugins and
 * reuses the other element instances.
 */
using Common.Infrastructure.Events;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Mediators;
using Common.Plugin;
using Sydalin.DAM.Core.Mediators;
using Sydalin.DAM.TopMenu.Controls;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using static Common.Localizer.Helpers.TranslatorExtension;
using MenuItem = System.Windows.Controls.MenuItem;

namespace Sydalin.DAM.TopMenu.ViewModels
{
	public class EditMenuViewModel : MenuViewModelBase
	{
		/// <summary>
		/// Set in Init from the DAM mediator container; UndoCommand and RedoCommand read it, so it
		/// must be set before either is accessed.
		/// </summary>
		private DAMHistoryCommandManager _damHistoryCommands;
		private ObservableCollection<FrameworkElement> _plugins;
		private List<FrameworkElement> _primaryPluginsMenuItems;
		private List<FrameworkElement> _secondaryPluginsMenuItems;
		/// <summary>
		/// Built once and then returned by every later GetOtherPlugins call, so its children are
		/// fixed after the first build.
		/// </summary>
		private ParentMenuItem _otherPluginsMenuItem;

		#region Initialization

		public EditMenuViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
		{
			Init();
		}

		#endregion

		#region Commands

		/// <summary>
		/// Each access hands back the mediator command's one wrapper, so raising CanExecuteChanged
		/// here reaches the instance the view bound, without a field kept by this class.
		/// </summary>
		public DelegateCommand UndoCommand => _damHistoryCommands.Undo.ToDelegateCommand();
		public DelegateCommand RedoCommand => _damHistoryCommands.Redo.ToDelegateCommand();
		public DelegateCommand SelectPsPluginCommand => _damMediatorContainer.PluginsCommands.SelectPsPluginCommand.ToDelegateCommand();
		public DelegateCommand<string> UsePsPluginCommand => _damMediatorContainer.PluginsCommands.UsePsPluginCommand.ToDelegateCommand();

		#endregion

		#region Properties
		public ObservableCollection<FrameworkElement> Plugins
		{
			// Lazy first build; a later refresh replaces the whole collection through the setter
			// so bindings receive PropertyChanged.
			get { return _plugins ??= GetPlugins(); }
			private set
			{
				_plugins = value;
				RaisePropertyChanged();
			}
		}
		#endregion

		#region Private Methods

		private void Init()
		{
			_damHistoryCommands = _damMediatorContainer.DamHistoryCommands;
			// The handler creates WPF elements, so it is delivered on the UI thread.
			_eventAggregator.GetEvent<RefreshExtraPluginsEvent>().Subscribe(InitPlugins, ThreadOption.UIThread);
		}

		private void InitPlugins()
		{
			Plugins = GetPlugins();
		}

		private ObservableCollection<FrameworkElement> GetPlugins()
		{
			var items = new ObservableCollection<FrameworkElement>();
			// AddRange comes from the imported extensions; the three blocks are appended in this
			// fixed order.
			items.AddRange(GetPrimaryPlugins());
			items.AddRange(GetRecentPlugins());
			items.Add(GetOtherPlugins());
			return items;
		}

		private List<FrameworkElement> GetPrimaryPlugins()
		{
			// Once built, the primary entries are never re-read from PluginManager, so a refresh
			// keeps the first snapshot.
			if (_primaryPluginsMenuItems != null)
				return _primaryPluginsMenuItems;

			_primaryPluginsMenuItems = new List<FrameworkElement>();

			var primaryPlugins = PluginManager.Instance.GetExtraPsPluginsPrimary();
			foreach (string primaryPlugin in primaryPlugins)
			{
				_primaryPluginsMenuItems.Add(GetPsPluginMenuItem(primaryPlugin));
			}

			// The separator is added only when at least one primary entry exists, which avoids a
			// leading separator in an empty block.
			if (primaryPlugins.Count > 0)
			{
				_primaryPluginsMenuItems.Add(new Separator());
			}

			return _primaryPluginsMenuItems;
		}

		private List<FrameworkElement> GetRecentPlugins()
		{
			// Unlike the primary and secondary lists, this list is rebuilt on every call, which is
			// what a refresh changes.
			var recentMenuItems = new List<FrameworkElement>();

			var recentPlugins = PluginManager.Instance.GetExtraPsPluginsRecent();
			foreach (string recentPlugin in recentPlugins)
			{
				recentMenuItems.Add(GetPsPluginMenuItem(recentPlugin));
			}

			if (recentPlugins.HasItems())
			{
				recentMenuItems.Add(new Separator());
			}

			return recentMenuItems;
		}

		private List<FrameworkElement> GetSecondaryPlugins()
		{
			if (_secondaryPluginsMenuItems != null)
				return _secondaryPluginsMenuItems;

			_secondaryPluginsMenuItems = new List<FrameworkElement>();

			var secondaryPlugins = PluginManager.Instance.GetExtraPsPluginsSecondary();

			// Here the separator comes before the entries, dividing "Open Plugin..." from the
			// secondary plugins inside the submenu.
			if (secondaryPlugins.HasItems())
			{
				_secondaryPluginsMenuItems.Add(new Separator());
			}

			foreach (var secondaryPlugin in secondaryPlugins)
			{
				_secondaryPluginsMenuItems.Add(GetPsPluginMenuItem(secondaryPlugin));
			}

			return _secondaryPluginsMenuItems;
		}

		private FrameworkElement GetOtherPlugins()
		{
			if (_otherPluginsMenuItem != null)
				return _otherPluginsMenuItem;

			string others = Translate("Other");

			// The parent item carries its own command, with the translated "Other" text as the
			// parameter passed to UsePsPluginCommand.
			_otherPluginsMenuItem = new ParentMenuItem
			{
				Header = others,
				Command = UsePsPluginCommand,
				CommandParameter = others
			};

			var chooseMenuItem = new MenuItem()
			{
				Header = Translate("Open Plugin..."),
				Command = SelectPsPluginCommand
			};

			_otherPluginsMenuItem.Items.Add(chooseMenuItem);

			FrameworkElement[] secondaryPlugins = GetSecondaryPlugins().ToArray();

			foreach (var secondaryPlugin in secondaryPlugins)
			{
				_otherPluginsMenuItem.Items.Add(secondaryPlugin);
			}

			return _otherPluginsMenuItem;
		}

		private MenuItem GetPsPluginMenuItem(string pluginTitle)
		{
			// The title is both the visible header and the command parameter, so
			// UsePsPluginCommand receives the plugin title string.
			return new MenuItem
			{
				Header = pluginTitle,
				Command = UsePsPluginCommand,
				CommandParameter = pluginTitle
			};
		}

		private void SetExtraPluginsEnabled(bool isEnabled)
		{
			// Reading Plugins here builds the list if it does not exist yet; separators and the
			// "Other" parent are included.
			foreach (FrameworkElement menuItem in Plugins)
			{
				menuItem.IsEnabled = isEnabled;
			}
		}

		protected override void RaiseCommandsCanExecute()
		{
			UndoCommand.RaiseCanExecuteChanged();
			RedoCommand.RaiseCanExecuteChanged();
			SelectPsPluginCommand.RaiseCanExecuteChanged();
			UsePsPluginCommand.RaiseCanExecuteChanged();
		}
		#endregion
	}
}
