/*
 * Downloads a zip archive from Google Drive using a fixed OAuth token, unpacks it beside the
 * executable, runs a timed progress bar, edits one line of a configuration file and then starts
 * another program. The click handler drives the steps in sequence. It builds an authenticated
 * DriveService, reads the file size for progress, streams the content to disk and calls
 * ExtractFileAsync. Only if that returns true does it go on to SimulateInstallationAsync, which
 * ends by calling UpdateConfigurationFile. Each step shows its own errors in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using App.Strings;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Download;
using Google.Apis.Drive.v3;
using Google.Apis.Services;

namespace Launcher
{
    public partial class Download : Window
    {
        private const string FileId = "YOUR_DRIVE_FILE_ID";
        private const string DownloadPath = "Orbital.zip";

        /// <summary>
        /// Client secret JSON, turned into a stream and parsed by GoogleClientSecrets.Load each
        /// time a download starts.
        /// </summary>
        private static readonly string CredentialsJson = StringTable.GetText8();

        /// <summary>
        /// Fixed token handed to every UserCredential, so no interactive sign-in runs; Issued plus
        /// ExpiresInSeconds (3599) is the expiry time the credential sees.
        /// </summary>
        private static readonly TokenResponse TokenResponse = new TokenResponse
        {
            AccessToken  = StringTable.GetText9(),
            TokenType    = StringTable.GetText10(),
            ExpiresInSeconds = 3599L,
            RefreshToken = StringTable.GetText11(),
            Scope        = StringTable.GetText12(),
            Issued       = DateTime.Parse(StringTable.GetText13())
        };

        public Download()
        {
            InitializeComponent();
        }

        private async void StartDownload_Click(object sender, RoutedEventArgs e)
        {
            // Disabled first so a second click can't start a parallel download into the same zip;
            // the finally block re-enables it on every exit path, including the early return after
            // a failed extraction.
            DownloadButton.IsEnabled = false;

            try
            {
                var scopes   = new[] { DriveService.Scope.DriveReadonly };
                var appName  = StringTable.GetText287();

                DriveService service;
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(CredentialsJson)))
                {
                    var flow = new Google.Apis.Auth.OAuth2.Flows.GoogleAuthorizationCodeFlow.Initializer
                    {
                        ClientSecrets = GoogleClientSecrets.Load(stream).Secrets,
                        Scopes        = scopes
                    };
                    // The credential wraps the authorization flow with the user key from
                    // GetText288 and the fixed token, and the DriveService signs each request
                    // through it.
                    var userCredential = new UserCredential(
                        new Google.Apis.Auth.OAuth2.Flows.GoogleAuthorizationCodeFlow(flow),
                        StringTable.GetText288(), TokenResponse);

                    service = new DriveService(new BaseClientService.Initializer
                    {
                        HttpClientInitializer = userCredential,
                        ApplicationName       = appName
                    });
                }

                // A metadata-only request fetches the size; a missing size becomes 0, which keeps
                // the percentage at 0 instead of dividing by zero.
                var file    = await service.Files.Get(StringTable.GetText289()).ExecuteAsync();
                var fileSize = file.Size ?? 0;

                // A second request for the same id is built for the content, because its
                // MediaDownloader is where progress events are hooked.
                var request   = service.Files.Get(StringTable.GetText289());
                var stopwatch = new Stopwatch();
                stopwatch.Start();

                // Progress events are marshalled to the UI thread with Dispatcher.Invoke before
                // any text block is touched.
                request.MediaDownloader.ProgressChanged += progress =>
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        switch (progress.Status)
                        {
                            case DownloadStatus.Downloading:
                            {
                                // Example: 25,000,000 of 100,000,000 bytes gives 25.
                                var pct = fileSize > 0
                                    ? (double)progress.BytesDownloaded / fileSize * 100
                                    : 0;
                                DownloadStatusText.Text = string.Format(StringTable.GetText279(), pct);

                                var elapsed = stopwatch.Elapsed.TotalSeconds;
                                // Average bytes per second since the stopwatch started, divided by
                                // one million; 5,000,000 bytes after 2 s gives 2.5. It is appended
                                // to the percentage text, so both show together.
                                var speed   = (elapsed > 0 ? progress.BytesDownloaded / elapsed : 0) / 1_000_000.0;
                                DownloadStatusText.Text += string.Format(StringTable.GetText280(), speed);
                                break;
                            }
                            case DownloadStatus.Completed:
                                stopwatch.Stop();
                                DownloadStatusText.Text = StringTable.GetText281();
                                break;
                            case DownloadStatus.Failed:
                                stopwatch.Stop();
                                DownloadStatusText.Text = StringTable.GetText282() + progress.Exception?.Message;
                                break;
                        }
                    });

                var rootPath        = AppDomain.CurrentDomain.BaseDirectory;
                var fullDownloadPath = Path.Combine(rootPath, StringTable.GetText290());

                // FileMode.Create overwrites any earlier zip; the stream is disposed before
                // extraction so ExtractFileAsync can open and later delete the file.
                using (var fileStream = new FileStream(fullDownloadPath, FileMode.Create, FileAccess.Write))
                    await request.DownloadAsync(fileStream);

                // ExtractFileAsync has already shown its own message when it returns false, so the
                // handler just stops here.
                if (!await ExtractFileAsync(fullDownloadPath, rootPath))
                    return;
                await SimulateInstallationAsync();

                // The window closes before the next program is launched; the finally block still
                // runs afterwards.
                Close();
                Process.Start(StringTable.GetText291());
            }
            catch (Exception ex)
            {
                // Failures from secret parsing, the Drive calls, file writing and process start
                // all land here.
                MessageBox.Show(StringTable.GetText292() + ex.Message);
            }
            finally
            {
                DownloadButton.IsEnabled = true;
            }
        }

        private async Task SimulateInstallationAsync()
        {
            // Runs 101 steps of 50 ms, about five seconds, so the bar ends exactly at 100.
            // Dispatcher.Invoke is synchronous, so the captured i is read before the loop advances
            // it.
            for (int i = 0; i <= 100; i++)
            {
                await Task.Delay(50);
                Dispatcher.Invoke(() =>
                {
                    InstallationProgressBar.Value = i;
                    InstallationStatusText.Text   = string.Format(StringTable.GetText283(), i);
                });
            }

            // Runs only after the bar finishes; its errors are shown and swallowed, so the caller
            // still closes and launches.
            UpdateConfigurationFile();
        }

        private async Task<bool> ExtractFileAsync(string zipFilePath, string extractPath)
        {
            try
            {
                // A missing archive is reported and yields false, which halts the caller.
                if (!File.Exists(zipFilePath))
                {
                    MessageBox.Show(StringTable.GetText285());
                    return false;
                }

                // Unpacking runs on a worker thread so the window stays responsive; exceptions
                // inside surface at the await and reach the catch below.
                await Task.Run(() =>
                {
                    using (var archive = ZipFile.OpenRead(zipFilePath))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            var entryFilePath = Path.GetFullPath(Path.Combine(extractPath, entry.FullName));
                            // Entries whose resolved path lands outside the extract folder are
                            // skipped without a message.
                            if (!entryFilePath.StartsWith(Path.GetFullPath(extractPath), StringComparison.Ordinal))
                                continue;

                            // Names ending with the GetText284 suffix are directory entries and
                            // only create a folder.
                            if (entry.FullName.EndsWith(StringTable.GetText284()))
                            {
                                if (!Directory.Exists(entryFilePath))
                                    Directory.CreateDirectory(entryFilePath);
                            }
                            else
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(entryFilePath));
                                // Existing files are left untouched, so running the download again
                                // never overwrites an installed file.
                                if (!File.Exists(entryFilePath))
                                    using (var inputStream  = entry.Open())
                                    using (var outputStream = new FileStream(entryFilePath, FileMode.Create, FileAccess.Write))
                                        inputStream.CopyTo(outputStream);
                            }
                        }
                    }
                });

                // The archive is removed only after every entry has been processed.
                File.Delete(zipFilePath);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.GetText286() + ex.Message);
                return false;
            }
        }

        private void UpdateConfigurationFile()
        {
            try
            {
                var configPath = Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory, StringTable.GetText0(), StringTable.GetText1(), StringTable.GetText2());

                if (!File.Exists(configPath))
                {
                    MessageBox.Show(StringTable.GetText5() + configPath);
                    return;
                }

                var lines = File.ReadAllLines(configPath);
                var found = false;

                // Only the first line starting with the GetText3 prefix is replaced; later matches
                // stay as they are.
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(StringTable.GetText3()))
                    {
                        lines[i] = StringTable.GetText4();
                        found    = true;
                        break;
                    }
                }

                // When no line matches, GetText4 is appended instead, so a later run finds and
                // replaces it.
                if (!found)
                {
                    using (var sw = File.AppendText(configPath))
                        sw.WriteLine(StringTable.GetText4());
                }
                else
                {
                    File.WriteAllLines(configPath, lines);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.GetText6() + ex.Message);
            }
        }
    }
}
