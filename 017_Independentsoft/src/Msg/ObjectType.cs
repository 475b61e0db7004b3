/*
 * Converts between the numeric object type codes 1 to 12 and the ObjectType enum, in both
 * directions. The enum's ordinals equal those codes, with None at 0, so Convert returns the same
 * number a plain cast would give. The explicit switches keep the mapping fixed even if members are
 * reordered.
 */
using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// An object type that describes details of (consists of) a message store object.
	/// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// None is ordinal 0, so an ObjectType field that was never assigned holds None, which
        /// matches what code 0 reads as.
        /// </summary>
        None, 
        MessageStore,
        AddressBook,
        Folder,
        AddressBookContainer,
        Message,
        MailUser,
        Attachment,
        DistributionList,
        ProfileSelection,
        Status,
        Session,
        Form
    }

    internal static class ObjectTypeHelper
    {
        /// <summary>
        /// Zero and any code above 12 return None; for example, 5 gives Message and 13 gives None.
        /// </summary>
        internal static ObjectType GetObjectType(uint status)
        {
            switch (status)
            {
                case 1:
                    return ObjectType.MessageStore;
                case 2:
                    return ObjectType.AddressBook;
                case 3:
                    return ObjectType.Folder;
                case 4:
                    return ObjectType.AddressBookContainer;
                case 5:
                    return ObjectType.Message;
                case 6:
                    return ObjectType.MailUser;
                case 7:
                    return ObjectType.Attachment;
                case 8:
                    return ObjectType.DistributionList;
                case 9:
                    return ObjectType.ProfileSelection;
                case 10:
                    return ObjectType.Status;                
                case 11:
                    return ObjectType.Session;                
                case 12:
                    return ObjectType.Form;                
                default:
                    return ObjectType.None;
            }
        }

        /// <summary>
        /// None, and any undefined enum value, writes 0, which GetObjectType reads back as None, so
        /// every member, None included, round-trips.
        /// </summary>
        internal static uint Convert(ObjectType status)
        {
            switch (status)
            {
                case ObjectType.MessageStore:
                    return 1;
                case ObjectType.AddressBook:
                    return 2;
                case ObjectType.Folder:
                    return 3;
                case ObjectType.AddressBookContainer:
                    return 4;
                case ObjectType.Message:
                    return 5;
                case ObjectType.MailUser:
                    return 6;
                case ObjectType.Attachment:
                    return 7;
                case ObjectType.DistributionList:
                    return 8;
                case ObjectType.ProfileSelection:
                    return 9;
                case ObjectType.Status:
                    return 10;                
                case ObjectType.Session:
                    return 11;                
                case ObjectType.Form:
                    return 12;
                default:
                    return 0;                
            }
        }
    }
}
