using System;
using System.IO;

namespace Independentsoft.Office
{
    /// <summary>
    /// Represents a picture instance.
    /// </summary>
    public interface IPicture
    {
        /// <summary>
        /// Gets fileName.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets or sets binary data of picture.
        /// </summary>
        byte[] Buffer { get; set; }

        /// <summary>
        /// Gets a stream from actual picture object.
        /// </summary>
        /// <returns>Returns a stream from actual picture object.</returns>
        Stream GetStream();

        /// <summary>
        /// Saves document to the supplied file path.
        /// </summary>
        /// <param name="filePath">Full path of document file.</param>
        void Save(string filePath);

        /// <summary>
        /// Saves document to the supplied file path.
        /// </summary>
        /// <param name="filePath">Full path of document file.</param>
        /// <param name="overwrite">Determines whether the file should be overwritten or not if it is already exists.</param>
        void Save(string filePath, bool overwrite);

        /// <summary>
        /// Saves document to the supplied stream.
        /// </summary>
        /// <param name="stream">Stream.</param>
        void Save(Stream stream);
    }    
}
