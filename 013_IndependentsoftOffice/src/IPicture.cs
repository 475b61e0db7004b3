/*
 * Picture contract: a file name, a settable byte buffer, a stream and three Save overloads.
 */
using System;
using System.IO;

namespace Independentsoft.Office
{
    public interface IPicture
    {
        string FileName { get; }

        byte[] Buffer { get; set; }

        Stream GetStream();

        void Save(string filePath);

        void Save(string filePath, bool overwrite);

        void Save(Stream stream);
    }
}
