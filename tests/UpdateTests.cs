/*
 * Tests update checking in two ways: end to end, by clicking the status and updates menu items of
 * a started form while a local server supplies the versions file and then reading the status
 * label, and directly, by parsing a versions document and choosing its latest version. The
 * Versions helper builds every document, so cases differ only in numbers and public flags.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZennoTro.Logic;

namespace ZennoTro.Tests
{
    public class UpdateTests : ProgramTest
    {
        private static string Versions(params (string Number, bool Public)[] versions)
        {
            return "<versions>" + string.Concat(versions.Select(v =>
                $"<version><number>{v.Number}</number><url>http://example.test/{v.Number}.zip</url><public>{(v.Public ? "true" : "false")}</public></version>")) + "</versions>";
        }

        [Fact]
        public void CheckForUpdatesGivesEachOfItsThreeAnswers()
        {
            // The versions file comes over HTTPS, from a server whose certificate this machine trusts.
            Assert.StartsWith("https://", UpdateChecker.CHECK_URL);
            string versions = null;
            // This machine's hosts file points the host of CHECK_URL at 127.0.0.1.
            var server = Serve(UpdateChecker.CHECK_URL.Substring(0, UpdateChecker.CHECK_URL.LastIndexOf('/') + 1), path => versions);
            using (var form = Start())
            {
                form.Show();
                var detail = Find<Label>(form, "lblStatusDetail");
                string Check(string served)
                {
                    versions = served;
                    Item(form, "mnuStatus").PerformClick();
                    Item(form, "mnuUpdates").PerformClick();
                    return detail.Text;
                }

                Assert.Equal("New version available, click to download", Check(Versions(("1.0.0.0", true), ("1.0.0.1", true))));
                // The running version itself, or a higher one that is not public, is no news.
                Assert.Equal("You are currently running the latest version of ZennoTro", Check(Versions(("1.0.0.0", true), ("2.0", false))));
                server.Close();
                // With the server closed, even a public 2.0 yields the failure message, so this
                // answer comes from the failed request.
                Assert.Equal("Unable to determine if a new version is available", Check(Versions(("2.0", true))));
            }
        }

        [Fact]
        public void VersionsFileIsReadWholeOrRejected()
        {
            var checker = new UpdateChecker(new Version(1, 0));

            var read = checker.GetDownloadVersions(Versions(("1.2.3", true), ("1.3", false)));
            Assert.Equal(new[] { ("1.2.3", "http://example.test/1.2.3.zip", true), ("1.3", "http://example.test/1.3.zip", false) },
                read.Select(v => (v.Version.ToString(), v.DownloadUrl, v.Public)));

            foreach (var missing in new[] { "number", "url", "public" })
                Assert.Throws<ArgumentException>(() => checker.GetDownloadVersions(Versions(("1.0", true)).Replace("<" + missing + ">", "<x>").Replace("</" + missing + ">", "</x>")));
            Assert.Throws<ArgumentException>(() => checker.GetDownloadVersions("no xml"));
            Assert.Throws<ArgumentNullException>(() => checker.GetDownloadVersions(null));
        }

        [Fact]
        public void LatestVersionIsTheHighestPublicOne()
        {
            var checker = new UpdateChecker(new Version(1, 0));

            // Versions compare numerically, so 1.10 beats 1.9, while 1.11 is skipped as not
            // public.
            var latest = checker.GetLatestVersion(checker.GetDownloadVersions(Versions(("1.9", true), ("1.10", true), ("1.11", false))));
            Assert.Equal(new Version(1, 10), latest.Version);
            Assert.Null(checker.GetLatestVersion(checker.GetDownloadVersions(Versions(("1.11", false)))));
        }
    }
}
