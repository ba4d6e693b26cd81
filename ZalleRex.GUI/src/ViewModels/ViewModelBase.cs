/*
 * Base for the view models, adding property-change notification and shared slider state: border
 * flags, unit labels, tick frequency and slider bounds. Each setter compares the new value with
 * the stored one and raises PropertyChanged through OnPropertyChanged only when the value really
 * changes. Derived classes use SetProperty to store a double only when it differs and falls inside
 * a given inclusive range. They use ToDeviceUnits to scale a shown value by ConversionFactor into
 * the device's whole-number units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalleRex.GUI.ViewModels;

public abstract class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// The scale between shown values and device units; ToDeviceUnits multiplies by it.
    /// </summary>
    public const double ConversionFactor = 10.0;
    private bool isLeftBorderStatic;
    public bool IsLeftBorderStatic
    {
        get
        {
            return this.isLeftBorderStatic;
        }
        set
        {
            // Skipping equal values avoids raising PropertyChanged, and so a binding refresh, when
            // nothing changed; every setter below uses the same guard.
            if (this.isLeftBorderStatic == value)
                return;
            this.isLeftBorderStatic = value;
            this.OnPropertyChanged("IsLeftBorderStatic");
        }
    }
    private bool isLeftBorderVisible;
    public bool IsLeftBorderVisible
    {
        get
        {
            return this.isLeftBorderVisible;
        }
        set
        {
            if (this.isLeftBorderVisible == value)
                return;
            this.isLeftBorderVisible = value;
            this.OnPropertyChanged("IsLeftBorderVisible");
        }
    }
    private string customUnit;
    public string CustomUnit
    {
        get
        {
            return this.customUnit;
        }
        set
        {
            // The ordinal comparison treats two nulls as equal and is case-sensitive, so "mm" to
            // "MM" counts as a change and raises the event.
            if (string.Equals(this.customUnit, value, StringComparison.Ordinal))
                return;
            this.customUnit = value;
            this.OnPropertyChanged("CustomUnit");
        }
    }
    private double tickFrequency;
    public double TickFrequency
    {
        get
        {
            return this.tickFrequency;
        }
        set
        {
            // This is an exact double comparison: a value differing only in its last bit still
            // counts as a change.
            if (this.tickFrequency == value)
                return;
            this.tickFrequency = value;
            this.OnPropertyChanged("TickFrequency");
        }
    }
    private double sliderMinValue;
    public double SliderMinValue
    {
        get
        {
            return this.sliderMinValue;
        }
        set
        {
            // The two slider bounds are set independently; neither setter reads or adjusts the
            // other.
            if (this.sliderMinValue == value)
                return;
            this.sliderMinValue = value;
            this.OnPropertyChanged("SliderMinValue");
        }
    }
    private double sliderMaxValue;
    public double SliderMaxValue
    {
        get
        {
            return this.sliderMaxValue;
        }
        set
        {
            if (this.sliderMaxValue == value)
                return;
            this.sliderMaxValue = value;
            this.OnPropertyChanged("SliderMaxValue");
        }
    }
    private string maxUnit;
    public string MaxUnit
    {
        get
        {
            return this.maxUnit;
        }
        set
        {
            if (string.Equals(this.maxUnit, value, StringComparison.Ordinal))
                return;
            this.maxUnit = value;
            this.OnPropertyChanged("MaxUnit");
        }
    }
    private string minUnit;
    public string MinUnit
    {
        get
        {
            return this.minUnit;
        }
        set
        {
            if (string.Equals(this.minUnit, value, StringComparison.Ordinal))
                return;
            this.minUnit = value;
            this.OnPropertyChanged("MinUnit");
        }
    }

    protected ViewModelBase()
    {
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // The setters above pass the name as a literal; callers that omit it get the calling
        // member's name through CallerMemberName.
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual bool SetProperty(
    ref double storageValue,
    double newValue,
    double minValue,
    double maxValue,
    [CallerMemberName] string propertyName = "")
    {
        // Returns false, leaves the storage untouched and raises nothing both when the value is
        // unchanged and when it is out of range. For example, with min 0 and max 100, a new value
        // of 150 is dropped and the old value stays.
        if (EqualityComparer<double>.Default.Equals(storageValue, newValue) || !IsWithinRange(newValue, minValue, maxValue))
            return false;
        storageValue = newValue;
        this.OnPropertyChanged(propertyName);
        return true;
    }

    /// <summary>
    /// A shown value in the device's whole units, which count in tenths: 37.0 becomes 370.
    /// </summary>
    protected static ushort ToDeviceUnits(double value)
    {
        // Math.Round rounds midpoints to even: 0.25 scales to 2.5 and becomes 2, while 0.75 scales
        // to 7.5 and becomes 8. The ushort cast gives a meaningful result only when the rounded
        // value lies between 0 and 65535.
        return (ushort)Math.Round(value * ConversionFactor);
    }

    private static bool IsWithinRange(double propertyValue, double minValue, double maxValue)
    {
        // Both ends are inclusive, so a value equal to minValue or maxValue passes. NaN fails both
        // comparisons and is rejected.
        return propertyValue >= minValue && propertyValue <= maxValue;
    }
}
