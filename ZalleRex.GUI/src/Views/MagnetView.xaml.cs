/*
 * Shows a magnet view model that has two slider thumbs. The view model raises a separate event for
 * the higher and the lower thumb, and each handler copies the new ThumbDirection onto its own
 * named element.
 */
namespace ZalleRex.GUI.Views
{
    using System.Windows.Controls;
    using Helper.EventArgs;
    using ViewModels;

    /// <summary>
    /// Interaction logic for MagnetView.xaml
    /// </summary>
    public partial class MagnetView : UserControl
    {
        public MagnetView(MagnetViewModel magnetViewModel)
        {
            InitializeComponent();
            magnetViewModel.EventHigherThumbDirectionChanged += OnEventHigherThumbDirectionChanged;
            magnetViewModel.EventLowerThumbDirectionChanged += OnEventLowerThumbDirectionChanged;
            DataContext = magnetViewModel;
        }

        /// <summary>
        /// Changes only the higher thumb; the lower thumb has its own handler below.
        /// </summary>
        private void OnEventHigherThumbDirectionChanged(object sender, ThumbDirectionEventArgs e)
        {
            HigherSliderThumb.ThumbDirection = e.ThumbDirection;
        }

        private void OnEventLowerThumbDirectionChanged(object sender, ThumbDirectionEventArgs e) 
        {
            LowerSliderThumb.ThumbDirection = e.ThumbDirection;
        }
    }
}
