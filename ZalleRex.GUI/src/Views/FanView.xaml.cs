/*
 * Shows a fan view model and copies each thumb direction change it reports onto the SliderThumb
 * element, so the view model reaches that control only through its EventThumbDirectionChanged
 * event.
 */
namespace ZalleRex.GUI.Views
{
    using System.Windows.Controls;
    using Helper.EventArgs;
    using ViewModels;

    /// <summary>
    /// Interaction logic for FanView.xaml
    /// </summary>
    public partial class FanView : UserControl
    {
        public FanView(FanViewModel fanViewModel)
        {
            InitializeComponent();
            fanViewModel.EventThumbDirectionChanged += OnEventThumbDirectionChanged;
            DataContext = fanViewModel;
        }

        private void OnEventThumbDirectionChanged(object sender, ThumbDirectionEventArgs e)
        {
            SliderThumb.ThumbDirection = e.ThumbDirection;
        }
    }
}
