using System.Collections;
using Independentsoft.Webdav.Exchange.Properties;

namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>
    /// Added for the WebDAV client: a distribution list item. Contacts added by address are
    /// resolved into members when the list is saved.
    /// </summary>
    public class DistributionList : Item
    {
        internal ArrayList contactAddresses = new ArrayList();
        internal ArrayList oneOffContactAddresses = new ArrayList();
        internal Property membersProperty = new Property(DistributionListProperty.Members);
        internal Property oneOffMembersProperty = new Property(DistributionListProperty.OneOffMembers);
        private ArrayList members = new ArrayList();
        private ArrayList oneOffMembers = new ArrayList();

        public DistributionList()
        {
            MessageClass = "IPM.DistList";
        }

        public string[] Members
        {
            get { return (string[])members.ToArray(typeof(string)); }
        }

        public string[] OneOffMembers
        {
            get { return (string[])oneOffMembers.ToArray(typeof(string)); }
        }

        internal override void AddProperties(ArrayList properties)
        {
            base.AddProperties(properties);

            if (membersProperty.Value != null)
            {
                properties.Add(membersProperty);
            }

            if (oneOffMembersProperty.Value != null)
            {
                properties.Add(oneOffMembersProperty);
            }
        }
    }
}
