namespace Independentsoft.Webdav.Exchange
{
	public partial class Mailbox
	{
		private string address;
		private Property calendar;
		private Property contacts;
		private Property deletedItems;
		private Property drafts;
		private Property inbox;
		private Property journal;
		private Property notes;
		private Property outbox;
		private Property sentItems;
		private Property tasks;
		private Property mailSubmission;
		private Property root;

		/// <summary>
		/// Chains to the parameterless constructor in another part of this partial class.
		/// </summary>
		public Mailbox(string address):this()
		{
			this.address = address;
		}

		/// <summary>
		/// The index order is fixed, from calendar at 0 to root at 11. Callers index this array by
		/// position.
		/// </summary>
		internal Property[] AllProperties
		{
			get
			{
				Property[] properties = new Property[12];

				properties[0] = calendar;
				properties[1] = contacts;
				properties[2] = deletedItems;
				properties[3] = drafts;
				properties[4] = inbox;
				properties[5] = journal;
				properties[6] = notes;
				properties[7] = outbox;
				properties[8] = sentItems;
				properties[9] = tasks;
				properties[10] = mailSubmission;
				properties[11] = root;
	
				return properties;
			}
		}


		public string Address
		{
			get{return address;}
			set{address = value;}
		}

		/// <summary>
		/// Each folder getter dereferences its Property, so it throws if that location was never
		/// filled.
		/// </summary>
		public string Calendar
		{
			get{return calendar.Value;}
		}

		public string Contacts
		{
			get{return contacts.Value;}
		}

		public string DeletedItems
		{
			get{return deletedItems.Value;}
		}

		public string Drafts
		{
			get{return drafts.Value;}
		}

		public string Inbox
		{
			get{return inbox.Value;}
		}

		public string Journal
		{
			get{return journal.Value;}
		}

		public string Notes
		{
			get{return notes.Value;}
		}

		public string Outbox
		{
			get{return outbox.Value;}
		}

		public string SentItems
		{
			get{return sentItems.Value;}
		}

		public string Tasks
		{
			get{return tasks.Value;}
		}

		public string MailSubmission
		{
			get{return mailSubmission.Value;}
		}

		public string Root
		{
			get{return root.Value;}
		}
	}
}
