/*
 * Starts the application: it scans the command-line arguments for a flag that launches a separate
 * simulation process, applies the culture held by Globals to the localization engine, creates and
 * shows the main window, and then hooks process-wide exception events. Both exception handlers log
 * through NLog, so thrown exceptions are written to the log in addition to any handling done
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ZalleRex.L2_Device;
using ZalleRex.GUI.Views;
using System.Diagnostics;
using System.Windows.Threading;
using System.Runtime.ExceptionServices;
using NLog;
using Logger = NLog.Logger;
using WPFLocalizeExtension.Engine;
using ZalleRex.GUI.Utility;

namespace ZalleRex.GUI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public List<AbstractMag> Mags { get; set; }
        protected override void OnStartup(StartupEventArgs e)
        {
            //Check if Simulation is Active.
            base.OnStartup(e);
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                // Starts at index 1 because index 0 of GetCommandLineArgs is the executable
                // itself.
                for (int i = 1; i < args.Length; i++) 
                {
                    string arg = args[i];
                    if (arg == "SimulationActive") 
                    {
                        // Each occurrence of the flag starts one simulation process, so passing it
                        // twice launches two.
                        Process.Start("ZalleRex.Simulation.exe",  new string[]
                        {
                            "--model", "HeatMag",
                            "--port", "COM100"
                        });
                    }
                }
            }

            //Instancing the mainWindows 

            LocalizeDictionary.Instance.Culture = Globals.Instance.CurrentCultureInfo;

            MainWindowView mainWindowView = new MainWindowView();
            MainWindow = mainWindowView.FindParent<Window>();
            mainWindowView.Show();

            // These handlers are attached only after the window is shown, so exceptions raised
            // while building the window are not logged here.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
        }

        /// <summary>
        /// Runs for every thrown exception, including ones later caught, so handled exceptions are
        /// still logged at Error level.
        /// </summary>
        private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Error(e.Exception.Message + " / " + $"Stack: {e.Exception.StackTrace}");
        }

        /// <summary>
        /// Logs at Fatal level because this event fires for exceptions that no code caught.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            var exc = (Exception)e.ExceptionObject;
            logger.Fatal(exc.Message + " / " + $"Stack: {exc.StackTrace}");
        }
    }
}
