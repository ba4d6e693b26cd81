/*
 * Code-behind for a Telerik RadWindow dialog whose constructor loads its XAML-defined layout.
 */
using Telerik.Windows.Controls;

namespace ZalleRex.GUI.Views.Dialogs
{
    public partial class TransferDialog : RadWindow
    {
        public TransferDialog()
        {
            InitializeComponent();
        }
    }
}
