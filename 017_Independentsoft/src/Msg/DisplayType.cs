using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A display type defines a detailed display type.
	/// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// None has no code of its own. It is returned only for values not listed below, because 0
        /// already means MailUser.
        /// </summary>
        None, 
        /// <summary>
        /// Specifies a mailbox for a user.
        /// </summary>
        MailUser, 
        /// <summary>
        /// Specifies a distribution list.
        /// </summary>
        DistributionList, 
        /// <summary>
        /// Specifies a forum.
        /// </summary>
        Forum, 
        /// <summary>
        /// Specifies a provider agent, such as the person at the help desk for a particular service.
        /// </summary>
        Agent,
        /// <summary>
        /// Specifies an organization.
        /// </summary>
        Organization, 
        /// <summary>
        /// Specifies a private, personal distribution list.
        /// </summary>
        PrivateDistributionList,
        /// <summary>
        /// Specifies a mail recipient that exists in a foreign mailbox. This is a custom recipient that does not map to a mailbox on this server.
        /// </summary>
        RemoteMailUser,
        /// <summary>
        /// Specifies a Folder object.
        /// </summary>
        Folder,
        /// <summary>
        /// Specifies a folder link.
        /// </summary>
        FolderLink,
        /// <summary>
        /// Specifies a special folder.
        /// </summary>
        FolderSpecial,
        /// <summary>
        /// Specifies a modifiable flag.
        /// </summary>
        Modifiable,
        /// <summary>
        /// Specifies a global address book.
        /// </summary>
        GlobalAddressBook,
        /// <summary>
        /// Specifies a local address book.
        /// </summary>
        LocalAddressBook,
        /// <summary>
        /// Specifies a wide area network address book.
        /// </summary>
        WideAreaNetworkAddressBook, 
        /// <summary>
        /// Specifies a not specific address book.
        /// </summary>
        NotSpecific
    }

    /// <summary>
    /// Maps display types to stored codes. The low values 0 to 6 are the basic recipient kinds. The
    /// larger values are single fixed codes, not flags to be combined.
    /// </summary>
    internal static class DisplayTypeHelper
    {
        /// <summary>
        /// The match is exact, so a value that mixes a high code with a low one, such as 16777216 +
        /// 1, is not recognised and reads as None.
        /// </summary>
        internal static DisplayType GetDisplayType(uint status)
        {
            switch (status)
            {
                case 0:
                    return DisplayType.MailUser;
                case 1:
                    return DisplayType.DistributionList;
                case 2:
                    return DisplayType.Forum;
                case 3:
                    return DisplayType.Agent;
                case 4:
                    return DisplayType.Organization;
                case 5:
                    return DisplayType.PrivateDistributionList;
                case 6:
                    return DisplayType.RemoteMailUser;
                case 16777216:
                    return DisplayType.Folder;
                case 33554432:
                    return DisplayType.FolderLink;
                case 67108864:
                    return DisplayType.FolderSpecial;
                case 65536:
                    return DisplayType.Modifiable;
                case 131072:
                    return DisplayType.GlobalAddressBook;
                case 196608:
                    return DisplayType.LocalAddressBook;
                case 262144:
                    return DisplayType.WideAreaNetworkAddressBook;
                case 327680:
                    return DisplayType.NotSpecific;
                default:
                    return DisplayType.None;
            }
        }

        /// <summary>
        /// None and unlisted values are written as 0, the MailUser code. A None that is written and
        /// read again comes back as MailUser.
        /// </summary>
        internal static uint Convert(DisplayType status)
        {
            switch (status)
            {
                case DisplayType.MailUser:
                    return 0;
                case DisplayType.DistributionList:
                    return 1;
                case DisplayType.Forum:
                    return 2;
                case DisplayType.Agent:
                    return 3;
                case DisplayType.Organization:
                    return 4;
                case DisplayType.PrivateDistributionList:
                    return 5;
                case DisplayType.RemoteMailUser:
                    return 6;
                case DisplayType.Folder:
                    return 16777216;
                case DisplayType.FolderLink:
                    return 33554432;
                case DisplayType.FolderSpecial:
                    return 67108864;
                case DisplayType.Modifiable:
                    return 65536;
                case DisplayType.GlobalAddressBook:
                    return 131072;
                case DisplayType.LocalAddressBook:
                    return 196608;
                case DisplayType.WideAreaNetworkAddressBook:
                    return 262144;
                case DisplayType.NotSpecific:
                    return 327680;
                default:
                    return 0;
            }
        }
    }
}
