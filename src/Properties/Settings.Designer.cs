namespace OneKeyTools10.Properties {
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PicMix {
            get {
                return ((int)(this["PicMix"]));
            }
            set {
                this["PicMix"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("96")]
        public float dpi {
            get {
                return ((float)(this["dpi"]));
            }
            set {
                this["dpi"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1920")]
        public int pwidth {
            get {
                return ((int)(this["pwidth"]));
            }
            set {
                this["pwidth"] = value;
            }
        }
    }
}
