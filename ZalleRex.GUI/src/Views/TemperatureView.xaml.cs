/*
 * Shows a temperature view model that has a higher and a lower slider thumb. Each ThumbDirection
 * the view model announces is copied onto the matching named element, so the view model never
 * touches the controls itself.
 */
namespace ZalleRex.GUI.Views
{
    using System.Windows.Controls;
    using Helper.EventArgs;
    using ViewModels;

    /// <summary>
    /// Interaction logic for TemperatureView.xaml
    /// </summary>
    public partial class TemperatureView : UserControl
    {
        public TemperatureView(TemperatureViewModel temperatureViewModel)
        {
            InitializeComponent();
            temperatureViewModel.EventHigherThumbDirectionChanged += OnEventHigherThumbDirectionChanged;
            temperatureViewModel.EventLowerThumbDirectionChanged += OnEventLowerThumbDirectionChanged;
            DataContext = temperatureViewModel;
        }

        private void OnEventHigherThumbDirectionChanged(object sender, ThumbDirectionEventArgs e)
        {
            HigherSliderThumb.ThumbDirection = e.ThumbDirection;
        }

        /// <summary>
        /// Touches only LowerSliderThumb; changes to the higher thumb go through the handler above.
        /// </summary>
        private void OnEventLowerThumbDirectionChanged(object sender, ThumbDirectionEventArgs e)
        {
            LowerSliderThumb.ThumbDirection = e.ThumbDirection;
        }
    }
}
