/*
 * Platform file access by file name: check that a file exists, write and read text, and delete.
 */
using System.Collections.Generic;


namespace MobileFrontend.Module.Interface
{
    public interface IFileHelper
    {
        bool Exists(string filename);
        void WriteText(string filename, string text);
        string ReadText(string filename);
        void Delete(string filename);
        /// <summary>
        /// Returns the non-generic IEnumerable, so callers must cast each item they read.
        /// </summary>
        System.Collections.IEnumerable GetFiles();
    }
}
