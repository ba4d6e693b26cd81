/*
 * Holds application-wide state through one lazily created shared instance. The culture property
 * reads and writes the calling thread's culture and raises PropertyChanged only when the value
 * actually changes. The version string, the program name and the system configuration are exposed
 * as properties. The configuration is read from a JSON file on first access and cached. Dispose
 * drops the cached configuration and the instance holder.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZalleRex.GUI.Properties;
using ZalleRex.GUI.Utility;
using UTILS.Config;
using UTILS.Data;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;

namespace ZalleRex.GUI
{
    internal class Globals : INotifyPropertyChanged, IDisposable
    {
        #region Web Links

        public const string HOMEPAGE_PUBLISHER = "http://www.publisher.example";

        #endregion Web Links

        #region Construction

        /// <summary>
        /// Lazy's default thread-safe mode runs the constructor once even when several threads ask
        /// for the instance at the same time.
        /// </summary>
        private static Lazy<Globals> _instance = new Lazy<Globals>(() => new Globals());
        public static Globals Instance => _instance.Value;

        #endregion Construction

        public static readonly CultureInfo DEFAULT_CULTURE = new CultureInfo("en-US");

        public event PropertyChangedEventHandler PropertyChanged;

        public CultureInfo CurrentCultureInfo
        {
            // Because the value lives on the current thread, another thread can see a different
            // culture and does not observe changes made here.
            get => Thread.CurrentThread.CurrentCulture;
            set
            {
                // An equal culture returns early, so setting the same value raises no
                // PropertyChanged event.
                if (Equals(CurrentCultureInfo, value))
                    return;
                Thread.CurrentThread.CurrentCulture = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CurrentCultureInfo)));
            }
        }

        public static string Version
        {
            get
            {
                var version = Assembly.GetEntryAssembly().GetName().Version;
                // The minor number is padded to two digits, so version 2.5 becomes "2.05".
                return $"{version.Major}.{version.Minor:00}";
            }
        }

        public static string ProgramName
        {
            get
            {
                return "MAG Control";
            }
        }

        #region System-Config

        private SystemConfig _systemConfig;

        /// <summary>
        /// Gets the system configuration file.
        /// </summary>
        public SystemConfig SystemConfig
        {
            get
            {
                // The configuration is cached only after a successful read, so a failed read
                // leaves the field null. Every later access then retries the file and returns null
                // until a read succeeds.
                if (_systemConfig == null)
                {
                    SystemConfig config;
                    // The relative path is resolved against the process's working directory, not
                    // against the executable's folder.
                    if (!FileReadWrite.ReadConfig("./SystemConfig.json", out config))
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                    else
                    {
                        _systemConfig = config;
                    }
                }
                return _systemConfig;
            }
        }
        #endregion System-Config

        public void Dispose()
        {
            _systemConfig = null;
            // Instance must not be read after Dispose, because the Lazy holder it dereferences is
            // now null.
            _instance = null;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null-conditional call lets the event be raised safely when no listener has
            // subscribed.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
