/*
 * Backs the Window menu: it shows the selected image's name and minimizes or maximizes the main
 * window. RaiseCommandsCanExecute takes the name from the plugin manager in plugin mode and from
 * the selected model's path otherwise, and hides the name when it is empty.
 */
#region

using System.Windows;
using Common.Plugin;
using Prism.Commands;
using Prism.Events;

#endregion

namespace Sydalin.DAM.TopMenu.ViewModels
{
    public class WindowMenuViewModel : MenuViewModelBase
    {
        #region  Private member

        private string _selectedImageName;
        private bool _isImageNameVisible;

        #endregion

        #region Constructor

        public WindowMenuViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        #endregion

        #region Public Properties

        public string SelectedImageName
        {
            get => _selectedImageName;
            set
            {
                if (_selectedImageName == value)
                    return;

                _selectedImageName = value;
                RaisePropertyChanged(nameof(SelectedImageName));
            }
        }

        public bool IsImageNameVisible
        {
            get => _isImageNameVisible;
            set
            {
                if (_isImageNameVisible == value)
                    return;

                _isImageNameVisible = value;
                RaisePropertyChanged(nameof(IsImageNameVisible));
            }
        }

        /// <summary>
        /// The getter creates a new DelegateCommand on each access, and it has no CanExecute
        /// predicate.
        /// </summary>
        public DelegateCommand MinimizeCommand => new DelegateCommand(Minimize);

        public DelegateCommand ZoomCommand => new DelegateCommand(Zoom);

        #endregion

        #region Overrides Methods

        protected override void RaiseCommandsCanExecute()
        {
            // The null-conditional chain gives null when there is no container, gallery manager or
            // selected model.
            var path = _container?.GalleryManager?.CurrentSelectedModel?.GetPath();
            // When there is no path, SelectedImageName keeps its earlier value.
            if (path != null)
            {
                if (IsPluginMode)
                {
                    SelectedImageName = PluginManager.Instance.OriginalImageName;
                }
                else
                {
                    SelectedImageName = path.FileName;
                }
            }

            // Shows the name whenever one has been set; for example, "" or null hides it.
            IsImageNameVisible = !string.IsNullOrEmpty(SelectedImageName);

            MinimizeCommand.RaiseCanExecuteChanged();
            ZoomCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// Sets the main window's state to Maximized.
        /// </summary>
        public void Zoom()
        {
            Application.Current.MainWindow.WindowState = WindowState.Maximized;
        }

        public void Minimize()
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }
    }
}
