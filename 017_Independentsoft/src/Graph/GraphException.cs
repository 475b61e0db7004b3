using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents graph server error.
/// </summary>
public class GraphException : Exception
{
	private readonly string? code;
	private readonly string? message;
	private readonly string? requestId;
	private readonly DateTime date;
	private readonly IList<ErrorDetail> details = new List<ErrorDetail>();
	private readonly string? traceId;
	private readonly string? correlationId;
	private readonly string? errorUri;
	private readonly string? requestUri;
	private readonly string? requestBody;

	/// <summary>
	/// Gets code.
	/// </summary>
	public string? Code => code;

	/// <summary>
	/// Gets error message.
	/// </summary>
	public override string? Message => message;

	/// <summary>
	/// Gets request correlation ID.
	/// </summary>
	public string? RequestId => requestId;

	/// <summary>
	/// Gets date on the Microsoft Graph service.
	/// </summary>
	public DateTime Date => date;

	/// <summary>
	/// Gets a list of error detail.
	/// </summary>
	public IList<ErrorDetail> Details => details;

	/// <summary>
	/// Gets trace ID.
	/// </summary>
	public string? TraceId => traceId;

	/// <summary>
	/// Gets correlation ID.
	/// </summary>
	public string? CorrelationId => correlationId;

	/// <summary>
	/// Gets error Uri.
	/// </summary>
	public string? ErrorUri => errorUri;

	/// <summary>
	/// Gets request Uri.
	/// </summary>
	public string? RequestUri => requestUri;

	/// <summary>
	/// Gets request body.
	/// </summary>
	public string? RequestBody => requestBody;

	/// <summary>
	/// Creates a GraphException instance.
	/// </summary>
	public GraphException()
	{
	}

	/// <summary>
	/// Creates a GraphException instance.
	/// </summary>
	/// <param name="message">The Exception message.</param>
	public GraphException(string? message) : base(message)
	{
		this.message = message;
	}

	/// <summary>
	/// Creates a GraphException instance.
	/// </summary>
	/// <param name="message">The Exception message.</param>
	/// <param name="innerException">The inner exception.</param>
	public GraphException(string? message, Exception? innerException) : base(message, innerException)
	{
		this.message = message;
	}

	/// <summary>
	/// Reads the service's error reply. Two shapes are handled: one nests the details under an
	/// "error" object, the other keeps flat fields where "error" itself holds the code.
	/// </summary>
	internal GraphException(JsonObject e, string? requestUri, string? requestBody)
	{
		// Kept so callers can see which request failed, whatever shape the reply has.
		this.requestUri = requestUri;
		this.requestBody = requestBody;

		// Only the nested shape fills RequestId and Details; only the flat shape fills TraceId,
		// CorrelationId and ErrorUri.
		if (e.GetObjectValue("error") is JsonObject errorObj)
		{
			code = errorObj.GetStringValue("code");
			message = errorObj.GetStringValue("message");

			if (errorObj.GetObjectValue("innerError") is JsonObject innerErrorObj)
			{
				requestId = innerErrorObj.GetStringValue("request-id");
				// Date stays at DateTime's default when the reply carries no innerError object.
				date = innerErrorObj.GetDateTimeValue("date");
			}

			foreach (JsonValue item in errorObj.GetArrayValues("details"))
			{
				// Every entry of "details" is cast to JsonObject, so a non-object entry throws
				// InvalidCastException here.
				ErrorDetail errorDetail = new ErrorDetail((JsonObject)item);
				Details.Add(errorDetail);
			}
		}
		else
		{
			code = e.GetStringValue("error");
			message = e.GetStringValue("message");
			traceId = e.GetStringValue("trace-id");
			correlationId = e.GetStringValue("correlation-id");
			errorUri = e.GetStringValue("error-uri");
			date = e.GetDateTimeValue("date");
		}
	}

	internal static System.Threading.Tasks.Task CreateFromResponseAsync(System.Net.Http.HttpResponseMessage response, string? requestUri)
	{
		return GraphClient.ThrowResponseError(response, requestUri, null);
	}

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>A string that represents the current object.</returns>
	public override string? ToString()
	{
		// Message comes from the parsed reply, so the base text is used only when the reply gave
		// none.
		if (Message != null)
		{
			return Message;
		}
		else
		{
			return base.ToString();
		}
	}
}
