/*
 * Exercises FrmMain's REST features against a running REST service: Run sends the method, URL and
 * body through the host, while the static token and GET helpers are called directly. Both tests
 * use the fixture's single FrmMain, so each puts back, in a finally block, boxes it changes.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanroVio.Tests
{
    /// <summary>
    /// FrmMain's REST calls: through the host (Run) and straight to the REST service (TOKEN, GET).
    /// </summary>
    [Collection("host")]
    public class RestTests
    {
        private readonly HostFixture fx;

        public RestTests(HostFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void RunButtonCallsTheRestServiceThroughTheHost()
        {
            var main = fx.Main;
            try
            {
                // Sets the method, URL and an empty body before pressing Run; the answer wraps the
                // service reply in result_code and result.
                var list = JObject.Parse(fx.Click(main, "btnRestCall", "cbRestMethod", "GET", "txtRestUrl", "/glaccounts", "txtRestContent", ""));
                Assert.Equal(0, list.Value<int>("result_code"));
                // count must agree with the number of items returned.
                Assert.Equal(list["result"]["items"].Count(), list["result"].Value<int>("count"));

                // Only the method and body change; the URL box keeps /glaccounts from the previous
                // click.
                var added = JObject.Parse(fx.Click(main, "btnRestCall", "cbRestMethod", "POST", "txtRestContent", "{\"CODE\":\"320\",\"DESCRIPTION\":\"SATICILAR\"}"));
                Assert.Equal(0, added.Value<int>("result_code"));
                var reference = added["result"].Value<string>("INTERNAL_REFERENCE");

                // The new account's INTERNAL_REFERENCE is appended to the URL, e.g.
                // /glaccounts/57, to fetch it back.
                var found = JObject.Parse(fx.Click(main, "btnRestCall", "cbRestMethod", "GET", "txtRestUrl", "/glaccounts/" + reference, "txtRestContent", ""));
                Assert.Equal("SATICILAR", found["result"].Value<string>("DESCRIPTION"));

                // The other boxes keep their last values, so this repeats the GET with a wrong
                // password.
                var refused = JObject.Parse(fx.Click(main, "btnRestCall", "txtPassword", "wrong"));
                Assert.Equal(400, refused.Value<int>("result_code"));
                // An empty URL is refused before any request is made.
                Assert.Equal("Enter Rest Call URL", fx.Click(main, "btnRestCall", "txtRestUrl", ""));
            }
            finally
            {
                // Clicks the app settings button only as a way to reset the boxes through Click.
                fx.Click(main, "btnAppSettingsConfig", "cbRestMethod", "GET", "txtRestUrl", "/glaccounts", "txtPassword", "");
            }
        }

        [Fact]
        public void TokenThenGetStraightFromTheRestService()
        {
            var url = fx.Ui(() => HostFixture.Find(fx.Main, "txtURL").Text);

            // getAccessToken returns the token text, or "" when refused, as the wrong-password
            // case below shows.
            var token = FrmMain.getAccessToken(url + "/token", "ADMIN", "", "214");
            Assert.Matches("^[0-9a-f]{32}$", token);
            // The doubled slash matches the URL btnGet requests, which the check at the end relies
            // on.
            var list = JObject.Parse(FrmMain.HttpGet(url + "/" + "/glaccounts", token));
            Assert.Equal("KASA", list["items"][0].Value<string>("DESCRIPTION"));

            // a form body, its values encoded
            Assert.Matches("^[0-9a-f]{32}$", FrmMain.getAccessToken(url + "/token", "MUHASEBE", "kasa+banka&cari=1", "214"));
            Assert.Equal("", FrmMain.getAccessToken(url + "/token", "ADMIN", "wrong", "214"));
            // Without a token the service answers with an error object in place of the list.
            Assert.Equal("unauthorized", JObject.Parse(FrmMain.HttpGet(url + "/" + "/glaccounts", "")).Value<string>("error"));

            // GET shows a failure that is no JSON as it is; its message boxes are closed as they open
            var boxes = fx.Ui(() =>
            {
                // A UI-thread timer closes visible modal forms every 50 ms so that they cannot
                // block the click.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) => Application.OpenForms.OfType<Form>().Where(f => f.Modal && f.Visible).ToList().ForEach(f => f.Close());
                timer.Start();
                return timer;
            });
            try
            {
                // Nothing is expected to listen on this address, so the direct call and the button
                // fail the same way.
                var closed = "http://localhost:1/api/v1";
                // txtExecuteActionResult supplies btnGet's token; the button's output must equal
                // the direct call's text.
                Assert.Equal(FrmMain.HttpGet(closed + "//glaccounts", token), fx.Click(fx.Main, "btnGet", "txtURL", closed, "txtExecuteActionResult", token));
            }
            finally
            {
                // Stops the timer and restores the URL on the UI thread, which owns both.
                fx.Ui(() => { boxes.Dispose(); HostFixture.Find(fx.Main, "txtURL").Text = url; return 0; });
            }
        }
    }
}
