namespace cyteVik.Properties
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// User settings, kept from one start to the next by saveUserParameter.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes an empty value for each setting that was not set since the start: every
        /// value is set again before saving.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty p in Properties)
            {
                this[p.Name] = this[p.Name];
            }
            base.Save();
        }

        [UserScopedSetting()]
        [DefaultSettingValue("COM1")]
        public string comport
        {
            get { return ((string)(this["comport"])); }
            set { this["comport"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("00:00:00.1000000")]
        public TimeSpan TortefenDelay_s
        {
            get { return ((TimeSpan)(this["TortefenDelay_s"])); }
            set { this["TortefenDelay_s"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0.1")]
        public double delayMinShots_s
        {
            get { return ((double)(this["delayMinShots_s"])); }
            set { this["delayMinShots_s"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("en")]
        public string localisation_tag
        {
            get { return ((string)(this["localisation_tag"])); }
            set { this["localisation_tag"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection mru
        {
            get { return ((StringCollection)(this["mru"])); }
            set { this["mru"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("1")]
        public int autoBackup
        {
            get { return ((int)(this["autoBackup"])); }
            set { this["autoBackup"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool usePreFire
        {
            get { return ((bool)(this["usePreFire"])); }
            set { this["usePreFire"] = value; }
        }
    }
}
