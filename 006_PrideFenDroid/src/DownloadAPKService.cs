/*
 * Handles an APK update request on the IntentService worker thread, either handing the URL to a
 * browser or downloading the package itself. The direct path derives a file name and queues the
 * file with the system DownloadManager into the public Downloads folder. It also registers a
 * VersionUpdateReceiver that launches the installer when the download completes. It then polls the
 * download every half second, showing progress in a locked dialog from SimpleIoc, until the
 * download ends or the user cancels from the paused state.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Widget;
using GalaSoft.MvvmLight.Ioc;
using Java.IO;
using Java.Net;
using PrideFen.Core;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Droid
{
    [Service]
    public class DownloadAPKService : IntentService
    {
        protected override void OnHandleIntent(Intent downloadAPKIntent)
        {
            var url = downloadAPKIntent.GetStringExtra("url");
            var directDownload = downloadAPKIntent.GetBooleanExtra("directDownload", false);

            // open apk download url in browser
            if (!directDownload)
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse(url);

                Intent openUrlIntent = new Intent(Intent.ActionView, uri);
                App.CurrentActivity.StartActivity(openUrlIntent);
            }
            else
            {
                string filename = "com.pridefen.mobilecapture.apk";
                try
                {
                    // A HEAD request reads the Location header. When the server answers with a
                    // redirect, the last path segment of the redirect target becomes the file
                    // name, and any network or parsing failure falls back to the default name.
                    HttpURLConnection conn = (HttpURLConnection)new URL(url).OpenConnection();
                    conn.RequestMethod = "HEAD";
                    conn.Connect();
                    conn.InstanceFollowRedirects = false;
                    var redirectedUrl = conn.GetHeaderField("Location");
                    if (!string.IsNullOrWhiteSpace(redirectedUrl))
                    {
                        filename = GetDownloadFileName(redirectedUrl, filename);
                    }
                }
                catch (Exception)
                {
                    filename = "com.pridefen.mobilecapture.apk";
                }


                string sPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads) + "/";
                sPath += filename;

                File file = new File(sPath);

                //Android N specific
                Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

                // An older file with the same name is removed before the download writes there.
                if (file.Exists())
                {
                    file.Delete();
                }
                file.SetReadable(true, false);

                var apkUri = uri;

                // From API 24 the installer is given a content URI under the FileProvider
                // authority, because file URIs cannot be shared with other apps there. The
                // download itself still targets the file URI.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    apkUri = FileProvider.GetUriForFile(this, "com.pridefen.mobilecapture.fileprovider", file);
                }

                try
                {
                    var request = new DownloadManager.Request(Android.Net.Uri.Parse(url));
                    request.SetDescription("Pridefen Mobile Capture Application");
                    request.SetTitle(filename);
                    request.SetDestinationUri(uri);

                    var manager = (DownloadManager)Android.App.Application.Context.GetSystemService(Context.DownloadService);
                    var downloadId = manager.Enqueue(request);

                    // The receiver holds the installer URI, the download id and the manager. It is
                    // registered on the application context and unregisters itself once it fires.
                    BroadcastReceiver onComplete = new VersionUpdateReceiver(apkUri, downloadId, manager);

                    Android.App.Application.Context.RegisterReceiver(onComplete, new IntentFilter(DownloadManager.ActionDownloadComplete));


                    IXDialogService dialogService = SimpleIoc.Default.GetInstance<IXDialogService>();
                    var localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();


                    DownloadManager.Query q = new DownloadManager.Query();
                    q.SetFilterById(new long[] { downloadId });
                    bool checkDownloadStatus = true;
                    int downloadProgress = 0;
                    var cancelText = localizationService.GetTextFor("message_cancel_apk_download_dialog");
                    var waitText = localizationService.GetTextFor("message_wait_for_apk_download_dialog");

                    // Each pass queries the row for this download, then sleeps 500 ms before
                    // reading it. Failed, Successful, an unknown status or a missing row end the
                    // loop, while Pending keeps waiting without updating the dialog.
                    while (checkDownloadStatus)
                    {
                        var c = manager.InvokeQuery(q);
                        System.Threading.Thread.Sleep(500);

                        if (c.MoveToFirst())
                        {
                            var status = (DownloadStatus)c.GetInt(c.GetColumnIndex(DownloadManager.ColumnStatus));
                            switch (status)
                            {
                                case DownloadStatus.Failed:
                                    checkDownloadStatus = false;
                                    break;
                                case DownloadStatus.Paused:
                                    // Paused shows the cancel text with a cancel action. Its
                                    // callback unregisters the receiver, calls Remove for this id
                                    // for as long as it reports one row removed, and clears the
                                    // loop flag, which the loop sees on its next check.
                                    dialogService.ChangeLockedDialogText(cancelText, true, downloadProgress + "%", () =>
                                    {
                                        Android.App.Application.Context.UnregisterReceiver(onComplete);
                                        while (manager.Remove(downloadId) == 1)
                                        {
                                        }

                                        request.Dispose();
                                        checkDownloadStatus = false;
                                    });
                                    break;
                                case DownloadStatus.Running:
                                    // bytesdownload holds the total size and totalbytes holds the
                                    // bytes so far, so their ratio is the progress: 2,500,000 of
                                    // 10,000,000 bytes gives 25%. A total of -1 means the size is
                                    // unknown, and the last percentage is kept.
                                    double bytesdownload = c.GetInt(c.GetColumnIndex(DownloadManager.ColumnTotalSizeBytes));
                                    double totalbytes = c.GetInt(c.GetColumnIndex(DownloadManager.ColumnBytesDownloadedSoFar));
                                    if (bytesdownload != -1)
                                    {
                                        downloadProgress = (int)(totalbytes / bytesdownload * 100);
                                    }
                                    dialogService.ChangeLockedDialogText(waitText, false, downloadProgress + "%");
                                    break;
                                case DownloadStatus.Pending:
                                    break;
                                case DownloadStatus.Successful:
                                    checkDownloadStatus = false;
                                    break;
                                default:
                                    checkDownloadStatus = false;
                                    break;
                            }
                        }
                        else
                        {
                            checkDownloadStatus = false;
                        }
                        c.Close();
                    }
                }
                catch (Exception x)
                {
                    var message = x.Message;
                }
            }
        }

        /// <summary>
        /// Takes the last path segment of the Location URI and keeps only what follows its last
        /// '/'. Empty names, '.', '..' and names containing '\' fall back to defaultName, so the
        /// result stays a single name appended to the Downloads path. For example, a Location
        /// ending in '/builds/app.apk' gives 'app.apk'.
        /// </summary>
        private static string GetDownloadFileName(string location, string defaultName)
        {
            var segment = Android.Net.Uri.Parse(location).LastPathSegment;
            if (string.IsNullOrWhiteSpace(segment))
                return defaultName;
            var name = segment.Substring(segment.LastIndexOf('/') + 1);
            if (string.IsNullOrWhiteSpace(name) || name == "." || name == ".." || name.IndexOf('\\') >= 0)
                return defaultName;
            return name;
        }
    }
}
