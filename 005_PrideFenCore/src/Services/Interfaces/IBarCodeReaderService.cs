/*
 * Contract that reads a bar code and returns its text asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.Services.Interfaces
{
    public interface IBarCodeReaderService
    {
        Task<String> ReadBarCode();
    }
}
