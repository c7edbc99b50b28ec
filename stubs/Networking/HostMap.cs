// Stand-in helper for the web requests (UnityWebRequest, WWW; Unity's networking is not here): maps
// the hosts the game names to local servers. Setting GAME_HOST_MAP, e.g.
// "games.example=127.0.0.1:5080,other.example=localhost:6000", is read at every request; without
// it games.example goes to 127.0.0.1:5080. A mapped host is called over http; loopback hosts are
// called as they are; any other host is never called.
using System;
using System.Collections.Generic;

namespace StandIns
{
    internal static class HostMap
    {
        public const string Setting = "GAME_HOST_MAP";
        private const string DefaultMap = "games.example=127.0.0.1:5080";

        /// <summary>
        /// The URL to call for url, or null when its host may not be called.
        /// </summary>
        public static Uri Resolve(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                return null;
            }
            string target;
            if (Map().TryGetValue(uri.Host, out target))
            {
                return new Uri("http://" + target + uri.PathAndQuery);
            }
            return uri.IsLoopback ? uri : null;
        }

        private static Dictionary<string, string> Map()
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string setting = Environment.GetEnvironmentVariable(Setting);
            foreach (string entry in (DefaultMap + "," + setting).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = entry.Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim().Length > 0 && pair[1].Trim().Length > 0)
                {
                    map[pair[0].Trim()] = pair[1].Trim();
                }
            }
            return map;
        }
    }
}
