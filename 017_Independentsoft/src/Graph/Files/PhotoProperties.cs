using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Represents metadata for image files.
    /// </summary>
    public class PhotoProperties
    {
        private readonly string cameraMake;
        private readonly string cameraModel;
        private readonly double exposureDenominator;
        private readonly double exposureNumerator;
        private readonly double fNumber;
        private readonly double focalLength;
        private readonly int iso;

        /// <summary>
        /// Gets the orientation value from the photo.
        /// </summary>
        public int Orientation;

        private readonly DateTime takenTime;

        /// <summary>
        /// Gets the camera make.
        /// </summary>
        public string CameraMake
        {
            get { return cameraMake; }
        }

        /// <summary>
        /// Gets the camera model.
        /// </summary>
        public string CameraModel
        {
            get { return cameraModel; }
        }

        /// <summary>
        /// Gets the denominator for the exposure time fraction from the photo.
        /// </summary>
        public double ExposureDenominator
        {
            get { return exposureDenominator; }
        }

        /// <summary>
        /// Gets the numerator for the exposure time fraction from the photo.
        /// </summary>
        public double ExposureNumerator
        {
            get { return exposureNumerator; }
        }

        /// <summary>
        /// Gets the F-stop value from the photo.
        /// </summary>
        public double FNumber
        {
            get { return fNumber; }
        }

        /// <summary>
        /// Gets the focal length from the photo.
        /// </summary>
        public double FocalLength
        {
            get { return focalLength; }
        }

        /// <summary>
        /// Gets the ISO value from the photo.
        /// </summary>
        public int Iso
        {
            get { return iso; }
        }

        /// <summary>
        /// Gets the date and time the photo was taken (metadata stored in the photo).
        /// </summary>
        public DateTime TakenTime
        {
            get { return takenTime; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoProperties" /> class.
        /// </summary>
        public PhotoProperties()
        {
        }

        /// <summary>
        /// All numeric values are read as returned by the service; a missing key yields the getter
        /// default rather than an error. Exposure time is ExposureNumerator / ExposureDenominator,
        /// for example 1 / 250 = 0.004 seconds; a zero denominator gives infinity or NaN in double
        /// arithmetic.
        /// </summary>
        internal PhotoProperties(Json.Parser.JsonObject e)
        {
            cameraMake = e.GetStringValue("cameraMake");
            cameraModel = e.GetStringValue("cameraModel");
            exposureDenominator = e.GetDoubleValue("exposureDenominator");
            exposureNumerator = e.GetDoubleValue("exposureNumerator");
            fNumber = e.GetDoubleValue("fNumber");
            focalLength = e.GetDoubleValue("focalLength");
            iso = e.GetIntValue("iso");
            // Orientation is a public field, unlike the other members, which are read-only.
            Orientation = e.GetIntValue("orientation");
            takenTime = e.GetDateTimeValue("takenDateTime");
        }
    }
}
