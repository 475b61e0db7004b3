/*
 * Holds an SDP encryption key as a method and optional key text, parsed from and written back to
 * the k= form.
 */
using System;

namespace Independentsoft.Sip.Sdp
{
	public class EncryptionKey
	{
		private EncryptionMethod method;
		private string           key;
		
		
		public EncryptionKey()
		{
		}


        public EncryptionKey(EncryptionMethod method)
        {
			this.method = method;
		}


        public EncryptionKey(EncryptionMethod method, string key) : this(method)
        {
			this.key = key;
		}


        /// <summary>
        /// Splits at the first colon only: the text before it goes to SipEnumConverter as the
        /// method and everything after, colons included, becomes Key, so m:a:b gives Key a:b.
        /// Without a colon Key stays null. Any k= prefix is passed on as part of the method text.
        /// </summary>
        public static EncryptionKey Parse(string encryptionKey)
        {
			EncryptionKey key = new EncryptionKey();

			int index = encryptionKey.IndexOf(":");

			if(index > -1)
			{
				key.Method = SipEnumConverter.ParseEncryptionMethod(encryptionKey.Substring(0, index));

				key.Key = encryptionKey.Substring(index+1);
				
			}
			else
			{
				key.Method = SipEnumConverter.ParseEncryptionMethod(encryptionKey);
			}

			return key;
		}


        /// <summary>
        /// Prompt is written without a colon or key; every other method gets a colon even when Key
        /// is null, which then adds nothing after it.
        /// </summary>
        public override string ToString()
        {
			if(method == EncryptionMethod.Prompt)
			{
				return "k=" + SipEnumConverter.FormatEncryptionMethod(method);
			}
			else
			{
				return "k=" + SipEnumConverter.FormatEncryptionMethod(method) + ":" + key;
			}
		}


        public EncryptionMethod Method
        {
			get
			{
				return method;
			}
			set
			{
				method=value;
			}
		}
		

        public string Key
        {
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}
	}
}
