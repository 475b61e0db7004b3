/*
 * Unpacks a 32-bit store support bit field into a list of StoreSupportMask values, and packs such
 * a list back into a number. Every mask except EntryIdUnique is tied to one distinct power of two.
 * A status made only of those bits, and a list without repeats, therefore round-trip. Reading and
 * writing spell out the same table of values twice, so a change to one bit must be made in both
 * methods.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Msg
{
    /// <summary>
    /// The ordinals of this enum are not the stored bits; only StoreSupportMaskHelper produces the
    /// numeric form.
    /// </summary>
    public enum StoreSupportMask
    {
        Ansi,
        Attachments,
        Categorize,
        Create,
        EntryIdUnique,
        Html,
        ItemProc,
        LocalStore,
        Modify,
        MultiValueProperties,
        Notify,
        Ole,
        PublicFolders,
        Pusher,
        ReadOnly,
        Restrictions,
        Rtf,
        Search,
        Sort,
        Submit,
        UncompressedRtf,
        Unicode
    }

    internal static class StoreSupportMaskHelper
    {
        /// <summary>
        /// Tests each known bit on its own, so the list follows the order of the checks below
        /// rather than bit order. Bits that have no check, such as 1, are dropped silently. For
        /// example, 34 (32 + 2) yields [Attachments, ReadOnly], and 0 yields an empty list.
        /// </summary>
        internal static IList<StoreSupportMask> GetStoreSupportMasks(uint status)
        {
            // A new list is built on every call, so a caller can change it without affecting any
            // other result.
            IList<StoreSupportMask> masks = new List<StoreSupportMask>();

            // Ansi is tested first even though its bit, 131072, is one of the higher ones, because
            // the checks follow the enum's alphabetical order.
            if ((status & 131072) == 131072)
            {
                masks.Add(StoreSupportMask.Ansi);
            }

            if ((status & 32) == 32)
            {
                masks.Add(StoreSupportMask.Attachments);
            }

            if ((status & 1024) == 1024)
            {
                masks.Add(StoreSupportMask.Categorize);
            }

            if ((status & 16) == 16)
            {
                masks.Add(StoreSupportMask.Create);
            }

            if ((status & 65536) == 65536)
            {
                masks.Add(StoreSupportMask.Html);
            }

            if ((status & 2097152) == 2097152)
            {
                masks.Add(StoreSupportMask.ItemProc);
            }

            if ((status & 524288) == 524288)
            {
                masks.Add(StoreSupportMask.LocalStore);
            }

            if ((status & 8) == 8)
            {
                masks.Add(StoreSupportMask.Modify);
            }

            if ((status & 512) == 512)
            {
                masks.Add(StoreSupportMask.MultiValueProperties);
            }

            if ((status & 256) == 256)
            {
                masks.Add(StoreSupportMask.Notify);
            }

            if ((status & 64) == 64)
            {
                masks.Add(StoreSupportMask.Ole);
            }

            if ((status & 16384) == 16384)
            {
                masks.Add(StoreSupportMask.PublicFolders);
            }

            // 8388608 is the largest value checked; bits above it are ignored when reading.
            if ((status & 8388608) == 8388608)
            {
                masks.Add(StoreSupportMask.Pusher);
            }

            if ((status & 2) == 2)
            {
                masks.Add(StoreSupportMask.ReadOnly);
            }

            if ((status & 4096) == 4096)
            {
                masks.Add(StoreSupportMask.Restrictions);
            }

            if ((status & 2048) == 2048)
            {
                masks.Add(StoreSupportMask.Rtf);
            }

            if ((status & 4) == 4)
            {
                masks.Add(StoreSupportMask.Search);
            }

            if ((status & 8192) == 8192)
            {
                masks.Add(StoreSupportMask.Sort);
            }

            if ((status & 128) == 128)
            {
                masks.Add(StoreSupportMask.Submit);
            }

            if ((status & 32768) == 32768)
            {
                masks.Add(StoreSupportMask.UncompressedRtf);
            }

            if ((status & 262144) == 262144)
            {
                masks.Add(StoreSupportMask.Unicode);
            }
            
            return masks;
        }

        /// <summary>
        /// Sums the bit for each entry; an empty list gives 0, and a null list throws when Count is
        /// read. Values are added rather than OR-ed, so a repeated entry counts twice: [Modify,
        /// Modify] gives 16, which GetStoreSupportMasks reads back as Create.
        /// </summary>
        internal static uint Convert(IList<StoreSupportMask> masks)
        {
            uint status = 0;

            // Walks the list by index using only IList's Count and indexer, and the order of
            // entries does not change the sum.
            for (int i = 0; i < masks.Count; i++)
            {
                switch (masks[i])
                {
                    case StoreSupportMask.Ansi:
                        status = status + 131072;
                        break;
                    case StoreSupportMask.Attachments:
                        status = status + 32;
                        break;
                    case StoreSupportMask.Categorize:
                        status = status + 1024;
                        break;
                    case StoreSupportMask.Create:
                        status = status + 16;
                        break;
                    case StoreSupportMask.Html:
                        status = status + 65536;
                        break;
                    case StoreSupportMask.ItemProc:
                        status = status + 2097152;
                        break;
                    case StoreSupportMask.LocalStore:
                        status = status + 524288;
                        break;
                    case StoreSupportMask.Modify:
                        status = status + 8;
                        break;
                    case StoreSupportMask.MultiValueProperties:
                        status = status + 512;
                        break;
                    case StoreSupportMask.Notify:
                        status = status + 256;
                        break;
                    case StoreSupportMask.Ole:
                        status = status + 64;
                        break;
                    case StoreSupportMask.PublicFolders:
                        status = status + 16384;
                        break;
                    case StoreSupportMask.Pusher:
                        status = status + 8388608;
                        break;
                    case StoreSupportMask.ReadOnly:
                        status = status + 2;
                        break;
                    case StoreSupportMask.Restrictions:
                        status = status + 4096;
                        break;
                    case StoreSupportMask.Rtf:
                        status = status + 2048;
                        break;
                    case StoreSupportMask.Search:
                        status = status + 4;
                        break;
                    case StoreSupportMask.Sort:
                        status = status + 8192;
                        break;
                    case StoreSupportMask.Submit:
                        status = status + 128;
                        break;
                    case StoreSupportMask.UncompressedRtf:
                        status = status + 32768;
                        break;
                    case StoreSupportMask.Unicode:
                        status = status + 262144;
                        break;
                    // EntryIdUnique has no case and lands here, so it adds nothing and is lost on
                    // the way to the number.
                    default:
                        break;
                }
            }

            return status;
        }
    }
}
