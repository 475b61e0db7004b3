using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A note color defines the specific Note object's background color with which it was created.
	/// </summary>
    public enum NoteColor
    {
        /// <summary>
        /// Not set.
        /// </summary>
        None,
        /// <summary>
        /// Blue color.
        /// </summary>
        Blue,
        /// <summary>
        /// Green color.
        /// </summary>
        Green,
        /// <summary>
        /// Pink color.
        /// </summary>
        Pink,
        /// <summary>
        /// Yellow color.
        /// </summary>
        Yellow,
        /// <summary>
        /// White color.
        /// </summary>
        White
    }

    /// <summary>
    /// Maps the note background colour to stored codes 0 to 4.
    /// </summary>
    internal static class NoteColorHelper
    {
        /// <summary>
        /// 0 is Blue, not None. Only codes above 4 read as None.
        /// </summary>
        internal static NoteColor GetNoteColor(uint status)
        {
            switch (status)
            {
                case 0:
                    return NoteColor.Blue;
                case 1:
                    return NoteColor.Green;
                case 2:
                    return NoteColor.Pink;
                case 3:
                    return NoteColor.Yellow;
                case 4:
                    return NoteColor.White;
                default:
                    return NoteColor.None;
            }
        }

        /// <summary>
        /// None falls back to 0, so a None colour is saved as Blue and reads back as Blue.
        /// </summary>
        internal static uint Convert(NoteColor status)
        {
            switch (status)
            {
                case NoteColor.Blue:
                    return 0;
                case NoteColor.Green:
                    return 1;
                case NoteColor.Pink:
                    return 2;
                case NoteColor.Yellow:
                    return 3;
                case NoteColor.White:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
