/*
 * Extends the standard property-change event data so handlers also receive the property's previous
 * and new values.
 */
using System.ComponentModel;

namespace UTILS.Config;

public class PropertyChangedExtendedEventArgs : PropertyChangedEventArgs
{
    /// <summary>
    /// The setters are private, so both values are fixed by the constructor; both are untyped, so
    /// handlers must cast them.
    /// </summary>
    public virtual object OldValue { get; private set; }
    public virtual object NewValue { get; private set; }

    public PropertyChangedExtendedEventArgs(string propertyName, object oldValue, object newValue)
      : base(propertyName)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }
}
