/*
 * Serves as a base for configuration objects that raise two notifications: the standard
 * PropertyChanged with only the property name, and ExtendedPropertyChanged, which also carries the
 * old and new values. Derived classes can read the unsaved-changes and change-tracker flags, which
 * the base class only resets or toggles.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace UTILS.Config;

public abstract class ConfigBase : INotifyPropertyChanged, IDisposable
{
    public ConfigBase()
    {
    }

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler ExtendedPropertyChanged;

    /// <summary>
    /// JsonIgnore keeps this value and the validation flag out of the serialized JSON.
    /// </summary>
    [JsonIgnore]
    public uint ConfigVersion { get; set; }

    [JsonIgnore]
    public bool SupressValidation { get; private set; } = false;

    /// <summary>
    /// Nothing in this class sets this flag to true.
    /// </summary>
    protected bool _unsavedChanges = false;

    protected bool _changeTrackerActive = true;

    public virtual void ResetChangeTracker()
    {
        _unsavedChanges = false;
    }

    public virtual void EnableChangeTracker()
    {
        _changeTrackerActive = true;
    }

    public virtual void DisableChangeTracker()
    {
        _changeTrackerActive = false;
    }

    public virtual void EnableValidation()
    {
        SupressValidation = false;
    }

    public virtual void UnregisterEventHandlers()
    {
        PropertyChanged = null;
        ExtendedPropertyChanged = null;
    }

    public virtual void DisableValidation()
    {
        SupressValidation = true;
    }

    /// <summary>
    /// When a property setter calls this without an argument, CallerMemberName fills in that
    /// property's name.
    /// </summary>
    public virtual void InvokePropertyChanged([CallerMemberName] string propertyName = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public virtual void InvokeExtendedPropertyChanged(object oldValue, object newValue, [CallerMemberName] string propertyName = "")
    {
        ExtendedPropertyChanged?.Invoke(this, new PropertyChangedExtendedEventArgs(propertyName, oldValue, newValue));
    }

    public virtual void Dispose()
    {
        // Removing the invocation list from itself leaves null, which detaches every
        // PropertyChanged subscriber; ExtendedPropertyChanged subscribers stay attached.
        PropertyChanged =
            (PropertyChangedEventHandler)Delegate.RemoveAll(PropertyChanged, PropertyChanged);
    }
}
