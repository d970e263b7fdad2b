// The part of FileMenuViewModel that sets it up when it is created.
using Prism.Events;
using Sydalin.DAM.Core.DAMEvents;

namespace Sydalin.DAM.TopMenu.ViewModels
{
	public abstract partial class FileMenuViewModel
	{
		/// <summary>
		/// Wires the commands, fills the languages and the recent catalogs, and follows later
		/// changes of the catalogs history.
		/// </summary>
		private void Init()
		{
			InitCommands();
			InitLanguages();
			OpenRecentCatalogs = GetOpenRecentCatalogs();
			_eventAggregator.GetEvent<CatalogsHistoryChanged>().Subscribe(OnCatalogsHistoryCollectionChanged, ThreadOption.UIThread);
		}
	}
}
