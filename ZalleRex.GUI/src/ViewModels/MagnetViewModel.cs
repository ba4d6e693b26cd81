using System;
using ZalleRex.GUI.Helper.Enums;
using ZalleRex.GUI.Helper.EventArgs;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// The low and high magnet positions in mm; the module counts in tenths of a mm.
    /// </summary>
    public class MagnetViewModel : ViewModelBase
    {
        private readonly MainViewModel _owner;
        private double _lowValue;
        private double _highValue;

        public event EventHandler<ThumbDirectionEventArgs> EventLowerThumbDirectionChanged;
        public event EventHandler<ThumbDirectionEventArgs> EventHigherThumbDirectionChanged;

        public MagnetViewModel(MainViewModel owner, ushort lowMagneticPosition, ushort highMagneticPosition)
        {
            _owner = owner;
            SliderMinValue = 0;
            SliderMaxValue = 50;
            TickFrequency = 0.1;
            CustomUnit = "mm";
            MinUnit = "0 mm";
            MaxUnit = "50 mm";
            _lowValue = lowMagneticPosition / ConversionFactor;
            _highValue = highMagneticPosition / ConversionFactor;
        }

        public double LowValue
        {
            get => _lowValue;
            set
            {
                if (SetProperty(ref _lowValue, value, SliderMinValue, _highValue)) OnValuesChanged();
            }
        }

        public double HighValue
        {
            get => _highValue;
            set
            {
                if (SetProperty(ref _highValue, value, _lowValue, SliderMaxValue)) OnValuesChanged();
            }
        }

        /// <summary>
        /// The positions in the module's units, as they were stored in the module.
        /// </summary>
        public void GetValues(out ushort low, out ushort high)
        {
            low = ToDeviceUnits(_lowValue);
            high = ToDeviceUnits(_highValue);
        }

        /// <summary>
        /// Stores the edit in the module and turns the labels of thumbs that come close apart.
        /// </summary>
        private void OnValuesChanged()
        {
            GetValues(out var low, out var high);
            _owner.UpdateMagneticValues(low, high);
            bool close = _highValue - _lowValue < (SliderMaxValue - SliderMinValue) / 10;
            EventLowerThumbDirectionChanged?.Invoke(this, new ThumbDirectionEventArgs(close ? ThumbDirection.BottomUp : ThumbDirection.Middle));
            EventHigherThumbDirectionChanged?.Invoke(this, new ThumbDirectionEventArgs(close ? ThumbDirection.TopDown : ThumbDirection.Middle));
        }
    }
}
