/*
 * Sets up process-wide plumbing for the WPF application. The constructor hooks assembly resolution
 * so that referenced libraries can load from resources embedded in the executable. Startup then
 * routes exceptions from the UI thread, other threads and unobserved tasks to one error dialog.
 */
#pragma warning disable IDE1006 // Naming Styles

namespace PelteNia
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;

    public partial class App : System.Windows.Application
    {
        public App()
        {
            // Registered in the constructor so the handler is in place before the startup window
            // is created and any dependent library is first needed.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // The requested full name is cut to its simple name, so a request for
            // "Newtonsoft.Json, Version=..., Culture=neutral" looks for the resource
            // "Newtonsoft.Json.dll".
            string resourceName = new System.Reflection.AssemblyName(args.Name).Name + ".dll";
            Console.WriteLine(resourceName);
            using (System.IO.Stream file = thisExe.GetManifestResourceStream(resourceName))
            {
                if (file != null)
                {
                    byte[] buffer = new byte[file.Length];
                    file.Read(buffer, 0, buffer.Length);
                    return System.Reflection.Assembly.Load(buffer);
                }

                // Returning null tells the runtime that this handler cannot supply the assembly.
                return null;
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            base.OnStartup(e);
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            this.ShowError("UI Thread Exception", e.Exception);
            // Marking the exception handled keeps the application running after the dialog is
            // closed.
            e.Handled = true;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                this.ShowError("Non-UI Thread Fatal Exception", ex);
            }
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            this.ShowError("Unobserved Task Exception", e.Exception);
            e.SetObserved();
        }

        private void ShowError(string title, Exception ex)
        {
            // All three handlers end here, so every reported error shows its title, message and
            // stack trace in the same modal box.
            MessageBox.Show(
                $"{title}:\n{ex.Message}\n\n{ex.StackTrace}",
                "Application Error",
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
    }
}
