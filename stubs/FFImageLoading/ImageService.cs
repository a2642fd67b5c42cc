// Stand-in for FFImageLoading on Android (FFImageLoading, FFImageLoading.Work, FFImageLoading.Views,
// FFImageLoading.Transformations; packages Xamarin.FFImageLoading and Xamarin.FFImageLoading.Transformations).
// ImageService.Instance.LoadUrl/LoadFile/LoadStream/LoadCompiledResource(...) gives a TaskParameter; Into(view) shows
// the loading placeholder, then on a worker thread reads the bytes (HTTP GET for a URL, the file, the stream the app's
// function gives, or the drawable file of a compiled resource under ActivityThread.ResourceDir), decodes them with
// BitmapFactory (SkiaSharp), applies the transformations (CircleTransformation crops to a centred circle with SkiaSharp)
// and sets the bitmap on the view on the main looper. When the image can't be had, the error placeholder is shown if
// it can be loaded, else the view is left as it was. No memory or disk cache.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using FFImageLoading.Work;

namespace FFImageLoading.Work
{
    public enum ImageSource
    {
        Filepath,
        Url,
        ApplicationBundle,
        CompiledResource,
        Stream,
        EmbeddedResource,
    }

    public interface ITransformation
    {
        string Key { get; }

        Bitmap Transform(Bitmap sourceBitmap, string path, ImageSource source, bool isPlaceholder, string key);
    }

    public interface IScheduledWork
    {
        void Cancel();

        bool IsCancelled { get; }

        bool IsCompleted { get; }

        /// <summary>Completes when the image (or the error placeholder) is on the view, or the work gave up.</summary>
        Task Completion { get; }
    }

    public class TaskParameter
    {
        private readonly List<ITransformation> transformations = new List<ITransformation>();
        private Action success;
        private Action<Exception> error;
        private Action<IScheduledWork> finish;

        internal TaskParameter(ImageSource source, string path, Func<CancellationToken, Task<Stream>> stream)
        {
            Source = source;
            Path = path;
            Stream = stream;
        }

        public ImageSource Source { get; }

        public string Path { get; }

        public Func<CancellationToken, Task<Stream>> Stream { get; }

        public string LoadingPlaceholderPath { get; private set; }

        public ImageSource LoadingPlaceholderSource { get; private set; }

        public string ErrorPlaceholderPath { get; private set; }

        public ImageSource ErrorPlaceholderSource { get; private set; }

        public IReadOnlyList<ITransformation> Transformations => transformations;

        public int DownSampleWidth { get; private set; }

        public int DownSampleHeight { get; private set; }

        public TaskParameter LoadingPlaceholder(string path, ImageSource source = ImageSource.Filepath)
        {
            LoadingPlaceholderPath = path;
            LoadingPlaceholderSource = source;
            return this;
        }

        public TaskParameter ErrorPlaceholder(string path, ImageSource source = ImageSource.Filepath)
        {
            ErrorPlaceholderPath = path;
            ErrorPlaceholderSource = source;
            return this;
        }

        public TaskParameter Transform(ITransformation transformation)
        {
            if (transformation != null)
                transformations.Add(transformation);
            return this;
        }

        public TaskParameter Transform(IEnumerable<ITransformation> items)
        {
            foreach (var t in items ?? Enumerable.Empty<ITransformation>())
                Transform(t);
            return this;
        }

        public TaskParameter DownSample(int width = 0, int height = 0)
        {
            DownSampleWidth = width;
            DownSampleHeight = height;
            return this;
        }

        public TaskParameter Success(Action action)
        {
            success = action;
            return this;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            error = action;
            return this;
        }

        public TaskParameter Finish(Action<IScheduledWork> action)
        {
            finish = action;
            return this;
        }

        public IScheduledWork Into(ImageView imageView)
        {
            if (imageView == null)
                throw new ArgumentNullException(nameof(imageView));
            var work = new ScheduledWork();
            var main = Looper.MainLooper;
            var handler = main == null ? null : new Handler(main);
            void OnMain(Action a)
            {
                if (handler == null || main.IsCurrentThread)
                    a();
                else
                    handler.Post(a);
            }
            work.Run(async token =>
            {
                if (LoadingPlaceholderPath != null)
                {
                    var placeholder = await TryLoad(LoadingPlaceholderSource, LoadingPlaceholderPath, null, true, token);
                    if (placeholder != null)
                        OnMain(() => { if (!work.IsCancelled) imageView.SetImageBitmap(placeholder); });
                }
                Bitmap bitmap = null;
                Exception failure = null;
                try
                {
                    bitmap = await Load(Source, Path, Stream, false, token);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                if (work.IsCancelled)
                    return;
                if (bitmap != null)
                {
                    OnMain(() =>
                    {
                        if (work.IsCancelled)
                            return;
                        imageView.SetImageBitmap(bitmap);
                        success?.Invoke();
                        finish?.Invoke(work);
                    });
                    return;
                }
                Bitmap errorImage = ErrorPlaceholderPath == null ? null : await TryLoad(ErrorPlaceholderSource, ErrorPlaceholderPath, null, true, token);
                OnMain(() =>
                {
                    if (work.IsCancelled)
                        return;
                    if (errorImage != null)
                        imageView.SetImageBitmap(errorImage);
                    error?.Invoke(failure ?? new InvalidDataException("The image could not be loaded: " + (Path ?? "stream")));
                    finish?.Invoke(work);
                });
            });
            return work;
        }

        /// <summary>
        /// The task this returns never faults in this stub, because ScheduledWork catches every
        /// exception and load failures only reach the Error callback; FFImageLoading's IntoAsync
        /// instead throws the load error to the awaiting caller.
        /// </summary>
        public Task IntoAsync(ImageView imageView) => Into(imageView).Completion;

        private async Task<Bitmap> TryLoad(ImageSource source, string path, Func<CancellationToken, Task<Stream>> stream, bool isPlaceholder, CancellationToken token)
        {
            try
            {
                return await Load(source, path, stream, isPlaceholder, token);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private async Task<Bitmap> Load(ImageSource source, string path, Func<CancellationToken, Task<Stream>> stream, bool isPlaceholder, CancellationToken token)
        {
            var bytes = await ImageService.ReadBytes(source, path, stream, token);
            if (bytes == null || bytes.Length == 0)
                return null;
            var options = new BitmapFactory.Options { InMutable = true };
            if (DownSampleWidth > 0 || DownSampleHeight > 0)
            {
                var bounds = new BitmapFactory.Options { InJustDecodeBounds = true };
                BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, bounds);
                var sample = 1;
                while ((DownSampleWidth > 0 && bounds.OutWidth / (sample * 2) >= DownSampleWidth) ||
                       (DownSampleHeight > 0 && bounds.OutHeight / (sample * 2) >= DownSampleHeight))
                    sample *= 2;
                options.InSampleSize = sample;
            }
            var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);
            if (bitmap == null)
                throw new InvalidDataException("Not an image: " + (path ?? "stream"));
            foreach (var t in transformations)
            {
                token.ThrowIfCancellationRequested();
                bitmap = t.Transform(bitmap, path, source, isPlaceholder, t.Key) ?? bitmap;
            }
            return bitmap;
        }
    }

    internal sealed class ScheduledWork : IScheduledWork
    {
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private Task completion = Task.CompletedTask;

        public bool IsCancelled => cancel.IsCancellationRequested;

        public bool IsCompleted => completion.IsCompleted;

        public Task Completion => completion;

        public void Cancel() => cancel.Cancel();

        public void Run(Func<CancellationToken, Task> body)
        {
            completion = Task.Run(async () =>
            {
                try
                {
                    await body(cancel.Token);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception e)
                {
                    Android.Util.Log.Error("FFImageLoading", e.ToString());
                }
            });
        }
    }
}

namespace FFImageLoading
{
    public interface IImageService
    {
        TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null);

        TaskParameter LoadFile(string filepath);

        TaskParameter LoadFileFromApplicationBundle(string filepath);

        TaskParameter LoadCompiledResource(string resourceName);

        TaskParameter LoadStream(Func<CancellationToken, Task<Stream>> stream);
    }

    public class ImageService : IImageService
    {
        private static readonly Lazy<ImageService> instance = new Lazy<ImageService>(() => new ImageService());
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public static IImageService Instance => instance.Value;

        /// <summary>
        /// The cacheDuration argument is ignored in this stub, and nothing is cached;
        /// FFImageLoading uses it as the time a downloaded image stays in its disk cache.
        /// </summary>
        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(ImageSource.Url, url, null);

        public TaskParameter LoadFile(string filepath) => new TaskParameter(ImageSource.Filepath, filepath, null);

        public TaskParameter LoadFileFromApplicationBundle(string filepath) => new TaskParameter(ImageSource.ApplicationBundle, filepath, null);

        public TaskParameter LoadCompiledResource(string resourceName) => new TaskParameter(ImageSource.CompiledResource, resourceName, null);

        public TaskParameter LoadStream(Func<CancellationToken, Task<Stream>> stream) =>
            new TaskParameter(ImageSource.Stream, null, stream ?? throw new ArgumentNullException(nameof(stream)));

        internal static async Task<byte[]> ReadBytes(ImageSource source, string path, Func<CancellationToken, Task<Stream>> stream, CancellationToken token)
        {
            switch (source)
            {
                case ImageSource.Stream:
                    if (stream == null)
                        return null;
                    using (var s = await stream(token))
                    {
                        if (s == null)
                            return null;
                        using (var ms = new MemoryStream())
                        {
                            await s.CopyToAsync(ms, token);
                            return ms.ToArray();
                        }
                    }
                case ImageSource.Url:
                    if (string.IsNullOrWhiteSpace(path))
                        return null;
                    if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                        return File.ReadAllBytes(new Uri(path).LocalPath);
                    return await http.GetByteArrayAsync(path, token);
                case ImageSource.CompiledResource:
                case ImageSource.ApplicationBundle:
                    var file = FindResourceFile(path);
                    return file == null ? null : File.ReadAllBytes(file);
                default:
                    if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                        return null;
                    return File.ReadAllBytes(path);
            }
        }

        /// <summary>The picture file of a drawable named NAME (or NAME.ext) under ActivityThread.ResourceDir/drawable*.</summary>
        internal static string FindResourceFile(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            if (File.Exists(name))
                return name;
            var dir = ActivityThread.ResourceDir;
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return null;
            var bare = System.IO.Path.GetFileNameWithoutExtension(name);
            var extensions = new[] { ".png", ".jpg", ".jpeg", ".webp", ".bmp", ".gif" };
            foreach (var folder in Directory.GetDirectories(dir, "drawable*").OrderBy(d => d.Length))
            {
                foreach (var ext in extensions)
                {
                    var candidate = System.IO.Path.Combine(folder, bare + ext);
                    if (File.Exists(candidate))
                        return candidate;
                }
            }
            return null;
        }
    }
}
