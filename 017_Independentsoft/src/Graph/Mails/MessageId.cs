/*
 * Identifies one message in the signed-in user's mailbox by building its relative request path
 * from the stored Id.
 */
namespace Independentsoft.Graph.Mails
{
    public class MessageId: OutlookResourceId
    {
        public MessageId(string id)
        {
            Id = id;
        }       

        public override string Path
        {
            get
            {         
                return "/me/messages/" + Id;               
            }
        }
    }
}
