namespace akatuki.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("img/")]
        public string strImgDir {
            get {
                return ((string)(this["strImgDir"]));
            }
            set {
                this["strImgDir"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("subwindow.html")]
        public string strSubwindowHtmlFileName {
            get {
                return ((string)(this["strSubwindowHtmlFileName"]));
            }
            set {
                this["strSubwindowHtmlFileName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int bottomcut_percent {
            get {
                return ((int)(this["bottomcut_percent"]));
            }
            set {
                this["bottomcut_percent"] = value;
            }
        }
    }
}
