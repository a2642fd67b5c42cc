/*
 * Background service contract offering start and stop, an assignable async Job delegate, and an
 * APK download from a URL, direct or not.
 */
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.Services.Interfaces
{
    public interface IBackgroundService
	{
        void Start();
        void Stop();
        Func<Task> Job { get; set; }
        void DownloadNewApk(String url, Boolean directDownload);
    }
}
