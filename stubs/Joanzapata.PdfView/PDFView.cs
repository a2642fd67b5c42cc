// Stand-in for Joanzapata's AndroidPdfViewer 1.x binding (Com.Joanzapata.Pdfview, .Listener). It draws no page: Load()
// reads the document's page count with PdfPig (UglyToad.PdfPig) on a worker thread, then on the main looper calls
// the load listener's LoadComplete(pageCount) and shows the default page (the page listener gets
// OnPageChanged(page, pageCount), pages counted from 1), as the library does. JumpTo(page) is how a reader (the device
// or a test) turns pages. FromFile on a missing file throws Java.IO.FileNotFoundException, as the library does; a
// file that is not a readable PDF leaves the view empty and calls no listener.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.Joanzapata.Pdfview.Listener;

namespace Com.Joanzapata.Pdfview.Listener
{
    public interface IOnLoadCompleteListener : IJavaObject
    {
        void LoadComplete(int nbPages);
    }

    public interface IOnPageChangeListener : IJavaObject
    {
        void OnPageChanged(int page, int pageCount);
    }
}

namespace Com.Joanzapata.Pdfview
{
    public class PDFView : View
    {
        private IOnPageChangeListener onPageChangeListener;

        public PDFView(Context context, IAttributeSet set) : base(context, set)
        {
        }

        /// <summary>The file being shown (null before Load).</summary>
        public string FilePath { get; private set; }

        /// <summary>0 until a document has loaded.</summary>
        public int PageCount { get; private set; }

        /// <summary>Current page, counted from 0 as in the library (listeners get it counted from 1).</summary>
        public int CurrentPage { get; private set; }

        public bool IsSwipeVertical { get; private set; }

        public bool IsRecycled { get; private set; } = true;

        public Configurator FromFile(Java.IO.File file)
        {
            if (file == null || !file.Exists())
                throw new Java.IO.FileNotFoundException((file == null ? "null" : file.AbsolutePath) + "does not exist.");
            return new Configurator(this, file.AbsolutePath);
        }

        public Configurator FromUri(Android.Net.Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            return new Configurator(this, uri.Path);
        }

        /// <summary>Shows a page, counted from 1 (out-of-range pages are clamped).</summary>
        public void JumpTo(int page)
        {
            if (PageCount <= 0)
                return;
            page = Math.Max(1, Math.Min(PageCount, page));
            CurrentPage = page - 1;
            onPageChangeListener?.OnPageChanged(CurrentPage + 1, PageCount);
        }

        public void Recycle()
        {
            IsRecycled = true;
            PageCount = 0;
            CurrentPage = 0;
        }

        /// <summary>The number of pages of a PDF file, with PdfPig.</summary>
        public static int CountPages(string path)
        {
            using (var document = UglyToad.PdfPig.PdfDocument.Open(path))
                return document.NumberOfPages;
        }

        private void Load(string path, int defaultPage, IOnLoadCompleteListener onLoad, IOnPageChangeListener onPageChange)
        {
            Recycle();
            FilePath = path;
            onPageChangeListener = onPageChange;
            var main = Looper.MainLooper;
            var handler = main == null ? null : new Handler(main);
            Task.Run(() =>
            {
                int count;
                try
                {
                    count = CountPages(path);
                }
                catch (Exception e)
                {
                    Log.Error("PDFView", "load error: " + e.Message);
                    return;
                }
                void Show()
                {
                    if (FilePath != path)
                        return;
                    IsRecycled = false;
                    PageCount = count;
                    onLoad?.LoadComplete(count);
                    JumpTo(defaultPage + 1);
                }
                if (handler == null)
                    Show();
                else
                    handler.Post(Show);
            });
        }

        public class Configurator : Java.Lang.Object
        {
            private readonly PDFView view;
            private readonly string path;
            private IOnLoadCompleteListener onLoadCompleteListener;
            private IOnPageChangeListener onPageChangeListener;
            private int defaultPage;
            private bool swipeVertical;

            internal Configurator(PDFView view, string path)
            {
                this.view = view;
                this.path = path;
            }

            public Configurator OnLoad(IOnLoadCompleteListener onLoadCompleteListener)
            {
                this.onLoadCompleteListener = onLoadCompleteListener;
                return this;
            }

            public Configurator OnPageChange(IOnPageChangeListener onPageChangeListener)
            {
                this.onPageChangeListener = onPageChangeListener;
                return this;
            }

            public Configurator DefaultPage(int defaultPage)
            {
                this.defaultPage = defaultPage;
                return this;
            }

            public Configurator SwipeVertical(bool swipeVertical)
            {
                this.swipeVertical = swipeVertical;
                return this;
            }

            public void Load()
            {
                view.IsSwipeVertical = swipeVertical;
                view.Load(path, defaultPage, onLoadCompleteListener, onPageChangeListener);
            }
        }
    }
}
