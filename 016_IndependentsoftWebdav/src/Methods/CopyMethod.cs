/*
 * Holds the source, destination and overwrite flag of a copy request. The two-argument constructor
 * sets overwrite to false, and the parameterless one leaves both paths null and overwrite false.
 */
namespace Independentsoft.Webdav.Methods
{
	public class CopyMethod : WebdavMethod
	{
		private string source;
		private string destination;		
		private bool overwrite;

		public CopyMethod()
		{

		}

		public CopyMethod(string source, string destination) : this(source, destination, false)
		{

		}


		public CopyMethod(string source, string destination, bool overwrite)
		{
			this.source = source;
			this.destination = destination;
			this.overwrite = overwrite;
		}

		public string Source
		{
			get{return this.source;}
			set{this.source = value;}
		}

		public string Destination
		{
			get{return this.destination;}
			set{this.destination = value;}			
		}

		public bool Overwrite
		{
			get{return this.overwrite;}
			set{this.overwrite = value;}
		}

		public static readonly string MethodName = "COPY";
	}
}
