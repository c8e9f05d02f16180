/*
 * Turns a device's true or false signal into an action for its configured app. For the httpget app
 * this is an HTTP GET to a stored URL; otherwise it is a play/pause or keystroke sent to a running
 * program. HTTP calls run in the background through one shared client, and their failures are
 * logged rather than thrown.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace ZennoTro.Logic
{
    public class Starter : IStarter
    {
        private HttpClient _client;

        public Starter()
        {
            _client = new HttpClient();
            _client.Timeout = TimeSpan.FromSeconds(2); // default: 100s
        }

        public void FireFalse(DeviceSettings settings)
        {
            // Single throws if StartApp names no known app, or several.
            var app = Program.Apps.Single(a => a.ConfigName == settings.StartApp);
            if (app.ConfigName == "httpget" && !string.IsNullOrWhiteSpace(settings.HttpFalseUrl))
            {
                // The returned task is not awaited, so this returns at once and any error is only
                // logged.
                ExecuteHttpRequest(settings.HttpFalseUrl).ConfigureAwait(false);
            }
            // geen false meer
        }

        public void FireTrue(DeviceSettings settings)
        {
            var app = Program.Apps.Single(a => a.ConfigName == settings.StartApp);
            var custom = app.ConfigName == "custom";
            // An httpget app with a blank true URL does not return early. It falls through to the
            // else branch, using that app's own AppName, start/stop flag and keystroke.
            if (app.ConfigName == "httpget" && !string.IsNullOrWhiteSpace(settings.HttpTrueUrl))
            {
                ExecuteHttpRequest(settings.HttpTrueUrl).ConfigureAwait(false);
            }
            else
            {
                var appName = custom ? settings.CustomApp : app.AppName;
                var startStop = custom ? settings.CustomStartStop : app.StartStop;
                var keystroke = custom ? settings.CustomKeys : app.KeystrokeString;

                MultimediaStarter.StartStop(appName, startStop, keystroke);
            }
        }
        
        private async Task ExecuteHttpRequest(string url)
        {
            try
            {
                // Cancelling makes an earlier GET still running on the shared client end in the
                // TaskCanceledException branch below.
                _client.CancelPendingRequests(); // mocht de vorige GET nog niet zijn afgerond

                using (var response = await _client.GetAsync(url))
                {
                    response.EnsureSuccessStatusCode();
                    Logger.LogDebug("Response: " + await response.Content.ReadAsStringAsync()); // bijv. Everything set time: 10 sec
                }
            }
            catch (HttpRequestException hre)
            {
                Logger.Log($"Http GET <{url}> failed: {hre.Message}");
            }
            catch (TaskCanceledException)
            {
                Logger.Log($"Http GET <{url}> canceled (timeout / new GET before previous has finished)");
            }
            catch (Exception ex)
            {
                Logger.Log($"Http GET <{url}> error: {ex.Message}");
            }
        }
    }
}
