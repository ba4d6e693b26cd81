/*
 * Code-behind for a Telerik RadWindow dialog that only loads its XAML layout; callers supply its
 * content through the DataContext they set.
 */
namespace ZalleRex.GUI.Views.Dialogs
{
    using System.Windows.Controls;
    using System.Windows.Forms;
    using Helper.Enums;
    using Telerik.Windows.Controls;
    using ViewModels;

    /// <summary>
    /// Interaction logic for MainDialog.xaml
    /// </summary>
    public partial class MainDialog : RadWindow
    {
        public MainDialog()
        {
            InitializeComponent();
        }
    }
}
