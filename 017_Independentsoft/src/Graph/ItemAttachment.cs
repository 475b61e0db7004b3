using System;
using Independentsoft.Graph.Mails;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents item attachment.
/// </summary>
public class ItemAttachment : Attachment
{
	private string? source;

	/// <summary>
	/// Fills only the common attachment fields; the attached item itself is not read, so source
	/// stays null and a later ToCreateJson omits "item".
	/// </summary>
	internal ItemAttachment(JsonObject e)
	{
		Id = e.GetStringValue("id");
		ContentType = e.GetStringValue("contentType");
		IsInline = e.GetBooleanValue("isInline");
		LastModifiedTime = e.GetDateTimeValue("lastModifiedDateTime");
		Name = e.GetStringValue("name");
		Size = e.GetIntValue("size");
	}

	/// <summary>
	/// Creates an ItemAttachment instance.
	/// </summary>
	public ItemAttachment()
	{
	}

	/// <summary>
	/// Creates an ItemAttachment instance.
	/// </summary>
	/// <param name="message">The mail message.</param>
	public ItemAttachment(Message message)
	{
		if (message == null)
		{
			throw new ArgumentNullException(nameof(message));
		}

		Name = message.Subject;
		// The message is turned into JSON once, at construction; later changes to the message do
		// not reach this attachment.
		source = message.GetSource();
	}

	/// <summary>
	/// Creates an ItemAttachment instance.
	/// </summary>
	/// <param name="message">The mail message.</param>
	/// <param name="name">The attachment name.</param>
	public ItemAttachment(Message message, string name)
	{
		if (message == null)
		{
			throw new ArgumentNullException(nameof(message));
		}

		Name = name;
		source = message.GetSource();
	}

	/// <summary>
	/// Returns a string that represents JSON object for create operation.
	/// </summary>
	public override string ToCreateJson()
	{
		string json = "{";

		// The OData type marks the attachment as an item attachment so the service reads the
		// "item" property.
		json = json + Strings.AddODataType(Strings.MicrosoftGraphItemAttachmentType);

		if (Name != null)
		{
			json += Strings.AddStringProperty("name", Name);
		}

		if (source != null)
		{
			// source is inserted raw, without quoting, because it is already a JSON object. The
			// previous property already ends with a comma.
			json = json + "\"item\"" + ":" + source + "";
		}

		// Removes any trailing comma left by the property helpers before the object is closed.
		json = json.TrimEnd(',');
		json += "}";
		return json;
	}
}
