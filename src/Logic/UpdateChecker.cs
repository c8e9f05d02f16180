/*
 * Checks whether a newer public release exists. It downloads an XML version list, parses each
 * version element into a number, URL and public flag, and compares the highest public number with
 * the running version. Check wraps the whole chain and reports any failure as Error instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;

namespace ZennoTro.Logic
{
    public class UpdateChecker
    {
        public const string CHECK_URL = "https://www.product-updates.example/software/versions.xml";

        private readonly Version _currentVersion;

        public UpdateChecker(Version currentVersion)
        {
            _currentVersion = currentVersion;
        }

        internal class UpdateCheckResult
        {
            public bool Error { get; internal set; }
            public bool HasNewVersion { get; internal set; }
            public string NewVersionDownloadUrl { get; internal set; }
        }

        internal UpdateCheckResult Check()
        {
            var ret = new UpdateCheckResult();

            try
            {
                var xmlString = DownloadVersionFile();
                var availableVersions = GetDownloadVersions(xmlString);

                var highestOnlineVersion = GetLatestVersion(availableVersions);

                // A list with no public version makes the latest null, so this access throws and
                // the catch sets Error. The comparison is strict and numeric per component: 1.10
                // is newer than 1.9, and an equal version is not new.
                ret.HasNewVersion = highestOnlineVersion.Version > _currentVersion;
                ret.NewVersionDownloadUrl = highestOnlineVersion.DownloadUrl;
            }
            catch
            {
                ret.Error = true;
            }

            return ret;
        }

        internal DownloadVersion GetLatestVersion(DownloadVersion[] versions)
        {
            // Non-public entries are skipped before ordering, and FirstOrDefault returns null when
            // none remain.
            return versions.Where(p => p.Public).OrderByDescending(v => v.Version).FirstOrDefault();
        }

        public string DownloadVersionFile() // public ivm unit tests
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(CHECK_URL);
            }
        }

        internal DownloadVersion[] GetDownloadVersions(string xmlString) // internal ivm unit tests
        {
            if (xmlString is null)
            {
                throw new ArgumentNullException(nameof(xmlString));
            }

            var doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // downloaded text.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlString);
            }
            catch (Exception ex)
            {
                // Parse errors are rethrown as ArgumentException naming xmlString, keeping the
                // loader's message.
                throw new ArgumentException(ex.Message, nameof(xmlString));
            }

            var ret = new List<DownloadVersion>();
            // //version matches version elements at any depth. Each must have number, url and
            // public children, or the whole parse fails.
            foreach (XmlNode node in doc.SelectNodes("//version"))
            {
                XmlElement numberElement = node["number"] ?? throw new ArgumentException("Element 'number' has no value", "xmlString");
                XmlElement urlElement = node["url"] ?? throw new ArgumentException("Element 'url' has no value", "xmlString");
                XmlElement publicElement = node["public"] ?? throw new ArgumentException("Element 'public' has no value", "xmlString");
                // Only the exact lowercase text true marks a version public. A malformed number
                // makes the Version constructor throw, which Check catches.
                var elem = new DownloadVersion()
                {
                    Version = new Version(numberElement.InnerText),
                    DownloadUrl = urlElement.InnerText,
                    Public = publicElement.InnerText == "true"
                };
                ret.Add(elem);
            }

            return ret.ToArray();
        }

        internal class DownloadVersion
        {
            public Version Version { get; set; }
            public string DownloadUrl { get; set; }
            public bool Public { get; set; }
        }
    }
}
