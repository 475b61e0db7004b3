/*
 * Holds a read-only snapshot of an asynchronous job's progress. The internal constructor fills all
 * four fields from a JSON object, and the public constructor leaves them at their defaults.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class AsyncJobStatus
	{
		public double PercentageComplete
		{
			get
			{
				return percentageComplete;
			}

		}
		private readonly double percentageComplete;

		public JobStatus Status
		{
			get
			{
				return status;
			}

		}
		private readonly JobStatus status;

		public string Operation
		{
			get
			{
				return operation;
			}
		}
		private readonly string operation;

		public string ResourceId
		{
			get
			{
				return resourceId;
			}
		}
		private readonly string resourceId;

		public AsyncJobStatus()
		{

		}

		internal AsyncJobStatus(JsonObject jsonValue)
		{
			percentageComplete = jsonValue.GetDoubleValue("percentageComplete");
			string jobStatus = jsonValue.GetStringValue("status");

			// A missing status key leaves status at default(JobStatus), and ToString then returns
			// that value.
			if (jobStatus != null)
			{
				status = Conversion.StringToJobStatus(jobStatus);
			}

			operation = jsonValue.GetStringValue("operation");
			resourceId = jsonValue.GetStringValue("resourceId");
		}

		public override string ToString()
		{
			return Status.ToString();
		}
	}
}
