/*
 * Builds the state for one modal message dialog from a dialog kind chosen at construction, then
 * turns its two button clicks into events. The constructor stores the kind, wires the right and
 * left button commands, and fills the title, description, button text and button states from
 * localized strings in a single switch. Those values are not recalculated later. Clicking a button
 * runs its command, which raises the matching event. The code that shows the dialog must subscribe
 * to EventRightButtonCommand and EventLeftButtonCommand to react to the choice, since nothing here
 * closes the dialog.
 */
using ZalleRex.GUI.Helper;
using Enums = ZalleRex.GUI.Helper.Enums;
using ZalleRex.GUI.Utility;
using ZalleRex.L2_Device;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace ZalleRex.GUI.ViewModels.Dialogs;

public class MainDialogViewModel
{
    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler EventRightButtonCommand;
    public event EventHandler EventLeftButtonCommand;

    /// <summary>
    /// Bound to the right-hand button, labelled from RightButtonText; running it raises
    /// EventRightButtonCommand.
    /// </summary>
    public System.Windows.Input.ICommand CommandRightButton { get; private set; }

    public System.Windows.Input.ICommand CommandLeftButton { get; private set; }

    public string Title { get; set; }

    public string Description { get; set; }
    /// <summary>
    /// Set only for TransferSuccessful; every other kind leaves it null.
    /// </summary>
    public string AdditionalInfo { get; set; }

    /// <summary>
    /// Always created empty by the constructor, whatever the kind; nothing in this class adds to
    /// it.
    /// </summary>
    public ObservableCollection<HeatMag> AvailableDevices { get; set; }

    public HeatMag IsSelected { get; set; }

    public string RightButtonText { get; set; }
    public Visibility LeftButtonVisibility { get; set; }
    public bool IsCancelButonEnabled { get; set; }
    public bool IsOkButtonVisible { get; set; }
    public ZalleRex.GUI.Helper.Enums.DialogType DialogType { get; private set; }

    public MainDialogViewModel(Enums.DialogType dialogType)
    {
        DialogType = dialogType;

        // RelayCommand is built here without a can-execute predicate, so both buttons are always
        // executable and never disable themselves through the command.
        CommandRightButton = new CommunityToolkit.Mvvm.Input.RelayCommand(ExecuteRightButtonCommand);
        CommandLeftButton = new CommunityToolkit.Mvvm.Input.RelayCommand(ExecuteLeftButtonCommand);

        // The kinds fall into two groups. NoDevices, Attention and Confirm show the left button,
        // enable cancel and hide OK. TransferSuccessful, TransferFailed, DownloadError and
        // ConnectionLost hide the left button, disable cancel and show OK. Hidden, unlike
        // Collapsed, keeps the left button's layout space.
        switch (DialogType)
        {
            case Enums.DialogType.NoDevices:
                // The trailing ! only silences nullable warnings; if a lookup returns null, null
                // is still stored.
                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_No_Device")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_No_Device")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Button_Try_Again")!;
                LeftButtonVisibility = Visibility.Visible;
                IsOkButtonVisible = false;
                IsCancelButonEnabled = true;
                break;

            case Enums.DialogType.TransferSuccessful:

                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_Transfer_Successful")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_Transfer_Successful")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_OK")!;
                AdditionalInfo = UiControlExtensions.GetLocalizedString("Dialog_AdditionalInfo_Attention_SetPosition")!;
                LeftButtonVisibility = Visibility.Hidden;
                IsOkButtonVisible = true;
                IsCancelButonEnabled = false;
                break;

            case Enums.DialogType.TransferFailed:

                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_Transfer_Failed")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_Transfer_Failed")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_OK")!;
                LeftButtonVisibility = Visibility.Hidden;
                IsOkButtonVisible = true;
                IsCancelButonEnabled = false;
                break;

            case Enums.DialogType.Attention:
                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_Attention")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_Attention")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_Continue")!;
                LeftButtonVisibility = Visibility.Visible;
                IsOkButtonVisible = false;
                IsCancelButonEnabled = true;
                break;
            case Enums.DialogType.Confirm:
                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_Confirm")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_Confirm")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_OK")!;
                LeftButtonVisibility = Visibility.Visible;
                IsOkButtonVisible = false;
                IsCancelButonEnabled = true;
                break;
            case Enums.DialogType.DownloadError:
                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_DownloadError")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_DownloadError")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_OK")!;
                LeftButtonVisibility = Visibility.Hidden;
                IsOkButtonVisible = true;
                IsCancelButonEnabled = false;
                break;
            case Enums.DialogType.ConnectionLost:
                Title = UiControlExtensions.GetLocalizedString("Dialog_Title_ConnectionLost")!;
                Description = UiControlExtensions.GetLocalizedString("Dialog_Description_ConnectionLost")!;
                RightButtonText = UiControlExtensions.GetLocalizedString("Common_OK")!;
                LeftButtonVisibility = Visibility.Hidden;
                IsOkButtonVisible = true;
                IsCancelButonEnabled = false;
                break;
            // An unlisted kind leaves every text null, the two bools false and
            // LeftButtonVisibility at its enum default, Visible.
            default:
                break;
        }

        // This runs after the switch, so the collection exists for every kind, including the
        // default branch.
        AvailableDevices = new ObservableCollection<HeatMag>();
    }

    private void ExecuteRightButtonCommand()
    {
        // With no subscriber the null-conditional call does nothing. The EventArgs carries no
        // data, so listeners tell the buttons apart only by which event fired.
        EventRightButtonCommand?.Invoke(this, new EventArgs());
    }

    private void ExecuteLeftButtonCommand()
    {
        // Mirrors the right button: raises only EventLeftButtonCommand, with this as sender.
        EventLeftButtonCommand?.Invoke(this, new EventArgs());
    }
}
