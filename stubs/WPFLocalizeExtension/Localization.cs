// Stand-in for WPFLocalizeExtension: looks keys up in the resx resources of an assembly for the
// current culture, from code and through {lex:Loc Key} in XAML.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Providers;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Providers")]

namespace WPFLocalizeExtension.Providers
{
    public interface ILocalizationProvider
    {
        ObservableCollection<CultureInfo> AvailableCultures { get; }
        object GetLocalizedObject(string key, DependencyObject target, CultureInfo culture);
    }

    /// <summary>
    /// Finds keys in the resx file (dictionary) of an assembly. A key may name them itself as
    /// "Assembly:Dictionary:Key"; else they come from the target's DefaultAssembly and
    /// DefaultDictionary, and last from the fallback, which setting either of those also sets.
    /// </summary>
    public class ResxLocalizationProvider : ILocalizationProvider
    {
        public static ResxLocalizationProvider Instance { get; } = new();

        public string FallbackAssembly { get; set; }
        public string FallbackDictionary { get; set; }
        /// <summary>
        /// In this stub, only the invariant culture is listed. The library adds the cultures it
        /// finds in satellite resource assemblies.
        /// </summary>
        public ObservableCollection<CultureInfo> AvailableCultures { get; } = new() { CultureInfo.InvariantCulture };

        public static readonly DependencyProperty DefaultAssemblyProperty = DependencyProperty.RegisterAttached(
            "DefaultAssembly", typeof(string), typeof(ResxLocalizationProvider),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, (_, e) => Instance.FallbackAssembly = (string)e.NewValue));

        public static readonly DependencyProperty DefaultDictionaryProperty = DependencyProperty.RegisterAttached(
            "DefaultDictionary", typeof(string), typeof(ResxLocalizationProvider),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, (_, e) => Instance.FallbackDictionary = (string)e.NewValue));

        public static string GetDefaultAssembly(DependencyObject obj) => (string)obj.GetValue(DefaultAssemblyProperty);
        public static void SetDefaultAssembly(DependencyObject obj, string value) => obj.SetValue(DefaultAssemblyProperty, value);
        public static string GetDefaultDictionary(DependencyObject obj) => (string)obj.GetValue(DefaultDictionaryProperty);
        public static void SetDefaultDictionary(DependencyObject obj, string value) => obj.SetValue(DefaultDictionaryProperty, value);

        private readonly Dictionary<string, ResourceManager> _managers = new();

        public object GetLocalizedObject(string key, DependencyObject target, CultureInfo culture)
        {
            string[] parts = key.Split(':');
            string assemblyName = parts.Length == 3 ? parts[0] : (target == null ? null : GetDefaultAssembly(target)) ?? FallbackAssembly;
            string dictionary = parts.Length >= 2 ? parts[^2] : (target == null ? null : GetDefaultDictionary(target)) ?? FallbackDictionary;
            if (assemblyName == null || dictionary == null) return null;

            string managerKey = assemblyName + ":" + dictionary;
            if (!_managers.TryGetValue(managerKey, out var manager))
            {
                var assembly = Assembly.Load(assemblyName);
                string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + dictionary + ".resources"));
                if (resource == null) return null;
                manager = _managers[managerKey] = new ResourceManager(resource[..^".resources".Length], assembly);
            }
            return manager.GetObject(parts[^1], culture);
        }
    }
}

namespace WPFLocalizeExtension.Engine
{
    public sealed class LocalizeDictionary : DependencyObject, INotifyPropertyChanged
    {
        private CultureInfo _culture = CultureInfo.InvariantCulture;

        public static LocalizeDictionary Instance { get; } = new();

        public event PropertyChangedEventHandler PropertyChanged;

        public CultureInfo Culture
        {
            get => _culture;
            set
            {
                _culture = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Culture)));
            }
        }

        /// <summary>
        /// This stub ignores obj and always returns the resx provider. The library reads the
        /// provider from the element's DefaultProvider attached property and uses the resx provider
        /// only as the default.
        /// </summary>
        public static ILocalizationProvider GetDefaultProvider(DependencyObject obj) => ResxLocalizationProvider.Instance;

        public object GetLocalizedObject(string key, DependencyObject target, CultureInfo culture)
            => GetDefaultProvider(target).GetLocalizedObject(key, target, culture);
    }
}

namespace WPFLocalizeExtension.Extensions
{
    /// <summary>
    /// {lex:Loc Key}: the localized value of the key for the current culture.
    /// </summary>
    public class LocExtension : MarkupExtension
    {
        public LocExtension()
        {
        }

        public LocExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        /// <summary>
        /// This stub computes the value once, when the XAML is loaded, so a later change of
        /// LocalizeDictionary.Culture does not update the target. The library registers the target
        /// and refreshes it when the culture changes.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = (serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetObject as DependencyObject;
            return LocalizeDictionary.Instance.GetLocalizedObject(Key, target, LocalizeDictionary.Instance.Culture) ?? "Key: " + Key;
        }
    }
}
