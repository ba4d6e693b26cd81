using System;
using ZalleRex.GUI.Helper.Enums;
using ZalleRex.GUI.Helper.EventArgs;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// The three temperature presets in °C, rising from T1 to T3; the module counts in tenths of a
    /// degree. T1 is the lower thumb, T3 the higher one.
    /// </summary>
    public class TemperatureViewModel : ViewModelBase
    {
        private readonly MainViewModel _owner;
        private double _t1Value;
        private double _t2Value;
        private double _t3Value;

        public event EventHandler<ThumbDirectionEventArgs> EventLowerThumbDirectionChanged;
        public event EventHandler<ThumbDirectionEventArgs> EventHigherThumbDirectionChanged;

        public TemperatureViewModel(MainViewModel owner, ushort temperature1, ushort temperature2, ushort temperature3)
        {
            _owner = owner;
            SliderMinValue = 0;
            SliderMaxValue = 100;
            TickFrequency = 0.5;
            CustomUnit = "°C";
            MinUnit = "0 °C";
            MaxUnit = "100 °C";
            _t1Value = temperature1 / ConversionFactor;
            _t2Value = temperature2 / ConversionFactor;
            _t3Value = temperature3 / ConversionFactor;
        }

        public double T1Value
        {
            get => _t1Value;
            set
            {
                if (SetProperty(ref _t1Value, value, SliderMinValue, _t2Value)) OnValuesChanged();
            }
        }

        public double T2Value
        {
            get => _t2Value;
            set
            {
                if (SetProperty(ref _t2Value, value, _t1Value, _t3Value)) OnValuesChanged();
            }
        }

        public double T3Value
        {
            get => _t3Value;
            set
            {
                if (SetProperty(ref _t3Value, value, _t2Value, SliderMaxValue)) OnValuesChanged();
            }
        }

        /// <summary>
        /// The presets in the module's units, as they were stored in the module.
        /// </summary>
        public void GetValues(out ushort t1, out ushort t2, out ushort t3)
        {
            t1 = ToDeviceUnits(_t1Value);
            t2 = ToDeviceUnits(_t2Value);
            t3 = ToDeviceUnits(_t3Value);
        }

        /// <summary>
        /// Stores the edit in the module and turns the label of an outer thumb that comes close to
        /// the middle one away from it.
        /// </summary>
        private void OnValuesChanged()
        {
            GetValues(out var t1, out var t2, out var t3);
            _owner.UpdateTemperatureValues(t1, t2, t3);
            double near = (SliderMaxValue - SliderMinValue) / 10;
            EventLowerThumbDirectionChanged?.Invoke(this, new ThumbDirectionEventArgs(_t2Value - _t1Value < near ? ThumbDirection.BottomUp : ThumbDirection.Middle));
            EventHigherThumbDirectionChanged?.Invoke(this, new ThumbDirectionEventArgs(_t3Value - _t2Value < near ? ThumbDirection.TopDown : ThumbDirection.Middle));
        }
    }
}
