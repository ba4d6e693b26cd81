using System.Windows;
using System.Windows.Controls;
using ZalleRex.GUI.Helper.Enums;

namespace ZalleRex.GUI.Controls
{
    /// <summary>
    /// A slider for one value whose ThumbDirection tells which side its value label takes, so that
    /// the labels of neighbouring thumbs do not overlap.
    /// </summary>
    public class ThumbSlider : Slider
    {
        public static readonly DependencyProperty ThumbDirectionProperty =
            DependencyProperty.Register(nameof(ThumbDirection), typeof(ThumbDirection), typeof(ThumbSlider),
                new PropertyMetadata(ThumbDirection.Middle));

        public ThumbDirection ThumbDirection
        {
            get => (ThumbDirection)GetValue(ThumbDirectionProperty);
            set => SetValue(ThumbDirectionProperty, value);
        }
    }
}
