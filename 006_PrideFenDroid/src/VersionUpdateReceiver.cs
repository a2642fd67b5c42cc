/*
 * Launches the package installer for a downloaded APK when the download-complete broadcast
 * arrives, then unregisters itself and finishes the current activity. It gets the URI, download id
 * and manager from DownloadAPKService.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;

namespace PrideFen.Droid
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class VersionUpdateReceiver : BroadcastReceiver
    {
        private Android.Net.Uri uri;
        private long downloadId;
        private DownloadManager manager;

        /// <summary>
        /// Android creates receivers through a parameterless constructor, and an instance built
        /// this way has a null uri.
        /// </summary>
        public VersionUpdateReceiver()
		{

        }

        public VersionUpdateReceiver(Android.Net.Uri uri, long downloadId, DownloadManager manager)
        {
            this.uri = uri;
            this.downloadId = downloadId;
            this.manager = manager;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // API 24 and later use ACTION_INSTALL_PACKAGE with the content URI and a read grant.
            // Older versions view the file with the APK MIME type.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
            {
                Intent intent2 = new Intent(Intent.ActionInstallPackage);
                intent2.SetData(uri);
                intent2.SetFlags(ActivityFlags.GrantReadUriPermission);

                App.CurrentActivity.StartActivity(intent2);
            }
            else
            {
                Intent intent2 = new Intent(Intent.ActionView);
                intent2.SetDataAndType(uri, "application/vnd.android.package-archive");
                intent2.SetFlags(ActivityFlags.ClearTop);
                intent2.SetFlags(ActivityFlags.GrantReadUriPermission);
                App.CurrentActivity.StartActivity(intent2);
            }
            Android.App.Application.Context.UnregisterReceiver(this);
            App.CurrentActivity.Finish();
        }
    }
}
