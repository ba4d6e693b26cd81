/*
 * Event data for showing magnet parameters, holding connection and heat flags plus up to three
 * view models. The three-argument constructor sets only the magnet view model and leaves the
 * temperature and fan view models null. The five-argument constructor sets all three.
 */
using System;
using ZalleRex.GUI.ViewModels;

namespace ZalleRex.GUI.Helper.EventArgs
{
    public class ShowMagParameterEventArgs : System.EventArgs
    {
        /// <summary>
        /// Public fields rather than properties, so any handler can read or overwrite them.
        /// </summary>
        public bool IsHeatMag;
        public bool IsConnected;

        public ShowMagParameterEventArgs(bool isConnected, bool isHeatMag, MagnetViewModel magnetViewModel)
        {
            IsConnected = isConnected;
            IsHeatMag = isHeatMag;
            MagnetViewModel = magnetViewModel;
        }


        /// <summary>
        /// Any of the three view models may be null.
        /// </summary>
        public ShowMagParameterEventArgs(bool isConnected, bool isHeatMag, MagnetViewModel? magnetViewModel,
            TemperatureViewModel? temperatureViewModel, FanViewModel? fanViewModel)
        {
            IsConnected = isConnected;
            IsHeatMag = isHeatMag;
            MagnetViewModel = magnetViewModel;
            TemperatureViewModel = temperatureViewModel;
            FanViewModel = fanViewModel;
        }

        public MagnetViewModel? MagnetViewModel { get; set; }
        public TemperatureViewModel? TemperatureViewModel { get; set; }
        public FanViewModel? FanViewModel { get; set; }
    }
}
