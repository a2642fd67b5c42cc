/*
 * Starts and stops the app's Android background work and hands APK downloads to a separate
 * service. Start logs the pending-sync count in a detached task, then starts BackgroundService.
 * BackgroundService's OnStartCommand resolves the registered IBackgroundService and runs its Job
 * delegate on a new thread. Job must therefore be set on the registered instance before the
 * service starts. DownloadNewApk passes its arguments as intent extras that DownloadAPKService
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core;
using PrideFen.Core.Managers;
using PrideFen.Core.Services.Interfaces;
using Xamarin;

namespace PrideFen.Droid
{
    public class BackgroundSynchronizationService : IBackgroundService
    {
        public void Start()
        {
            // The task is not awaited, so counting and tracking run alongside the service start,
            // and any failure in them is dropped without stopping the start.
            Task.Factory.StartNew(async () =>
             {
                 try
                 {
                     int pending = await SubmissionManager.FilesToSyncCount();
                     Insights.Track("BackgroundSycn Started", new Dictionary<string, string> { { "Pending EForms", pending.ToString() } });
                 }
                 catch (Exception)
                 {
                    
                 }
             });

            Intent intent = new Intent(Application.Context, typeof(BackgroundService));
            Application.Context.StartService(intent);
        }

        public void Stop()
        {
            Intent intent = new Intent(Application.Context, typeof(BackgroundService));
            Application.Context.StopService(intent);
        }

        public Func<Task> Job
        {
            get;
            set;
        }

        public void DownloadNewApk(string url, bool directDownload)
        {
            Intent intent = new Intent(Application.Context, typeof(DownloadAPKService));
            intent.PutExtra("url", url);
            intent.PutExtra("directDownload", directDownload);
            Application.Context.StartService(intent);
        }
    }

    //Background service
    [Service]
    public class BackgroundService : Service
    {
        [Obsolete("deprecated")]
        public override void OnStart(Intent intent, int startId)
        {
            base.OnStart(intent, startId);
        }

        [Obsolete("deprecated")]
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A plain thread lets Job be waited on synchronously outside the service callback. An
            // unset Job, or any exception Job throws, is caught and reported as a warning.
            var t = new System.Threading.Thread(() =>
            {
                var backgroundService = SimpleIoc.Default.GetInstance<IBackgroundService>();
                try
                {
                    if (backgroundService != null)
                        backgroundService.Job().GetAwaiter().GetResult();
                }
                catch (Exception x)
                {
                    Insights.Report(x, "BackgroundSycn", "Exception", Insights.Severity.Warning);
                }
            });
            t.Start();
            // Sticky asks Android to recreate the service if it is killed.
            return StartCommandResult.Sticky;
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            // Returning null makes this a start-only service that cannot be bound.
            return null;
        }
    }
}
