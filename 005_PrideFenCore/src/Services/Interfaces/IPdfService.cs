/*
 * Declares two awaitable calls, each turning an EForm plus template and folder paths into a
 * Stream.
 */
using System.IO;
using System.Threading.Tasks;
using PrideFen.Core.Models.EForms;

namespace PrideFen.Core.Services.Interfaces
{
    public interface IPdfService
    {
        Task<Stream> CreatePdfFromEform(EForm form, string templatePath, string formFolderPath);

        Task<Stream> CreatePdfFromImages(EForm form, string templatePath, string formFolderPath);

    }
}
