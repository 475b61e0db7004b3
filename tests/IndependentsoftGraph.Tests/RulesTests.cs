using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IndependentsoftGraph.Tests
{
	// The rules the jobs rest on: query options in the address, paging through the service, error answers.
	[Collection("graph")]
	public class RulesTests
	{
		private readonly GraphServiceFixture fixture;

		public RulesTests(GraphServiceFixture fixture)
		{
			this.fixture = fixture;
		}

		[Fact]
		public void QueryOptionsBuildTheQueryString()
		{
			var query = new Query { Top = 5, Skip = 10, EnableCount = true, SkipToken = "a b", Filter = new And(new IsEqualTo("displayName", "Bob Smith"), new Not(new IsNull("mail"))) };
			query.Select.Add("id");
			query.Select.Add("displayName");
			query.OrderBy.Add(new PropertyOrder("displayName", true));

			Assert.Equal("?$top=5&$skip=10&$count=true&$skipToken=a%20b&$select=id,displayName&$orderby=displayName desc&$filter=", query.ToString().Substring(0, query.ToString().IndexOf("$filter=", StringComparison.Ordinal) + 8));
			Assert.Contains("displayName eq 'Bob%20Smith'", query.ToString());
			Assert.Equal("", new Query().ToString());
			Assert.Throws<ArgumentException>(() => new Query { Top = 1000 });
		}

		[Fact]
		public void FilterValuesByType()
		{
			var when = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);

			Assert.Equal("start/dateTime eq '2030-01-02T03:04:05Z'", new IsEqualTo("start/dateTime", when).ToString());
			Assert.Equal("createdOn eq 2030-01-02T03:04:05Z", new IsEqualTo("createdOn", when).ToString());
			Assert.Equal("isRead eq false", new IsEqualTo("isRead", false).ToString());
			Assert.Equal("$search=\"subject:it''s\"", new Search("subject", "it's").ToString());
		}

		[Fact]
		public void AndOfOneConditionKeepsTheFilter()
		{
			var query = new Query { Filter = new And(new ICondition[] { new IsEqualTo("isRead", false), null }) };

			Assert.Equal("?$filter=(isRead eq false)", query.ToString());
		}

		[Fact]
		public async Task TopAndSkipPageTheServiceCollection()
		{
			var client = fixture.Client;
			await client.GetGroups();
			string path = fixture.LastPath("GET");
			foreach (string name in new[] { "g1", "g2", "g3", "g4" })
			{
				fixture.Service.Add(path, new JObject { ["displayName"] = name });
			}

			var page = await client.GetGroups(new Query { Top = 2, Skip = 1 });

			Assert.Equal(new[] { "g2", "g3" }, page.Select(g => g.DisplayName));
		}

		[Fact]
		public async Task OrderBySortsTheServiceCollection()
		{
			var client = fixture.Client;
			await client.GetMessages("sorted-folder", null);
			string path = fixture.LastPath("GET");
			foreach (string subject in new[] { "b", "c", "a" })
			{
				fixture.Service.Add(path, new JObject { ["subject"] = subject });
			}
			var query = new Query();
			query.OrderBy.Add(new PropertyOrder("subject", true));

			var sorted = await client.GetMessages("sorted-folder", query);

			Assert.Equal(new[] { "c", "b", "a" }, sorted.Select(m => m.Subject));
		}

		[Fact]
		public async Task UnknownIdAnswersNotFound()
		{
			var client = fixture.Client;
			await client.CreateMessage(new Message { Subject = "kept" }, null, new UserId("uma@example.org"));

			await Assert.ThrowsAsync<GraphException>(() => client.GetMessage("no-such-message", new UserId("uma@example.org"), null));
			await Assert.ThrowsAsync<GraphException>(() => client.MoveMessage("no-such-message", "archive", "uma@example.org"));
			await Assert.ThrowsAsync<GraphException>(() => client.SendMessage("no-such-message", "uma@example.org"));
		}

		[Fact]
		public async Task ErrorAnswerBecomesGraphException()
		{
			var error = await Assert.ThrowsAsync<GraphException>(() => fixture.Client.DeleteMessage("no-such-message"));

			Assert.Equal("ErrorItemNotFound", error.Code);
			Assert.NotNull(error.RequestId);
			Assert.Contains("no-such-message", error.RequestUri);
		}

		[Fact]
		public async Task ErrorAnswerWithoutBodyStillThrows()
		{
			var response = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { Content = new StringContent("") };

			await Assert.ThrowsAsync<HttpRequestException>(() => GraphClient.ThrowResponseError(response, "http://127.0.0.1/graph/me/events/e1/tentativelyAccept", "{}"));
		}

		[Fact]
		public async Task RequestWithoutTokenIsRefused()
		{
			var client = new GraphClient("client-2");
			client.OAuthToken = new OAuthToken("forged");

			var error = await Assert.ThrowsAsync<GraphException>(() => client.GetUsers());

			Assert.Equal("InvalidAuthenticationToken", error.Code);
		}

		[Fact]
		public async Task SignInRefusalAndRefresh()
		{
			var client = new GraphClient("client-3");
			client.OAuthToken = await client.GetOAuthTokenWithClientSecret("secret-3");
			OAuthToken first = client.OAuthToken;

			var refusal = await Assert.ThrowsAsync<Exception>(() => client.RefreshOAuthToken("client-3", null, "not-a-refresh-token"));
			OAuthToken refreshed = await client.RefreshOAuthToken();

			Assert.Equal("error: invalid_grant", refusal.Message);
			Assert.NotEqual(first.AccessToken, refreshed.AccessToken);
			Assert.Same(refreshed, client.OAuthToken);
			Assert.Equal(refreshed.AccessToken, client.AuthorizationCode);
		}

		[Fact]
		public void SignInAddress()
		{
			var client = new GraphClient("client-4");
			client.Scope.Add("User.Read");
			client.Scope.Add("Mail.Send");

			string uri = client.GetSignInRequestUri("http://localhost/back", "id_token", null, "st", "n1");

			Assert.StartsWith(fixture.Service.SignInUrl + "authorize?client_id=client-4&scope=User.Read Mail.Send&redirect_uri=http://localhost/back&response_type=id_token&response_mode=fragment&state=st&nonce=n1", uri);
			Assert.Throws<NullReferenceException>(() => new GraphClient().GetSignInRequestUri("x"));
		}
	}
}
