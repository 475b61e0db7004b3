/*
 * Holds the audio metadata of a drive item as a read-only snapshot. Each of its sixteen fields is
 * filled once from one key of a parsed JSON object and exposed through a getter with no setter.
 * DriveItem builds it only when its JSON carries an "audio" object.
 */
namespace Independentsoft.Graph.Files
{
	public class AudioProperties
	{
		private readonly string album;
		private readonly string albumArtist;
		private readonly string artist;
		private readonly int bitrate;
		private readonly string composers;
		private readonly string copyright;
		private readonly int disc;
		private readonly int discCount;
		/// <summary>
		/// Duration is the only 64-bit number here; it is read with GetLongValue, while every other
		/// number uses GetIntValue.
		/// </summary>
		private readonly long duration;
		private readonly string genre;
		private readonly bool hasDrm;
		private readonly bool isVariableBitrate;
		private readonly string title;
		private readonly int track;
		private readonly int trackCount;
		private readonly int year;

		public string Album
		{
			get { return album; }
		}

		public string AlbumArtist
		{
			get { return albumArtist; }
		}

		public string Artist
		{
			get { return artist; }
		}

		public int Bitrate
		{
			get { return bitrate; }
		}

		public string Composers
		{
			get { return composers; }
		}

		public string Copyright
		{
			get { return copyright; }
		}

		public int Disc
		{
			get { return disc; }
		}

		public int DiscCount
		{
			get { return discCount; }
		}

		public long Duration
		{
			get { return duration; }
		}

		public string Genre
		{
			get { return genre; }
		}

		public bool HasDrm
		{
			get { return hasDrm; }
		}

		public bool IsVariableBitrate
		{
			get { return isVariableBitrate; }
		}

		public string Title
		{
			get { return title; }
		}

		public int Track
		{
			get { return track; }
		}

		public int TrackCount
		{
			get { return trackCount; }
		}

		public int Year
		{
			get { return year; }
		}

		/// <summary>
		/// Every field is readonly and no property has a setter, so an instance made here keeps
		/// null strings, zero numbers and false flags for its whole life.
		/// </summary>
		public AudioProperties()
		{
		}

		/// <summary>
		/// Each JSON key is spelled exactly like its field, so "discCount" fills discCount. The
		/// getter chosen for each key (string, int, long or boolean) matches the field's type.
		/// </summary>
		internal AudioProperties(Independentsoft.Json.Parser.JsonObject json)
		{
			album = json.GetStringValue("album");
			albumArtist = json.GetStringValue("albumArtist");
			artist = json.GetStringValue("artist");
			bitrate = json.GetIntValue("bitrate");
			composers = json.GetStringValue("composers");
			copyright = json.GetStringValue("copyright");
			disc = json.GetIntValue("disc");
			discCount = json.GetIntValue("discCount");
			duration = json.GetLongValue("duration");
			genre = json.GetStringValue("genre");
			hasDrm = json.GetBooleanValue("hasDrm");
			isVariableBitrate = json.GetBooleanValue("isVariableBitrate");
			title = json.GetStringValue("title");
			track = json.GetIntValue("track");
			trackCount = json.GetIntValue("trackCount");
			year = json.GetIntValue("year");
		}
	}
}
