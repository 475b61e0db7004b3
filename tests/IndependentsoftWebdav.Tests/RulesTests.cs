using System;
using System.Linq;
using System.Xml;
using Independentsoft.Webdav;
using Independentsoft.Webdav.Methods;
using Xunit;

namespace IndependentsoftWebdav.Tests
{
	/// <summary>
	/// Request bodies, URL decoding and the evaluation check, without a server.
	/// </summary>
	public class RulesTests
	{
		private static XmlDocument Parse(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document;
		}

		[Fact]
		public void PropFindBodyDeclaresEveryPrefixItUses()
		{
			string body = new PropFindMethod().GenerateRequestBody(new[] { DavProperty.DisplayName, new PropertyName("x", "urn:a"), new PropertyName("y", "urn:b") });

			XmlNode prop = Parse(body).DocumentElement.FirstChild;
			Assert.Equal(new[] { "DAV:|displayname", "urn:a|x", "urn:b|y" }, prop.ChildNodes.Cast<XmlNode>().Select(n => n.NamespaceURI + "|" + n.LocalName));
		}

		[Fact]
		public void PropPatchBodyHoldsSetThenRemove()
		{
			PropPatchMethod method = new PropPatchMethod();
			method.AddPropertyToSet(new Property("x", "urn:a", "1 < 2"));
			method.AddPropertyToRemove(new Property("displayname", "DAV:"));

			XmlElement root = Parse(method.GenerateRequestBody()).DocumentElement;

			Assert.Equal("1 < 2", root.SelectSingleNode("*[local-name()='set']/*/*").InnerText);
			Assert.Equal("urn:a", root.SelectSingleNode("*[local-name()='set']/*/*").NamespaceURI);
			Assert.Equal("DAV:", root.SelectSingleNode("*[local-name()='remove']/*/*").NamespaceURI);
		}

		[Fact]
		public void LockBodyCarriesScopeTypeAndOwner()
		{
			XmlElement root = Parse(new LockMethod(LockScope.Shared, Depth.Zero, "Second-1", "a <b>", LockType.Write).GenerateRequestBody()).DocumentElement;

			Assert.Equal("shared", root.SelectSingleNode("*[local-name()='lockscope']/*").LocalName);
			Assert.Equal("write", root.SelectSingleNode("*[local-name()='locktype']/*").LocalName);
			Assert.Equal("a <b>", root.SelectSingleNode("*[local-name()='owner']").InnerText);
		}

		[Fact]
		public void UrlDecodeJoinsMultiByteEscapes()
		{
			Assert.Equal("a b\u00e9/\u20ac", UrlUtil.UrlDecode("a%20b%C3%A9/%E2%82%AC"));
			Assert.Equal("100%", UrlUtil.UrlDecode("100%"));
			Assert.Equal("x\u00e9", new Property("n", "urn:a", "x%C3%A9").DecodedValue);
			Assert.Throws<FormatException>(() => UrlUtil.UrlDecode("%zz"));
		}

		[Fact]
		public void UrlEncodeKeepsUnreservedCharactersAndEncodesTheRest()
		{
			// The escape table comes from the hidden strings (placeholders here): only the
			// structure is checked.
			Assert.Equal("AZaz09-_.!~*'()", UrlUtil.UrlEncode("AZaz09-_.!~*'()"));
			Assert.Equal("a" + UrlUtil.UrlEncode("/") + "b", UrlUtil.UrlEncode("a/b"));
			Assert.NotEqual("/", UrlUtil.UrlEncode("/"));
		}

		[Fact]
		public void EvaluationCheckRefusesAfterItsDate()
		{
			if (DateTime.Now > new DateTime(2026, 12, 31))
			{
				Assert.Throws<ApplicationException>(() => LicenseCheck.CheckCert());
			}
			else
			{
				// The trial marker file goes into a temp dir of its own.
				string home = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(home, "config"));
				string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", System.IO.Path.Combine(home, "config"));
				try
				{
					LicenseCheck.CheckCert();
					Assert.Equal("EVALUATION_KEY_PLACEHOLDER", LicenseCheck.certThumbPrint);
				}
				finally
				{
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
					System.IO.Directory.Delete(home, true);
				}
			}
		}
	}
}
