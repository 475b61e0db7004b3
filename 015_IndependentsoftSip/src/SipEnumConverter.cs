/// <summary>
/// Converts SIP, SDP and presence enumeration values to and from text, with every text taken from
/// StringTable.nm by a fixed number. Each Format method maps an enum member to one table string and
/// returns a fallback string for any member it does not list. Each Parse method tests its input
/// against table strings one at a time with a case-insensitive string.Compare, returns the member
/// for the first match, and returns a fixed default member when nothing matches. No state is kept,
/// so the methods can be called in any order. Parse does not report unknown text; it returns the
/// default member instead.
/// </summary>
internal class SipEnumConverter {
	/// <summary>
	/// The class only holds static methods, and the private constructor stops code outside it from
	/// creating an instance.
	/// </summary>
	private SipEnumConverter() {}
	/// <summary>
	/// Open and Closed each get their own table string; any other value leaves the switch without
	/// returning and takes the string after it.
	/// </summary>
	internal static string FormatBasicStatus(Independentsoft.Sip.Presence.BasicStatus value) {
		switch (value) {
			case Independentsoft.Sip.Presence.BasicStatus.Open:
				return StringTable.nm(29023);
			case Independentsoft.Sip.Presence.BasicStatus.Closed:
				return StringTable.nm(28996);
		}
		// Values that reach this line include None and any integer cast to BasicStatus that is not
		// Open or Closed.
		return StringTable.nm(29003);
	}

	internal static Independentsoft.Sip.Presence.BasicStatus ParseBasicStatus(string value) {
		// string.Compare with true ignores letter case under the current culture's rules, so input
		// that differs from the key only in case still matches. A null input compares as less than
		// any non-null string, so it matches no non-null key and ends at the fallback.
		if (string.Compare(value, StringTable.nm(29023), true) == 0) {
			return Independentsoft.Sip.Presence.BasicStatus.Open;
		} else if ((string.Compare(value, StringTable.nm(28996), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.Presence.BasicStatus.Closed;
		}
		// Text that matches neither key ends here. FormatBasicStatus(None) gives
		// StringTable.nm(29003), which is not a key tested above, so as long as it differs from
		// both keys it parses back to None only by reaching this line.
		return Independentsoft.Sip.Presence.BasicStatus.None;
	}

	/// <summary>
	/// Clear, Base64 and Uri map to their own strings; Prompt and any unlisted value share the
	/// fallback string StringTable.nm(29025).
	/// </summary>
	internal static string FormatEncryptionMethod(Independentsoft.Sip.Sdp.EncryptionMethod value) {
		switch (value) {
			case Independentsoft.Sip.Sdp.EncryptionMethod.Clear:
				return StringTable.nm(29040);
			case Independentsoft.Sip.Sdp.EncryptionMethod.Base64:
				return StringTable.nm(29046);
			case Independentsoft.Sip.Sdp.EncryptionMethod.Uri:
				return StringTable.nm(29053);
		}
		return StringTable.nm(29025);
	}

	/// <summary>
	/// The three keys tested are the same table entries FormatEncryptionMethod writes, so Clear,
	/// Base64 and Uri round-trip through a direct match.
	/// </summary>
	internal static Independentsoft.Sip.Sdp.EncryptionMethod ParseEncryptionMethod(string value) {
		if (string.Compare(value, StringTable.nm(29040), true) == 0) {
			return Independentsoft.Sip.Sdp.EncryptionMethod.Clear;
		} else if ((string.Compare(value, StringTable.nm(29046), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.Sdp.EncryptionMethod.Base64;
		} else if (string.Compare(value, StringTable.nm(29053), true) == 0) {
			return Independentsoft.Sip.Sdp.EncryptionMethod.Uri;
		}
		// Prompt has no key of its own, so unmatched text, empty text and null all give Prompt.
		// For example, FormatEncryptionMethod(Prompt) writes StringTable.nm(29025); parsing that
		// string fails all three tests, provided it differs from them, and lands here.
		return Independentsoft.Sip.Sdp.EncryptionMethod.Prompt;
	}

	/// <summary>
	/// Only InternetProtocolVersion6 is tested; InternetProtocolVersion4 and any other value take
	/// the second string.
	/// </summary>
	internal static string FormatAddressType(Independentsoft.Sip.Sdp.AddressType value) {
		if (value == Independentsoft.Sip.Sdp.AddressType.InternetProtocolVersion6) {
			return StringTable.nm(29032);
		}
		return StringTable.nm(29036);
	}

	internal static Independentsoft.Sip.Sdp.AddressType ParseAddressType(string value) {
		// As in FormatAddressType, IPv6 is the only explicit case, and the IPv4 string
		// StringTable.nm(29036) is never compared.
		if ((string.Compare(value, StringTable.nm(29032), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.Sdp.AddressType.InternetProtocolVersion6;
		}
		// Anything that is not the IPv6 key becomes InternetProtocolVersion4, including null, an
		// empty string or a mistyped value.
		return Independentsoft.Sip.Sdp.AddressType.InternetProtocolVersion4;
	}

	/// <summary>
	/// Each of the fourteen listed methods maps to its own table string.
	/// </summary>
	internal static string FormatSipMethod(Independentsoft.Sip.SipMethod value) {
		switch (value) {
			// Although it is written first, the default label is taken only when no case label
			// matches, because a C# switch chooses among case labels regardless of their order.
			// Any unlisted value, such as an integer cast to SipMethod, gets
			// StringTable.nm(29168).
			default:
				return StringTable.nm(29168);
			case Independentsoft.Sip.SipMethod.Ack:
				return StringTable.nm(28944);
			case Independentsoft.Sip.SipMethod.Bye:
				return StringTable.nm(28948);
			case Independentsoft.Sip.SipMethod.Cancel:
				return StringTable.nm(28952);
			case Independentsoft.Sip.SipMethod.Info:
				return StringTable.nm(28959);
			case Independentsoft.Sip.SipMethod.Invite:
				return StringTable.nm(28932);
			case Independentsoft.Sip.SipMethod.Message:
				return StringTable.nm(28939);
			case Independentsoft.Sip.SipMethod.Notify:
				return StringTable.nm(28979);
			case Independentsoft.Sip.SipMethod.Subscribe:
				return StringTable.nm(28986);
			case Independentsoft.Sip.SipMethod.Options:
				return StringTable.nm(28964);
			case Independentsoft.Sip.SipMethod.Refer:
				return StringTable.nm(28972);
			case Independentsoft.Sip.SipMethod.Register:
				return StringTable.nm(29138);
			// Update is written as StringTable.nm(29147), but ParseSipMethod never tests that
			// entry, so the text parses back to Update only through its fallback.
			case Independentsoft.Sip.SipMethod.Update:
				return StringTable.nm(29147);
			case Independentsoft.Sip.SipMethod.Publish:
				return StringTable.nm(29122);
			case Independentsoft.Sip.SipMethod.Prack:
				return StringTable.nm(29130);
		}
	}

	/// <summary>
	/// Keys are tested in a fixed order, up to thirteen comparisons from Ack to Prack, and the
	/// first match wins. The order differs from the switch in FormatSipMethod: here Register is
	/// tested before Subscribe.
	/// </summary>
	internal static Independentsoft.Sip.SipMethod ParseSipMethod(string value) {
		if (string.Compare(value, StringTable.nm(28944), true) == 0) {
			return Independentsoft.Sip.SipMethod.Ack;
		} else if (string.Compare(value, StringTable.nm(28948), true) == 0) {
			return Independentsoft.Sip.SipMethod.Bye;
		} else if (string.Compare(value, StringTable.nm(28952), true) == 0) {
			return Independentsoft.Sip.SipMethod.Cancel;
		} else if ((string.Compare(value, StringTable.nm(28959), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Info;
		} else if ((string.Compare(value, StringTable.nm(28932), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Invite;
		} else if ((string.Compare(value, StringTable.nm(28939), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Message;
		} else if ((string.Compare(value, StringTable.nm(28979), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Notify;
		} else if ((string.Compare(value, StringTable.nm(28964), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Options;
		} else if ((string.Compare(value, StringTable.nm(28972), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Refer;
		} else if ((string.Compare(value, StringTable.nm(29138), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.SipMethod.Register;
		} else if (string.Compare(value, StringTable.nm(28986), true) == 0) {
			return Independentsoft.Sip.SipMethod.Subscribe;
		} else if (string.Compare(value, StringTable.nm(29122), true) == 0) {
			return Independentsoft.Sip.SipMethod.Publish;
		} else if (string.Compare(value, StringTable.nm(29130), true) == 0) {
			return Independentsoft.Sip.SipMethod.Prack;
		}
		// Update also serves as the default. Unknown text, null, and the unlisted-method string
		// StringTable.nm(29168) (if it differs from every tested key) all come back as Update, so
		// the result alone does not show whether the input really named Update.
		return Independentsoft.Sip.SipMethod.Update;
	}

	/// <summary>
	/// Each header with a case gets one table string. WwwAuthenticate has no case and, like any
	/// unlisted value, falls through to StringTable.nm(29606).
	/// </summary>
	internal static string FormatStandardHeader(Independentsoft.Sip.StandardHeader value) {
		switch (value) {
			case Independentsoft.Sip.StandardHeader.Accept:
				return StringTable.nm(29183);
			case Independentsoft.Sip.StandardHeader.AcceptEncoding:
				return StringTable.nm(29158);
			case Independentsoft.Sip.StandardHeader.AcceptLanguage:
				return StringTable.nm(29078);
			case Independentsoft.Sip.StandardHeader.AlertInfo:
				return StringTable.nm(29062);
			case Independentsoft.Sip.StandardHeader.Allow:
				return StringTable.nm(29105);
			case Independentsoft.Sip.StandardHeader.AllowEvents:
				return StringTable.nm(29111);
			case Independentsoft.Sip.StandardHeader.AuthenticationInfo:
				return StringTable.nm(29092);
			case Independentsoft.Sip.StandardHeader.Authorization:
				return StringTable.nm(29272);
			case Independentsoft.Sip.StandardHeader.CallID:
				return StringTable.nm(29254);
			case Independentsoft.Sip.StandardHeader.CallInfo:
				return StringTable.nm(29262);
			case Independentsoft.Sip.StandardHeader.Contact:
				return StringTable.nm(29304);
			case Independentsoft.Sip.StandardHeader.ContentDisposition:
				return StringTable.nm(29280);
			case Independentsoft.Sip.StandardHeader.ContentEncoding:
				return StringTable.nm(29204);
			case Independentsoft.Sip.StandardHeader.ContentLanguage:
				return StringTable.nm(29189);
			case Independentsoft.Sip.StandardHeader.ContentLength:
				return StringTable.nm(29238);
			case Independentsoft.Sip.StandardHeader.ContentType:
				return StringTable.nm(29221);
			case Independentsoft.Sip.StandardHeader.CSeq:
				return StringTable.nm(29394);
			case Independentsoft.Sip.StandardHeader.Date:
				return StringTable.nm(29399);
			case Independentsoft.Sip.StandardHeader.ErrorInfo:
				return StringTable.nm(29404);
			case Independentsoft.Sip.StandardHeader.Expires:
				return StringTable.nm(29383);
			case Independentsoft.Sip.StandardHeader.Event:
				return StringTable.nm(29391);
			case Independentsoft.Sip.StandardHeader.From:
				return StringTable.nm(29429);
			case Independentsoft.Sip.StandardHeader.InReplyTo:
				return StringTable.nm(29434);
			case Independentsoft.Sip.StandardHeader.Join:
				return StringTable.nm(29414);
			case Independentsoft.Sip.StandardHeader.MaxForwards:
				return StringTable.nm(29419);
			case Independentsoft.Sip.StandardHeader.MimeVersion:
				return StringTable.nm(29336);
			case Independentsoft.Sip.StandardHeader.MinExpires:
				return StringTable.nm(29317);
			case Independentsoft.Sip.StandardHeader.Organization:
				return StringTable.nm(29361);
			case Independentsoft.Sip.StandardHeader.Priority:
				return StringTable.nm(29374);
			case Independentsoft.Sip.StandardHeader.ProxyAuthenticate:
				return StringTable.nm(29351);
			case Independentsoft.Sip.StandardHeader.ProxyAuthorization:
				return StringTable.nm(29530);
			case Independentsoft.Sip.StandardHeader.ProxyRequire:
				return StringTable.nm(29518);
			case Independentsoft.Sip.StandardHeader.RAck:
				return StringTable.nm(29564);
			case Independentsoft.Sip.StandardHeader.RSeq:
				return StringTable.nm(29537);
			case Independentsoft.Sip.StandardHeader.RecordRoute:
				return StringTable.nm(29542);
			case Independentsoft.Sip.StandardHeader.ReferredBy:
				return StringTable.nm(29459);
			case Independentsoft.Sip.StandardHeader.ReferTo:
				return StringTable.nm(29471);
			case Independentsoft.Sip.StandardHeader.Replaces:
				return StringTable.nm(29448);
			case Independentsoft.Sip.StandardHeader.ReplyTo:
				return StringTable.nm(29489);
			case Independentsoft.Sip.StandardHeader.Require:
				return StringTable.nm(29498);
			case Independentsoft.Sip.StandardHeader.RetryAfter:
				return StringTable.nm(29474);
			case Independentsoft.Sip.StandardHeader.Route:
				return StringTable.nm(29486);
			case Independentsoft.Sip.StandardHeader.Server:
				return StringTable.nm(29652);
			case Independentsoft.Sip.StandardHeader.SipETag:
				return StringTable.nm(29659);
			case Independentsoft.Sip.StandardHeader.SipIfMatch:
				return StringTable.nm(29636);
			case Independentsoft.Sip.StandardHeader.Subject:
				return StringTable.nm(29681);
			case Independentsoft.Sip.StandardHeader.Supported:
				return StringTable.nm(29689);
			case Independentsoft.Sip.StandardHeader.SubscriptionState:
				return StringTable.nm(29667);
			case Independentsoft.Sip.StandardHeader.Timestamp:
				return StringTable.nm(29590);
			case Independentsoft.Sip.StandardHeader.To:
				return StringTable.nm(29568);
			case Independentsoft.Sip.StandardHeader.Unsupported:
				return StringTable.nm(29571);
			case Independentsoft.Sip.StandardHeader.UserAgent:
				return StringTable.nm(29583);
			case Independentsoft.Sip.StandardHeader.Via:
				return StringTable.nm(29626);
			case Independentsoft.Sip.StandardHeader.Warning:
				return StringTable.nm(29630);
		}
		return StringTable.nm(29606);
	}

	/// <summary>
	/// Runs up to 54 case-insensitive comparisons in the same order as FormatStandardHeader's cases
	/// and returns on the first match. The keys come from different table entries than the ones
	/// FormatStandardHeader writes; for example, Accept is written from 29183 but tested against
	/// 31831. Whether a formatted header parses back to the same member therefore depends on what
	/// the table holds.
	/// </summary>
	internal static Independentsoft.Sip.StandardHeader ParseStandardHeader(string value) {
		if (string.Compare(value, StringTable.nm(31831), true) == 0) {
			return Independentsoft.Sip.StandardHeader.Accept;
		} else if ((string.Compare(value, StringTable.nm(31838), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.AcceptEncoding;
		} else if ((string.Compare(value, StringTable.nm(31822), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.AcceptLanguage;
		} else if ((string.Compare(value, StringTable.nm(31870), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.AlertInfo;
		} else if ((string.Compare(value, StringTable.nm(31849), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Allow;
		} else if ((string.Compare(value, StringTable.nm(31855), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.AllowEvents;
		} else if ((string.Compare(value, StringTable.nm(31772), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.AuthenticationInfo;
		} else if ((string.Compare(value, StringTable.nm(31792), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Authorization;
		} else if ((string.Compare(value, StringTable.nm(31806), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.CallID;
		} else if ((string.Compare(value, StringTable.nm(31782), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.CallInfo;
		} else if ((string.Compare(value, StringTable.nm(30007), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Contact;
		} else if ((string.Compare(value, StringTable.nm(31952), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ContentDisposition;
		} else if ((string.Compare(value, StringTable.nm(31940), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ContentEncoding;
		} else if ((string.Compare(value, StringTable.nm(31989), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ContentLanguage;
		} else if ((string.Compare(value, StringTable.nm(31974), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ContentLength;
		} else if ((string.Compare(value, StringTable.nm(31893), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ContentType;
		} else if ((string.Compare(value, StringTable.nm(31874), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.CSeq;
		} else if ((string.Compare(value, StringTable.nm(31879), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Date;
		} else if ((string.Compare(value, StringTable.nm(31884), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ErrorInfo;
		} else if ((string.Compare(value, StringTable.nm(28744), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Expires;
		} else if ((string.Compare(value, StringTable.nm(31927), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Event;
		} else if ((string.Compare(value, StringTable.nm(31933), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.From;
		} else if ((string.Compare(value, StringTable.nm(31906), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.InReplyTo;
		} else if ((string.Compare(value, StringTable.nm(31918), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Join;
		} else if ((string.Compare(value, StringTable.nm(32083), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.MaxForwards;
		} else if ((string.Compare(value, StringTable.nm(32064), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.MimeVersion;
		} else if ((string.Compare(value, StringTable.nm(32077), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.MinExpires;
		} else if ((string.Compare(value, StringTable.nm(32121), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Organization;
		} else if ((string.Compare(value, StringTable.nm(30015), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Priority;
		} else if ((string.Compare(value, StringTable.nm(32102), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ProxyAuthenticate;
		} else if ((string.Compare(value, StringTable.nm(32025), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ProxyAuthorization;
		} else if ((string.Compare(value, StringTable.nm(32013), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ProxyRequire;
		} else if ((string.Compare(value, StringTable.nm(32059), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.RAck;
		} else if ((string.Compare(value, StringTable.nm(32032), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.RSeq;
		} else if ((string.Compare(value, StringTable.nm(32037), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.RecordRoute;
		} else if ((string.Compare(value, StringTable.nm(32210), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ReferredBy;
		} else if ((string.Compare(value, StringTable.nm(32222), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ReferTo;
		} else if ((string.Compare(value, StringTable.nm(32199), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Replaces;
		} else if ((string.Compare(value, StringTable.nm(32240), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.ReplyTo;
		} else if ((string.Compare(value, StringTable.nm(32249), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Require;
		} else if ((string.Compare(value, StringTable.nm(32225), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.RetryAfter;
		} else if ((string.Compare(value, StringTable.nm(32237), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Route;
		} else if ((string.Compare(value, StringTable.nm(32147), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Server;
		} else if ((string.Compare(value, StringTable.nm(32154), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.SipETag;
		} else if ((string.Compare(value, StringTable.nm(32131), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.SipIfMatch;
		} else if ((string.Compare(value, StringTable.nm(32176), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Subject;
		} else if ((string.Compare(value, StringTable.nm(32184), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Supported;
		} else if ((string.Compare(value, StringTable.nm(32162), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.SubscriptionState;
		} else if ((string.Compare(value, StringTable.nm(29992), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Timestamp;
		} else if ((string.Compare(value, StringTable.nm(32341), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.To;
		} else if ((string.Compare(value, StringTable.nm(32344), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Unsupported;
		} else if ((string.Compare(value, StringTable.nm(32324), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.UserAgent;
		} else if ((string.Compare(value, StringTable.nm(32335), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Via;
		} else if ((string.Compare(value, StringTable.nm(32371), true) == 0 ? 0 : 1) == 0) {
			return Independentsoft.Sip.StandardHeader.Warning;
		}
		// WwwAuthenticate has no key of its own. It is returned for any text that matches none of
		// the 54 keys, which includes null input when every key is non-null.
		return Independentsoft.Sip.StandardHeader.WwwAuthenticate;
	}
}
