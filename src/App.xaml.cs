/*
 * Starts the application and provides shared UI helpers. OnStartup may switch the thread culture
 * from a command-line argument when a marker file exists. It then shows a splash screen, merges
 * the generic skin dictionary, runs the base startup, enforces a single instance through a named
 * mutex, and registers two font families as resources. Dispatcher exceptions are logged to trace
 * output instead of ending the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using Intel.Zenvovia.MediaShare.Client.Internal;
using Intel.Zenvovia.MediaShare.Client.Lang;


namespace Intel.Zenvovia.MediaShare.Client
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        private const string ApplicationIdentifier = "{25FEF632-5067-48E6-9B77-8E826B086F9E}";

        private const string DEFAULT_FONT = "Segoe UI";
        private const string SPECIAL_MODE_FILENAME = "Easter egg.txt";
        /// <summary>
        /// Two-letter prefixes matched against the start of the UI culture's IETF tag in
        /// CheckForRightToLeftUIUpdate.
        /// </summary>
        public static readonly List<string> RightToLeftLanguages = new List<string> {"he", "ar"};

        /// <summary>
        /// The calling thread owns the mutex when this process creates it, and the static field
        /// keeps it alive for the life of the process. A second process opens the existing mutex
        /// without owning it, which MultipleInstanceCheck detects.
        /// </summary>
        private static readonly Mutex SingleInstanceMutex = new Mutex(true, ApplicationIdentifier);
        private static bool IsSpecialModeOn = false;
        private static SplashScreen _splashScreen;

        static App()
        {
            // Runs once before the first App instance is created, so the dispatcher helper is set
            // up before any startup code.
            DispatcherHelper.Initialize();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // The culture must be changed before any localized resource is read, including the
            // font names read in SelectFontToLanguage.
            CheckSpecialMode();

            if (IsSpecialModeOn)
            {
                EmulateLocalization(e);
            }

            _splashScreen = new SplashScreen("Splash.png");
            _splashScreen.Show(false);

            var resourceDictionary = new ResourceDictionary()
            {
                Source = new Uri("/JalleVio;component/Skins/Generic.xaml", UriKind.RelativeOrAbsolute)
            };
            Current.Resources.MergedDictionaries.Add(resourceDictionary);

            // Raises the Startup event, so its handlers run before the single-instance check.
            base.OnStartup(e);
            MultipleInstanceCheck();
            LoadDisplayHelperLib();

            SelectFontToLanguage();
        }

        private static void CheckSpecialMode()
        {
            // A relative path, resolved against the process's current working directory.
            var fi = new FileInfo(SPECIAL_MODE_FILENAME);
            if (fi.Exists)
                IsSpecialModeOn = true;
        }

        private void EmulateLocalization(StartupEventArgs e)
        {
            // Only acts when exactly one argument is given; for example "ar-SA" sets both the
            // formatting and UI cultures to Arabic (Saudi Arabia).
            if (e.Args.Length == 1)
            {
                var lang = e.Args[0];

                if (!string.IsNullOrEmpty(lang))
                {
                    CultureInfo cc;
                    try
                    {
                        // Unknown names throw, so the catch shows a message and leaves the current
                        // culture unchanged.
                        cc = CultureInfo.GetCultureInfo(lang);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Unknow language, launching app in English...", "Localization Emulator");
                        return;
                    }
                    if (cc != null)
                    {
                        Thread.CurrentThread.CurrentCulture = cc;
                        Thread.CurrentThread.CurrentUICulture = cc;

                        MessageBox.Show("Emulating Localization, Language: " + cc.EnglishName, "Localization Emulator");
                    }
                }
            }
        }

        private void SelectFontToLanguage()
        {
            FontFamily fDefault = null;
            FontFamily fLight = null;

            try
            {
                fDefault = new FontFamily(MainResources.FontDefault);
                fLight = new FontFamily(MainResources.FontLight);
            }
            catch (Exception)
            {
                // Only fills in whichever family was not yet created: if the default family was
                // built and the light one threw, the default is kept.
                if (fDefault == null)
                {
                    fDefault = new FontFamily(DEFAULT_FONT);
                }
                if (fLight == null)
                {
                    fLight = new FontFamily("Segoe UI-Light");
                }

            }

            // Add throws on an existing key, so this must run only once per application.
            Resources.Add("FontFamilyNeoSansIntelLight", fLight);
            Resources.Add("FontFamilyNeoSansIntel", fDefault);
        }

        private void LoadDisplayHelperLib()
        {
            string loadError;
            // A load failure is only shown when a debugger is attached; otherwise startup
            // continues silently.
            if (!DisplayHelper.IsLoaded(out loadError) && Debugger.IsAttached)
            {
                MessageBox.Show(loadError, "App loading error");
            }
        }

        internal static void CloseSplashScreen()
        {
            if (_splashScreen == null)
                return;

            _splashScreen.Close(TimeSpan.FromMilliseconds(2000));
        }

        private static void MultipleInstanceCheck()
        {
            try
            {
                // Succeeds at once in the instance that owns the mutex; the zero timeout keeps a
                // second instance from blocking.
                if (SingleInstanceMutex.WaitOne(TimeSpan.Zero, true))
                {
                    return;
                }

                // Another instance is only reported when a same-named process has a main window.
                // The first such match shows the message and exits with code 1; otherwise startup
                // continues.
                var processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                foreach (var process in processes.Where(p => p.MainWindowHandle != IntPtr.Zero))
                {
                    MessageBox.Show(MainResources.AppIsAlreadyRunning, MainResources.ApplicationTitleText);
                    Current.Shutdown(1);
                    return;
                }
            }
            catch (SecurityException)
            {
            }
        }

        private void Application_OnStartup(object sender, StartupEventArgs e)
        {
            PlatformCheck();
        }

        private static void PlatformCheck()
        {
            // On an unsupported platform the message is shown and the application exits with code
            // 1.
            if (DependencyChecker.IsPlatformSupported)
                return;
            MessageBox.Show(MainResources.AppPlatformCheckIntelZenvoViaWidgetOnlySupports,
                MainResources.ApplicationTitleText);
            Current.Shutdown(1);
        }

        private void Application_OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running; the message and stack
            // trace go to trace listeners.
            e.Handled = true;
            if (e.Exception == null) { return; }
            var sb = new StringBuilder();
            sb.AppendFormat("Message {0}\n", e.Exception.Message);
            sb.AppendFormat("Stack Trace {0}\n", e.Exception.StackTrace);
            Trace.WriteLine(sb.ToString());
        }

        internal static void CheckForRightToLeftUIUpdate(FrameworkElement control)
        {
            var currentID = CultureInfo.CurrentUICulture.IetfLanguageTag;

            foreach (var lang in RightToLeftLanguages)
            {
                // Prefix match, so a tag such as "he-IL" switches the control to right-to-left;
                // the direction is never set back to left-to-right.
                if (currentID.StartsWith(lang))
                {
                    control.FlowDirection = FlowDirection.RightToLeft;
                    break;
                }
            }
        }
    }
}
