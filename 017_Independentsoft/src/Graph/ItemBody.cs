using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents an item body, typically a message or event.
/// </summary>
public class ItemBody : ICreatable, IUpdatable
{
	/// <summary>
	/// Gets or sets item body content.
	/// </summary>
	public string? Content = null;

	/// <summary>
	/// Gets or sets the type of the content. Item body content type. The possible values are Text or Html. By default Text.
	/// </summary>
	public ContentType ContentType = ContentType.Text;

	/// <summary>
	/// Creates an ItemBody instance.
	/// </summary>
	public ItemBody()
	{
	}

	/// <summary>
	/// Creates an ItemBody instance.
	/// </summary>
	/// <param name="content">Item body content.</param>
	public ItemBody(string content)
	{
		Content = content;
	}

	/// <summary>
	/// Creates an ItemBody instance.
	/// </summary>
	/// <param name="content">Item body content.</param>
	/// <param name="contentType">The type of the content.</param>
	public ItemBody(string content, ContentType contentType)
	{
		Content = content;
		ContentType = contentType;
	}

	/// <summary>
	/// ContentType keeps its Text default when the reply has no contentType string.
	/// </summary>
	internal ItemBody(JsonObject e)
	{
		Content = e.GetStringValue("content");

		if (e.GetStringValue("contentType") is string contentTypeString)
		{
			ContentType = contentTypeString.ToContentType();
		}
	}

	/// <summary>
	/// Returns a string that represents JSON object for create operation.
	/// </summary>
	public string ToCreateJson()
	{
		string json = "{";

		// Content and contentType are written together or not at all, so an empty body gives "{}".
		if (Content != null)
		{
			json += Strings.AddStringProperty("content", Content);

			json = json + Strings.AddStringProperty("contentType", ContentType.ToStringValue());
		}

		json = json.TrimEnd(',');
		json += "}";
		return json;
	}

	/// <summary>
	/// Returns a string that represents JSON object for update operation.
	/// </summary>
	public string ToUpdateJson()
	{
		return ToUpdateJson(null);
	}

	/// <summary>
	/// Returns a string that represents JSON object for update operation.
	/// </summary>
	/// <param name="propertyNames">A list of property names to update. Only the specified property names will be updated. Any other property changes on the ItemBody object will not be updated on the server. If null or empty list then all properties will be updated.</param>
	public string ToUpdateJson(IList<string>? propertyNames)
	{
		// Null is treated the same as an empty list, meaning all properties.
		if (propertyNames == null)
		{
			propertyNames = new List<string>();
		}

		string json = "{";

		// An empty list means "all properties", but content is then sent only when it is set.
		// Named explicitly, it is sent even when null, which clears it on the server.
		if (propertyNames.Contains("content") || (propertyNames.Count == 0 && Content != null))
		{
			json += Strings.AddStringUpdateProperty("content", Content);
		}

		// contentType always has a value, so it is sent whenever all properties are updated.
		if (propertyNames.Contains("contentType") || propertyNames.Count == 0)
		{
			json = json + Strings.AddStringUpdateProperty("contentType", ContentType.ToStringValue());
		}

		json = json.TrimEnd(',');
		json += "}";
		return json;
	}
}
