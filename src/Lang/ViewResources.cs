/*
 * Exposes localized user-interface strings as static properties, each looking up a fixed key in
 * one embedded resource set. A single ResourceManager is created on first use and then shared by
 * every property. Each lookup uses the shared Culture value, so setting Culture changes the
 * language of all later reads at once. The properties hold no other state, so they can be read in
 * any order.
 */
namespace Intel.Zenvovia.MediaShare.Client.Lang {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ViewResources {
        
        /// <summary>
        /// Cached manager, filled lazily by the ResourceManager getter; every string property reads
        /// through that getter and never through this field directly.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override handed to every GetString call; while it stays null, ResourceManager
        /// falls back to the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The class has only static members, so the internal constructor just keeps instances from
        /// being created outside this assembly; the attribute silences the analyzer warning that it
        /// is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ViewResources() {
        }

        /// <summary>
        /// Hidden from normal IntelliSense listings because callers are expected to use the typed
        /// string properties rather than raw keys.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is only built when the cache is still empty, so later reads return
                // the same instance without repeating the assembly setup.
                if ((object.ReferenceEquals(resourceMan, null))) {
                    // The base name must match the embedded resource's full manifest name in this
                    // class's assembly; culture-specific satellite assemblies are then found
                    // relative to it, and a mismatch makes every lookup throw
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Intel.Zenvovia.MediaShare.Client.Lang.ViewResources", typeof(ViewResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this affects every property below for all callers, because the value is stored
        /// in a static field rather than per instance.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Assigning null restores the thread-UI-culture behaviour described on the field;
                // an assigned culture with no satellite resources falls back through its parents
                // to the neutral resources.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every property follows this pattern, with a key string equal to its own name, so
        /// renaming a property without also renaming the resource entry makes it return null.
        /// </summary>
        public static string ApplicationTitle {
            get {
                // GetString returns null rather than throwing when the key is absent from both the
                // chosen culture and every fallback culture.
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The paired Hide and Show texts let the bottom bar relabel one toggle button, and the
        /// Pause and Play texts below do the same for playback.
        /// </summary>
        public static string BottomBarButtonHideFoldersText {
            get {
                return ResourceManager.GetString("BottomBarButtonHideFoldersText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonHideText {
            get {
                return ResourceManager.GetString("BottomBarButtonHideText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonPauseText {
            get {
                return ResourceManager.GetString("BottomBarButtonPauseText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonPlayText {
            get {
                return ResourceManager.GetString("BottomBarButtonPlayText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonRotateText {
            get {
                return ResourceManager.GetString("BottomBarButtonRotateText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonShowText {
            get {
                return ResourceManager.GetString("BottomBarButtonShowText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three sort labels (date, name, type) are separate keys, so each can be translated
        /// and reworded independently.
        /// </summary>
        public static string BottomBarButtonSortByDateText {
            get {
                return ResourceManager.GetString("BottomBarButtonSortByDateText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonSortByNameText {
            get {
                return ResourceManager.GetString("BottomBarButtonSortByNameText", resourceCulture);
            }
        }
        
        public static string BottomBarButtonSortByTypeText {
            get {
                return ResourceManager.GetString("BottomBarButtonSortByTypeText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both "now" captions are read separately, so a caller can label displayed files and
        /// played files differently.
        /// </summary>
        public static string BottomBarNowDisplayedFileText {
            get {
                return ResourceManager.GetString("BottomBarNowDisplayedFileText", resourceCulture);
            }
        }
        
        public static string BottomBarNowPlayedFileText {
            get {
                return ResourceManager.GetString("BottomBarNowPlayedFileText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group and the Exit, Fix and License groups each supply a title, a message, or
        /// button captions for a single dialog, read one key at a time.
        /// </summary>
        public static string ConnectingZenvoviaMessageButtonCancelText {
            get {
                return ResourceManager.GetString("ConnectingZenvoviaMessageButtonCancelText", resourceCulture);
            }
        }
        
        public static string ConnectingZenvoviaMessageTitleText {
            get {
                return ResourceManager.GetString("ConnectingZenvoviaMessageTitleText", resourceCulture);
            }
        }
        
        public static string ConnectingZenvoviaMessageWaitToConnectionText {
            get {
                return ResourceManager.GetString("ConnectingZenvoviaMessageWaitToConnectionText", resourceCulture);
            }
        }
        
        public static string ExitMessageButtonNoText {
            get {
                return ResourceManager.GetString("ExitMessageButtonNoText", resourceCulture);
            }
        }
        
        public static string ExitMessageButtonYesText {
            get {
                return ResourceManager.GetString("ExitMessageButtonYesText", resourceCulture);
            }
        }
        
        public static string ExitMessageTitleText {
            get {
                return ResourceManager.GetString("ExitMessageTitleText", resourceCulture);
            }
        }
        
        public static string FixMessageButtonNoText {
            get {
                return ResourceManager.GetString("FixMessageButtonNoText", resourceCulture);
            }
        }
        
        public static string FixMessageButtonYesText {
            get {
                return ResourceManager.GetString("FixMessageButtonYesText", resourceCulture);
            }
        }
        
        public static string FixMessageMsgText {
            get {
                return ResourceManager.GetString("FixMessageMsgText", resourceCulture);
            }
        }
        
        public static string FixMessageTitleText {
            get {
                return ResourceManager.GetString("FixMessageTitleText", resourceCulture);
            }
        }
        
        public static string LicenseMessageButtonNoText {
            get {
                return ResourceManager.GetString("LicenseMessageButtonNoText", resourceCulture);
            }
        }
        
        public static string LicenseMessageButtonYesText {
            get {
                return ResourceManager.GetString("LicenseMessageButtonYesText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Status text for a connection list entry, read with the same Culture as every other
        /// string here.
        /// </summary>
        public static string ListwidiConnectionsConnectedStatus {
            get {
                return ResourceManager.GetString("ListwidiConnectionsConnectedStatus", resourceCulture);
            }
        }
        
        public static string ModalMessageOkText {
            get {
                return ResourceManager.GetString("ModalMessageOkText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Substitute text that a caller can show when MP3 metadata has no album name; the artist
        /// property below works the same way.
        /// </summary>
        public static string Mp3AlbumNameMissing {
            get {
                return ResourceManager.GetString("Mp3AlbumNameMissing", resourceCulture);
            }
        }
        
        public static string Mp3ArtistNameMissing {
            get {
                return ResourceManager.GetString("Mp3ArtistNameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text that a caller can show when a folder listing has no files.
        /// </summary>
        public static string NoFilesInFolder {
            get {
                return ResourceManager.GetString("NoFilesInFolder", resourceCulture);
            }
        }
        
        public static string NoSecondScreenMessageTitle {
            get {
                return ResourceManager.GetString("NoSecondScreenMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two distinct message keys exist for the no-second-screen case, split by operating system
        /// version; choosing between them is left to the caller.
        /// </summary>
        public static string NoSecondScreenWin7and8MessageText {
            get {
                return ResourceManager.GetString("NoSecondScreenWin7and8MessageText", resourceCulture);
            }
        }
        
        public static string NoSecondScreenWin81MessageText {
            get {
                return ResourceManager.GetString("NoSecondScreenWin81MessageText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The license title and message are separate keys, so a dialog reads both when it is
        /// built.
        /// </summary>
        public static string SignLicenseMsgText {
            get {
                return ResourceManager.GetString("SignLicenseMsgText", resourceCulture);
            }
        }
        
        public static string SignLicenseTitleText {
            get {
                return ResourceManager.GetString("SignLicenseTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three top bar titles cover files-only, folders-and-files, and sub-folder views, each
        /// fetched fresh from the resource manager on every read.
        /// </summary>
        public static string TopBarFilesTitleText {
            get {
                return ResourceManager.GetString("TopBarFilesTitleText", resourceCulture);
            }
        }
        
        public static string TopBarFoldersFilesTitleText {
            get {
                return ResourceManager.GetString("TopBarFoldersFilesTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the others, this value is not cached here, so a Culture change takes effect the
        /// next time the property is read.
        /// </summary>
        public static string TopBarSubFoldersTitleText {
            get {
                return ResourceManager.GetString("TopBarSubFoldersTitleText", resourceCulture);
            }
        }
    }
}
