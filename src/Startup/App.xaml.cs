/*
 * Chooses the first window at startup from a config file. A files= line whose value is ok opens
 * MainWindow, and anything else opens the Download window. OnStartup runs the base handler first
 * and then CheckConfigurationAndLaunch, which ends by showing one of the two windows on every
 * path, including when reading fails.
 */
using System;
using System.IO;
using System.Windows;
using Launcher;

namespace Startup
{
    public partial class LauncherApp : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Verifica a configuração antes de iniciar
            CheckConfigurationAndLaunch();
        }

        private void CheckConfigurationAndLaunch()
        {
            try
            {
                // The path is relative, so it resolves against the process's current directory,
                // which need not be the executable's folder.
                if (File.Exists("Launcher/Config.ini"))
                {
                    var lines = File.ReadAllLines("Launcher/Config.ini");
                    foreach (var line in lines)
                    {
                        // Only the first line starting with files= decides, and the prefix match
                        // is case-sensitive. Just the text between the first and second = is used,
                        // trimmed and compared ignoring case, so "files= OK" opens MainWindow.
                        if (line.StartsWith("files="))
                        {
                            var value = line.Split('=')[1].Trim();

                            if (value.Equals("ok", StringComparison.OrdinalIgnoreCase))
                            {
                                // Proceed to MainWindow
                                OpenMainWindow();
                            }
                            else
                            {
                                // Proceed to Download
                                OpenDownloadWindow();
                            }

                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Por Favor, Crie o arquivo 'Launcher/Config.ini' Na Raíz Do Seu Mu Online, Ele Deverá Conter: files=ok");
                }

                // Default to Download if config is not found
                OpenDownloadWindow();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro Ao Ler Config.ini: " + ex.Message);
                OpenDownloadWindow();
            }
        }

        private void OpenMainWindow()
        {
            var mainWindow = new MainWindow();
            // Only this path assigns Current.MainWindow; OpenDownloadWindow shows its window
            // without setting it.
            Current.MainWindow = mainWindow;
            mainWindow.Show();
        }

        private void OpenDownloadWindow()
        {
            var downloadWindow = new Download();
            downloadWindow.Show();
        }
    }
}
