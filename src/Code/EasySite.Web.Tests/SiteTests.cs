/*
 * Integration tests that drive a running site over HTTP and check its rendered HTML, status codes,
 * redirect targets and auth cookie. Each test instance uses one client that keeps cookies between
 * requests, so the cookie from a sign-in response is sent with the next page fetch. xUnit builds a
 * new instance for each test, so no test sees another test's login. SignIn posts the login form
 * fields that the login page test checks by name.
 */
using System.Net;
using Xunit;

namespace EasySite.Web.Tests
{
    /// <summary>
    /// Sends requests to the site that test.sh has started at http://127.0.0.1:8080.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Redirects are not followed, so tests see the 302 and its Location header themselves; the
        /// handler's default cookie container keeps the auth cookie for later requests.
        /// </summary>
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080")
        };

        /// <summary>
        /// Remember is sent as a string form value; it defaults to "false", so callers that omit it
        /// ask for a non-persistent cookie.
        /// </summary>
        private Task<HttpResponseMessage> SignIn(string username, string password, string remember = "false")
        {
            var form = new Dictionary<string, string>
            {
                { "ViewModel.Username", username },
                { "ViewModel.Password", password },
                { "ViewModel.Remember", remember }
            };

            // Posts the fields url-encoded, under the same input names the login page renders.
            return _client.PostAsync("/Login", new FormUrlEncodedContent(form));
        }

        [Fact]
        public async Task HomePageShowsMessageAndMenuWithHomeSelected()
        {
            var html = await _client.GetStringAsync("/");

            Assert.Contains("Welcome to ASP.NET MVC!", html);

            Assert.Contains("<li class=\"selected\"><a href=\"/\">Home</a></li>", html);

            Assert.Contains("<a href=\"/News\">News</a>", html);

            Assert.Contains("<a href=\"/Contact\">Contact</a>", html);

            Assert.Contains("<a href=\"/Faq\">FAQs</a>", html);
        }

        [Fact]
        public async Task AboutPageKeepsHomeSelected()
        {
            var html = await _client.GetStringAsync("/Home/About");

            Assert.Contains("<h2>About</h2>", html);

            Assert.Contains("<li class=\"selected\"><a href=\"/\">Home</a></li>", html);
        }

        [Theory]
        [InlineData("/News", "News")]
        [InlineData("/Contact", "Contact")]
        [InlineData("/Faq", "FAQs")]
        public async Task MenuLinkAnswersItsPageWithItsItemSelected(string link, string text)
        {
            var html = await _client.GetStringAsync(link);

            Assert.Contains("<h2>" + text + "</h2>", html);

            Assert.Contains("<li class=\"selected\"><a href=\"" + link + "\">" + text + "</a></li>", html);

            // With another item selected, the Home item renders with an empty class attribute
            // rather than none.
            Assert.Contains("<li class=\"\"><a href=\"/\">Home</a></li>", html);
        }

        [Fact]
        public async Task LoginShowsFormPostingToLoginWithRegisterLink()
        {
            var html = await _client.GetStringAsync("/Login");

            Assert.Contains("<form action=\"/Login\" method=\"post\">", html);

            Assert.Contains("name=\"ViewModel.Username\"", html);

            Assert.Contains("name=\"ViewModel.Password\" type=\"password\"", html);

            Assert.Contains("name=\"ViewModel.Remember\" type=\"checkbox\"", html);

            Assert.Contains("<a href=\"/Register\">Register</a>", html);
        }

        [Theory]
        [InlineData("true", true)]
        [InlineData("false", false)]
        public async Task SignInRedirectsHomeWhereTheUserIsNamed(string remember, bool persistent)
        {
            var response = await SignIn("admin", "EasySite1", remember);

            // Seen only because auto-redirect is off; a followed redirect would report the home
            // page's 200 instead.
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);

            Assert.Equal("/", response.Headers.Location.ToString());

            // Exactly one Set-Cookie header must begin with .MONOAUTH=; GetValues throws if no
            // Set-Cookie header is present.
            var cookie = Assert.Single(response.Headers.GetValues("Set-Cookie"), c => c.StartsWith(".MONOAUTH="));

            // A persistent cookie carries an expires attribute and a session cookie does not, e.g.
            // remember "true" expects expires= to be present.
            Assert.Equal(persistent, cookie.Contains("expires="));

            // The cookie jar now holds the auth cookie, so this request is signed in.
            var html = await _client.GetStringAsync("/");

            Assert.Contains("admin <a href=\"/Logout\">Log Off</a>", html);
        }

        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "")]
        public async Task FailedSignInShowsFormAgainWithMessageAndNoCookie(string username, string password)
        {
            var response = await SignIn(username, password);

            var html = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);

            Assert.Contains("Username or password is incorrect.", html);

            // The form is shown again with the submitted username; for the empty case this expects
            // value="".
            Assert.Contains("name=\"ViewModel.Username\" type=\"text\" value=\"" + username + "\"", html);

            // Still signed out, since the failed post set no auth cookie in this client.
            Assert.Contains("<a href=\"/Login\">Log On</a>", await _client.GetStringAsync("/"));
        }

        [Fact]
        public async Task LogoutRedirectsToLoginAndSignsOut()
        {
            await SignIn("admin", "EasySite1");

            var response = await _client.GetAsync("/Logout");

            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);

            Assert.Equal("/Login", response.Headers.Location.ToString());

            var html = await _client.GetStringAsync("/");

            Assert.Contains("<a href=\"/Login\">Log On</a>", html);

            Assert.DoesNotContain("Log Off", html);
        }

        [Fact]
        public async Task RegisterShowsPageWithoutForm()
        {
            var html = await _client.GetStringAsync("/Register");

            Assert.Contains("<h2>Register</h2>", html);

            Assert.DoesNotContain("<form", html);
        }
    }
}
