/*
 * Loads an image from a URL on a background task and delivers the decoded bitmap on the UI thread,
 * either into an ImageView or to a callback. Both public entry points pack their arguments into an
 * ImageDownloadInfo and hand it to DownloadImage. DownloadImage checks the shared cache service
 * first; otherwise it fetches over HTTP with the session token and stores a PNG copy with an
 * expiry. One static semaphore lets only one download run at a time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Java.Net;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;

namespace PrideFen.Droid
{
    public class ImageDownloader
    {
        private static ICacheService _cacheService;
        /// <summary>
        /// One day (days, hours, minutes, seconds = 1, 0, 0, 0), used as the cache lifetime when no
        /// session lifetime is available.
        /// </summary>
        private static TimeSpan DafaultTTL = new TimeSpan(1, 0, 0, 0);

        /// <summary>
        /// Initial and maximum count of 1, so it acts as a process-wide lock that serialises every
        /// cache lookup and download.
        /// </summary>
        private static Semaphore _semaphore = new Semaphore(1, 1);
        static ImageDownloader()
        {
            _cacheService = ServiceManager.CacheService;
        }

        public static void AssignImageAsync(ImageView image, string url, Activity context, bool useCache = true)
        {
            var info = new ImageDownloadInfo
            {
                ImageView = image,
                ImageUrl = url,
                Context = context,
                UseCache = useCache
            };
            // Fire-and-forget: the caller gets no task back and receives the result only through
            // the ImageView or the callback.
            Task.Run(() => DownloadImage(info));
        }

        public static void AssignImageAsync(string url, Activity context, Action<Android.Graphics.Bitmap> callback, bool useCache = true)
        {
            var info = new ImageDownloadInfo
            {
                Callback = callback,
                ImageUrl = url,
                Context = context,
                UseCache = useCache
            };
            Task.Run(() => DownloadImage(info));
        }

        private static async Task DownloadImage(ImageDownloadInfo info)
        {
            try
            {
                Bitmap bitmap = null;

                var fileKey = GetFileKeyName(info.ImageUrl);

                _semaphore.WaitOne();
                if (info.UseCache)
                {
                    var cachedImage = await _cacheService.Load<CachedImage>(fileKey);
                    // An entry whose TTL is at or before now is ignored, which forces a fresh
                    // download that then overwrites it.
                    if (cachedImage != null && cachedImage.TTL > DateTime.Now)
                    {
                        bitmap = BitmapFactory.DecodeByteArray(cachedImage.Image, 0, cachedImage.Image.Length);
                    }
                }

                if (bitmap == null)
                {
                    var connection = (HttpURLConnection)new URL(info.ImageUrl).OpenConnection();
                    connection.SetRequestProperty("Vellabex-SessionToken", SessionManager.Session.SessionToken);
                    connection.DoInput = true;
                    connection.Connect();
                    var stream = connection.InputStream;
                    // DecodeStream yields null when the response is not a decodable image; nothing
                    // is cached then and null is delivered.
                    bitmap = BitmapFactory.DecodeStream(stream);
                    connection.Disconnect();

                    if (bitmap != null)
                    {
                        var cache = new CachedImage
                        {
                            Image = bitmap.ToByteArray(Bitmap.CompressFormat.Png),
                            TTL = SessionManager.Session?.ApplicationTimeToLive ?? DateTime.Now.Add(DafaultTTL),
                        };

                        _cacheService.Save(fileKey, cache);
                    }
                }

                if (info.ImageView != null)
                {
                    // The bitmap may be null here, which clears the view.
                    info.Context.RunOnUiThread(() => { info.ImageView.SetImageBitmap(bitmap); });
                }

                if (info.Callback != null)
                {
                    // When both an ImageView and a callback are set, each of them receives the
                    // bitmap.
                    info.Context.RunOnUiThread(() => { info.Callback(bitmap); });
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even after a swallowed exception, so the next waiting download can proceed.
                _semaphore.Release();
            }
        }

        private static string GetFileKeyName(string url)
        {
            // The cache key is the decimal hash of the URL string, so identical URLs share one
            // cache entry.
            return url.GetHashCode().ToString();
        }

        public class CachedImage
        {
            public byte[] Image { get; set; }
            public DateTime TTL { get; set; }
        }

        private class ImageDownloadInfo
        {
            public Activity Context { get; set; }
            public string ImageUrl { get; set; }
            public bool UseCache { get; set; }
            public ImageView ImageView { get; set; }
            public Action<Bitmap> Callback { get; set; }
        }
    }
}
