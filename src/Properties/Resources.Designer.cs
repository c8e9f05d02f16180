namespace ZennoTro.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZennoTro.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App.
        /// </summary>
        internal static string App {
            get {
                return ResourceManager.GetString("App", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZennoTro {0}.
        /// </summary>
        internal static string ApplicationVersion {
            get {
                return ResourceManager.GetString("ApplicationVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for updates.
        /// </summary>
        internal static string CheckForUpdates {
            get {
                return ResourceManager.GetString("CheckForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure.
        /// </summary>
        internal static string Configure {
            get {
                return ResourceManager.GetString("Configure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are currently running the latest version of ZennoTro.
        /// </summary>
        internal static string CurrentlyRunningLatestVersion {
            get {
                return ResourceManager.GetString("CurrentlyRunningLatestVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debug.
        /// </summary>
        internal static string Debug {
            get {
                return ResourceManager.GetString("Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to determine if a new version is available.
        /// </summary>
        internal static string ErrorWhileCheckingForUpdates {
            get {
                return ResourceManager.GetString("ErrorWhileCheckingForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forget.
        /// </summary>
        internal static string Forget {
            get {
                return ResourceManager.GetString("Forget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID.
        /// </summary>
        internal static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;ID&gt;.
        /// </summary>
        internal static string LT_ID_GT {
            get {
                return ResourceManager.GetString("LT_ID_GT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All mixer interfaces offline.
        /// </summary>
        internal static string MixerInterfaceConnectionStatus {
            get {
                return ResourceManager.GetString("MixerInterfaceConnectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string NameLabel {
            get {
                return ResourceManager.GetString("NameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New version available, click to download.
        /// </summary>
        internal static string NewVersionAvailableClickToDownload {
            get {
                return ResourceManager.GetString("NewVersionAvailableClickToDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ring/Sleeve.
        /// </summary>
        internal static string RingSleeve {
            get {
                return ResourceManager.GetString("RingSleeve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HIGH.
        /// </summary>
        internal static string RingSleeveHigh {
            get {
                return ResourceManager.GetString("RingSleeveHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOW.
        /// </summary>
        internal static string RingSleeveLow {
            get {
                return ResourceManager.GetString("RingSleeveLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip/Ring.
        /// </summary>
        internal static string TipRing {
            get {
                return ResourceManager.GetString("TipRing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HIGH.
        /// </summary>
        internal static string TipRingHigh {
            get {
                return ResourceManager.GetString("TipRingHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOW.
        /// </summary>
        internal static string TipRingLow {
            get {
                return ResourceManager.GetString("TipRingLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip/Sleeve.
        /// </summary>
        internal static string TipSleeve {
            get {
                return ResourceManager.GetString("TipSleeve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HIGH.
        /// </summary>
        internal static string TipSleeveHigh {
            get {
                return ResourceManager.GetString("TipSleeveHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOW.
        /// </summary>
        internal static string TipSleeveLow {
            get {
                return ResourceManager.GetString("TipSleeveLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run on startup.
        /// </summary>
        internal static string TrayStartup {
            get {
                return ResourceManager.GetString("TrayStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        internal static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updates Status.
        /// </summary>
        internal static string UpdateStatus {
            get {
                return ResourceManager.GetString("UpdateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        internal static string Window {
            get {
                return ResourceManager.GetString("Window", resourceCulture);
            }
        }
    }
}
