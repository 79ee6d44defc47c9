namespace Intel.Zenvovia.MediaShare.Client.Lang {
    /// <summary>
    /// The application's own texts, generated from MainResources.resx like ViewResources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MainResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Intel.Zenvovia.MediaShare.Client.Lang.MainResources", typeof(MainResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AppIsAlreadyRunning {
            get {
                return ResourceManager.GetString("AppIsAlreadyRunning", resourceCulture);
            }
        }
        
        public static string AppPlatformCheckIntelZenvoViaWidgetOnlySupports {
            get {
                return ResourceManager.GetString("AppPlatformCheckIntelZenvoViaWidgetOnlySupports", resourceCulture);
            }
        }
        
        public static string ApplicationErrorText {
            get {
                return ResourceManager.GetString("ApplicationErrorText", resourceCulture);
            }
        }
        
        public static string ApplicationTitleText {
            get {
                return ResourceManager.GetString("ApplicationTitleText", resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        public static string FontDefault {
            get {
                return ResourceManager.GetString("FontDefault", resourceCulture);
            }
        }
        
        public static string FontLight {
            get {
                return ResourceManager.GetString("FontLight", resourceCulture);
            }
        }
    }
}
