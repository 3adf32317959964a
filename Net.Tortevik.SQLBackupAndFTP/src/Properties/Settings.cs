using System.Configuration;

namespace Net.Tortevik.SQLBackupAndFTP.Properties
{
    /// <summary>
    /// The main window's place and size, kept per user between runs (MainWindow's LoadBounds and SaveBounds).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Top
        {
            get => (double)this[nameof(Top)];
            set => this[nameof(Top)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Left
        {
            get => (double)this[nameof(Left)];
            set => this[nameof(Left)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Height
        {
            get => (double)this[nameof(Height)];
            set => this[nameof(Height)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Width
        {
            get => (double)this[nameof(Width)];
            set => this[nameof(Width)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Maximized
        {
            get => (bool)this[nameof(Maximized)];
            set => this[nameof(Maximized)] = value;
        }
    }
}
