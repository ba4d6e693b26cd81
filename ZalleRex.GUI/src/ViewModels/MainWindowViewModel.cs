/*
 * Backs the main window's commands. The two backstage commands only raise events so that the view
 * can open or close the settings backstage. The manual command first looks for a local manual PDF,
 * then downloads a version file from the configured documentation location and passes the stream
 * to the PDF check. The selected backstage item is stored as an enum but exposed to bindings as an
 * int.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using ZalleRex.GUI.Helper.Enums;
using UTILS.Download;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// The MainWindowViewModel is the DataContext of the MainWindow
    /// </summary>
    public class MainWindowViewModel : ABaseViewModel
    {

        /// <summary>
        /// The currently selected SettingsBackstage index
        /// </summary>
        protected SettingsBackstageItemIndex _settingsSelectedBackstageItem;

        private ICommand _openSettingsBackstageCommand;
        private ICommand _openManualCommand;
        private ICommand _closeBackstageCommand;

        #region [Properties]

        /// <summary>
        /// The command to open the Settings Backstage
        /// </summary>
        public ICommand OpenSettingsBackstageCommand
        {
            get => _openSettingsBackstageCommand;
            set
            {
                if (Equals(_openSettingsBackstageCommand, value))
                    return;

                _openSettingsBackstageCommand = value;
                OnPropertyChanged(nameof(OpenSettingsBackstageCommand));
            }
        }

        /// <summary>
        /// The command to open the Manual
        /// </summary>
        public ICommand OpenManualCommand
        {
            get => _openManualCommand;
            set
            {
                if (Equals(_openManualCommand, value))
                    return;

                _openManualCommand = value;
                OnPropertyChanged(nameof(OpenManualCommand));
            }
        }

        /// <summary>
        /// The command to close the backstage
        /// </summary>
        public ICommand CloseBackstageCommand
        {
            get => _closeBackstageCommand;
            set
            {
                if (Equals(_closeBackstageCommand, value))
                    return;

                _closeBackstageCommand = value;
                OnPropertyChanged(nameof(CloseBackstageCommand));
            }
        }

        /// <summary>
        /// The index of the currently selected BackstageItem
        /// </summary>
        public int SelectedBackstageItem
        {
            // Stored as the enum and exposed as an int so that an index-based binding can use it.
            get => (int) _settingsSelectedBackstageItem;
            set
            {
                if (SelectedBackstageItem == value)
                    return;

                // Any int is accepted without checking, for example 7 becomes
                // (SettingsBackstageItemIndex)7 even if no member has that value.
                _settingsSelectedBackstageItem = (SettingsBackstageItemIndex) value;
                OnPropertyChanged(nameof(SelectedBackstageItem));
            }
        }

        #endregion

        #region [Events]

        /// <summary>
        /// Open Settings Backstage
        /// </summary>
        public event EventHandler EventOpenSettingsBackstage;

        /// <summary>
        /// Close Settings Backstage
        /// </summary>
        public event EventHandler EventCloseSettingsBackstage;

        #endregion

        #region [Constructor]

        /// <summary>
        /// Creates a new <see cref="MainWindowViewModel"/> instance.
        /// </summary>
        public MainWindowViewModel()
        {
            // Plain relay commands with no CanExecute, so each of them can always run.
            OpenSettingsBackstageCommand = new RelayCommand(OnOpenSettingsBackstage);
            OpenManualCommand = new RelayCommand(OnOpenManual);
            CloseBackstageCommand = new RelayCommand(OnCloseBackstageCommand);
        }

        #endregion

        #region [Command/Actions]


        /// <summary>
        /// The execute method to open the Backstage
        /// </summary>
        private void OnOpenSettingsBackstage()
        {
            // The view does the opening; the view model only signals it.
            EventOpenSettingsBackstage?.Invoke(this, System.EventArgs.Empty);
        }

        private void OnCloseBackstageCommand()
        {
            EventCloseSettingsBackstage?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Declared async void to fit RelayCommand's Action; the command returns at the first await
        /// while the download goes on.
        /// </summary>
        protected async void OnOpenManual()
        {
            // The wait cursor is shown while the search and download run.
            Cursor = System.Windows.Input.Cursors.Wait;
            string versionFileName = "Manual-Version.json";
            string remotePath = Globals.Instance.SystemConfig.DocLocation;


            // Reset so that no earlier result lingers; it stays empty when no matching file is
            // found.
            _defaultFilenameManual = "";
            // The relative path resolves against the process's working directory.
            if (Directory.Exists("Manual"))
            {
                string[] pdfList = Directory.GetFiles("Manual", "*.pdf");
                foreach (string fileName in pdfList)
                {
                    // GetFiles returns paths that begin with "Manual\", so the prefix is matched
                    // ordinally on that form; when several files match, the last one in the list
                    // wins.
                    if (fileName.StartsWith("Manual\\137950", StringComparison.Ordinal))
                    {
                        // 7 is the length of "Manual\", so "Manual\137950_a.pdf" becomes
                        // "137950_a.pdf".
                        _defaultFilenameManual = fileName.Substring(7, fileName.Length -7);
                    }
                }
            }

            // Trimming keeps exactly one slash at the join, so "docs/" and "Manual-Version.json"
            // give "docs/Manual-Version.json".
            string address = string.Format("{0}/{1}", remotePath.TrimEnd('/'), versionFileName.TrimStart('/'));
           
            _currentDownload = new DownloadService();
            // Subscribed before the download starts so that its completion is not missed.
            _currentDownload.DownloadFileCompleted += OpenDefaultManualFile;
            Stream downloadStream =
                await _currentDownload.DownloadFileTaskAsync(address, progress: null);
            CurrentLogger.Log(NLog.LogLevel.Info, "Download from: "  + address);
            // The downloaded stream is handed to CheckPdfFile after the source address has been
            // logged.
            CheckPdfFile(downloadStream);
        }
        
        #endregion
    }
}
