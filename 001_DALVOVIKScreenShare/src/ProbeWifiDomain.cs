using System;
using System.Text;

namespace DALVOVIK.ScreenShare
{
    /// <summary>
    /// SSID normalization, WiFi/server QR payload building and parsing, and protocol
    /// version handling for viewer URLs.
    /// </summary>
    public static class ProbeWifiDomain
    {
        private const string UrlTag = "URL:";

        /// <summary>
        /// Current protocol version embedded in viewer URLs (<c>pv=</c>).
        /// </summary>
        public const int StreamProtocolVersion = 1;

        /// <summary>
        /// Protocol version when no <c>pv=</c> parameter is present on the viewer URL.
        /// </summary>
        public const int Unversioned = 0;

        private const string VersionParam = "pv";

        /// <summary>
        /// Normalizes a raw SSID string: trims surrounding whitespace/quotes, and filters
        /// the "&lt;unknown ssid&gt;" placeholder.
        /// </summary>
        public static string NormalizeSsid(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw))
                return null;
            var s = raw.Trim();
            if (s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\""))
                s = s.Substring(1, s.Length - 2);
            s = s.Trim();
            if (s.Length == 0 || string.Equals(s, "<unknown ssid>", StringComparison.OrdinalIgnoreCase))
                return null;
            return s;
        }

        /// <summary>
        /// Builds a standard WiFi-join QR payload: <c>WIFI:T:WPA;S:&lt;ssid&gt;;P:&lt;password&gt;;;</c>.
        /// </summary>
        public static string BuildWifiQrPayload(string ssid, string password)
        {
            var normalized = NormalizeSsid(ssid);
            if (normalized == null)
                return string.Empty;
            return "WIFI:T:WPA;S:" + EscapeWifiQrValue(normalized) + ";P:" + EscapeWifiQrValue(password ?? string.Empty) + ";;";
        }

        /// <summary>
        /// Builds the server QR payload: the <c>WIFI:</c> field set plus a trailing <c>URL:</c>
        /// segment, so one scan can carry both the join credentials and the server URL. Without
        /// a usable SSID, only the versioned URL is returned.
        /// </summary>
        public static string BuildServerQrPayload(string ssid, string password, string url)
        {
            var versioned = AppendProtocolVersion(url);
            var normalizedSsid = NormalizeSsid(ssid);
            if (normalizedSsid == null)
                return versioned;
            return BuildWifiQrPayload(normalizedSsid, password) + UrlTag + versioned;
        }

        /// <summary>
        /// Sets <c>pv</c> to the current protocol version if not already present.
        /// </summary>
        public static string AppendProtocolVersion(string url)
        {
            if (url.Contains("pv="))
                return url;
            var separator = url.Contains("?") ? "&" : "?";
            return url + separator + VersionParam + "=" + StreamProtocolVersion;
        }

        /// <summary>
        /// Parses a scanned QR code. Accepted input shapes:
        /// <list type="bullet">
        /// <item><c>WIFI:...;;URL:&lt;url&gt;</c> (WiFi join plus URL)</item>
        /// <item><c>http://...</c>/<c>https://...</c> (URL only)</item>
        /// <item><c>&lt;ssid&gt;</c> (SSID only; the password is derived)</item>
        /// </list>
        /// For the URL-bearing shapes, also extracts the <c>pv</c> protocol version (see
        /// <see cref="ExtractProtocolVersion(string)"/>).
        /// </summary>
        public static ParsedQr ParseServerQr(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw))
                return null;
            var trimmed = raw.Trim();

            if (trimmed.StartsWith("WIFI:"))
            {
                var urlSep = ";;" + UrlTag;
                var sepIndex = trimmed.IndexOf(urlSep, StringComparison.Ordinal);
                if (sepIndex >= 0)
                {
                    var wifiPart = trimmed.Substring(0, sepIndex + 2); // keep the ";;" terminator
                    var url = trimmed.Substring(sepIndex + 2 + UrlTag.Length);
                    var ssid = ExtractWifiField(wifiPart, "S:");
                    var password = ExtractWifiField(wifiPart, "P:");
                    if (!string.IsNullOrEmpty(ssid) && !string.IsNullOrEmpty(url))
                        return new ParsedQr(ssid, password, url, ExtractProtocolVersion(url));
                }
                else
                {
                    var ssid = ExtractWifiField(trimmed, "S:");
                    if (!string.IsNullOrEmpty(ssid))
                        return new ParsedQr(ssid, ExtractWifiField(trimmed, "P:"), null, Unversioned);
                }
            }
            else if (trimmed.StartsWith("http://") || trimmed.StartsWith("https://"))
            {
                return new ParsedQr(null, null, trimmed, ExtractProtocolVersion(trimmed));
            }

            var normalized = NormalizeSsid(trimmed);
            if (normalized != null)
                return new ParsedQr(normalized, DerivePassword(normalized), null, Unversioned);
            return null;
        }

        /// <summary>
        /// Reads a <c>pv=</c> protocol version out of a URL, e.g. <c>http://10.0.0.5:8765/?pv=3</c>
        /// returns <c>3</c>. Returns <see cref="Unversioned"/> if no such parameter is present.
        /// </summary>
        private static int ExtractProtocolVersion(string url)
        {
            if (string.IsNullOrEmpty(url))
                return Unversioned;
            var idx = url.IndexOf(VersionParam + "=", StringComparison.Ordinal);
            if (idx < 0)
                return Unversioned;
            var start = idx + VersionParam.Length + 1;
            var end = start;
            while (end < url.Length && char.IsDigit(url[end]))
                end++;
            if (end == start)
                return Unversioned;
            return int.TryParse(url.Substring(start, end - start), out var version) ? version : Unversioned;
        }

        private static string ExtractWifiField(string wifiQr, string fieldPrefix)
        {
            var idx = wifiQr.IndexOf(";" + fieldPrefix, StringComparison.Ordinal);
            if (idx >= 0)
                idx += 1 + fieldPrefix.Length;
            else if (wifiQr.StartsWith("WIFI:" + fieldPrefix, StringComparison.Ordinal))
                idx = "WIFI:".Length + fieldPrefix.Length;
            else
                return null;
            if (idx >= wifiQr.Length)
                return null;

            var sb = new StringBuilder();
            var i = idx;
            while (i < wifiQr.Length)
            {
                var c = wifiQr[i];
                if (c == '\\' && i + 1 < wifiQr.Length)
                {
                    sb.Append(wifiQr[i + 1]);
                    i += 2;
                }
                else if (c == ';')
                {
                    break;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }

            var value = sb.ToString();
            return value.Length == 0 ? null : value;
        }

        private static string EscapeWifiQrValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (c == '\\' || c == ';' || c == ',' || c == ':' || c == '"')
                    sb.Append('\\');
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Deterministic default password for an SSID: 8 lowercase hex characters computed
        /// from at most the first 33 characters of the SSID.
        /// </summary>
        public static string DerivePassword(string ssid)
        {
            var hash = 0x69717151u;
            var count = Math.Min(ssid.Length, 33);
            for (var i = 0; i < count; i++)
            {
                hash ^= (byte)ssid[i];
                for (var bit = 0; bit < 8; bit++)
                {
                    var mask = (hash & 1u) != 0 ? 0xFFFFFFFFu : 0u;
                    hash = (hash >> 1) ^ (0xEDB88320u & mask);
                }
            }

            return hash.ToString("x8");
        }

        public sealed class ParsedQr
        {
            public string Ssid { get; }
            public string Password { get; }
            public string Url { get; }

            /// <summary>
            /// The <c>pv</c> protocol version the URL is tagged with
            /// (<see cref="Unversioned"/> when absent, e.g. a plain <c>&lt;ssid&gt;</c> shape
            /// with no URL at all).
            /// </summary>
            public int ProtocolVersion { get; }

            public ParsedQr(string ssid, string password, string url, int protocolVersion)
            {
                Ssid = ssid;
                Password = password;
                Url = url;
                ProtocolVersion = protocolVersion;
            }

            public bool HasWifi => !string.IsNullOrEmpty(Ssid);

            /// <summary>
            /// True when the server announced a newer protocol version than this client
            /// understands. False on a same-version or unversioned QR.
            /// </summary>
            public bool RequiresViewerUpdate() => ProtocolVersion > StreamProtocolVersion;
        }
    }
}
