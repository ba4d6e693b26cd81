using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Newtonsoft.Json;
using NLog;
using UTILS.Download;
using ZalleRex.GUI.Helper.Enums;
using ZalleRex.GUI.Helper.EventArgs;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// Base of the window's view model: property change, the wait cursor and the manual lookup.
    /// </summary>
    public abstract class ABaseViewModel : INotifyPropertyChanged
    {
        private const string ManualFolder = "Manual";

        private Cursor _cursor = Cursors.Arrow;

        /// <summary>
        /// File name of the local default manual in the Manual folder; empty when there is none.
        /// </summary>
        protected string _defaultFilenameManual;

        protected DownloadService _currentDownload;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<ShowDialogEventArgs> EventShowDialog;

        protected static Logger CurrentLogger => LogManager.GetCurrentClassLogger();

        public Cursor Cursor
        {
            get => _cursor;
            set
            {
                if (Equals(_cursor, value))
                    return;
                _cursor = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reads the downloaded Manual-Version.json, a JSON string with the file name of the
        /// current manual below DocLocation, and opens that manual: the local copy when it is the
        /// default manual, else its address. A failed download (null) was handled by
        /// OpenDefaultManualFile.
        /// </summary>
        protected void CheckPdfFile(Stream stream)
        {
            try
            {
                if (stream == null)
                    return;

                string currentManual;
                using (var reader = new StreamReader(stream))
                {
                    currentManual = JsonConvert.DeserializeObject<string>(reader.ReadToEnd());
                }

                string localManual = Path.Combine(ManualFolder, currentManual);
                OpenWithShell(currentManual == _defaultFilenameManual && File.Exists(localManual)
                    ? localManual
                    : $"{Globals.Instance.SystemConfig.DocLocation.TrimEnd('/')}/{currentManual}");
            }
            catch (Exception ex)
            {
                CurrentLogger.Error($"Manual could not be opened: {ex.Message}");
                EventShowDialog?.Invoke(this, new ShowDialogEventArgs(DialogType.DownloadError));
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Completion of the version download: when it failed, the local default manual is opened,
        /// and without one the download error is shown.
        /// </summary>
        protected void OpenDefaultManualFile(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
                return;

            CurrentLogger.Warn($"Manual version could not be downloaded: {e.Error?.Message}");
            if (string.IsNullOrEmpty(_defaultFilenameManual))
            {
                EventShowDialog?.Invoke(this, new ShowDialogEventArgs(DialogType.DownloadError));
            }
            else
            {
                OpenWithShell(Path.Combine(ManualFolder, _defaultFilenameManual));
            }
        }

        private static void OpenWithShell(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
