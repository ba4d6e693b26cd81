using System;
using ZalleRex.GUI.Helper.EventArgs;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// The maximal fan power in percent, which the module takes as it is.
    /// </summary>
    public class FanViewModel : ViewModelBase
    {
        private readonly MainViewModel _owner;
        private double _fanValue;

        /// <summary>
        /// The single thumb has no neighbour, so its label keeps the middle.
        /// </summary>
        public event EventHandler<ThumbDirectionEventArgs> EventThumbDirectionChanged;

        public FanViewModel(MainViewModel owner, ushort maximalFanPower)
        {
            _owner = owner;
            SliderMinValue = 0;
            SliderMaxValue = 100;
            TickFrequency = 1;
            CustomUnit = "%";
            MinUnit = "0 %";
            MaxUnit = "100 %";
            IsLeftBorderStatic = true;
            IsLeftBorderVisible = true;
            _fanValue = maximalFanPower;
        }

        public double FanValue
        {
            get => _fanValue;
            set
            {
                if (SetProperty(ref _fanValue, Math.Round(value), SliderMinValue, SliderMaxValue)) _owner.UpdateFanValues(_fanValue);
            }
        }

        public void GetValues(out ushort fan)
        {
            fan = (ushort)_fanValue;
        }
    }
}
