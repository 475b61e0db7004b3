using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents a http header.
/// </summary>
public class HttpHeader
{
	/// <summary>
	/// Gets or sets header name.
	/// </summary>
	public string? Name = null;

	/// <summary>
	/// Gets or sets header value.
	/// </summary>
	public string? Value = null;

	/// <summary>
	/// Creates a HttpHeader instance.
	/// </summary>
	public HttpHeader()
	{
	}

	/// <summary>
	/// Creates a HttpHeader instance.
	/// </summary>
	/// <param name="name">Header name.</param>
	/// <param name="value">Header value.</param>
	public HttpHeader(string? name, string? value)
	{
		// Either part may be null; ToString then prints an empty name or value around ": ".
		Name = name;
		Value = value;
	}

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>A string that represents the current object.</returns>
	public override string ToString()
	{
		return Name + ": " + Value;
	}
}
