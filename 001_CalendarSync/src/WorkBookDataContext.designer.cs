using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace CalendarSync
{
	public class WorkBookDataContext : DataClassesDataContext
	{
        public WorkBookDataContext(string connectionstring)
        {
            this.Connection.ConnectionString = connectionstring;
            this.CommandTimeout = 300;
        }
    }
}
