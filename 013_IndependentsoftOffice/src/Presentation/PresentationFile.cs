namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Holds the presentation that is currently being processed.
    /// </summary>
    internal class PresentationFile
    {
		internal Presentation presentation;

		private PresentationFile()
		{
		}

		/// <summary>
		/// Lazy single instance shared by the whole process. Creation has no lock, so two threads
		/// calling this at the same time may each create one.
		/// </summary>
		internal static PresentationFile Instance()
		{
			if (instance == null)
			{
				instance = new PresentationFile();
			}

			return instance;
		}

		private static PresentationFile instance = null;
	}
}
