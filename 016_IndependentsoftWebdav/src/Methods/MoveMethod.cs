/*
 * Holds the source, destination and overwrite flag of a move request. Unlike the copy request, the
 * two-argument constructor sets overwrite to true; the parameterless one leaves both paths null
 * and overwrite false.
 */
namespace Independentsoft.Webdav.Methods
{
	public class MoveMethod : WebdavMethod
	{
		private string source;
		private string destination;		
		private bool overwrite;

		public MoveMethod()
		{

		}

		public MoveMethod(string source, string destination) : this(source, destination, true)
		{

		}

		public MoveMethod(string source, string destination, bool overwrite)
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
			get{return destination;}
			set{this.destination = value;}			
		}

		public bool Overwrite
		{
			get{return overwrite;}
			set{this.overwrite = value;}
		}

		public static readonly string MethodName = "MOVE";
	}
}
