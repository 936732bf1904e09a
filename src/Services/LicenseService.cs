/*
 * Checks a licence by a challenge and response over HTTP. IsValid makes a challenge of the app id
 * plus 124 random digits, XORs it with the client key and posts it; the server must answer with
 * three lines. The second line XORed with the server key must give back the exact challenge, and
 * the first line must pass Titers. Network or format failures come back as empty strings, which
 * can never match the challenge, so IsValid then returns false.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using AutoUpdaterDotNET;

namespace ScoreboardRENNOBEXStats.Services
{
    public class LicenseService
    {
        private const string id = "APP_ID";
        private const string privateKeyClient = "CLIENT_KEY_PLACEHOLDER";
        private const string privateKeyServer = "SERVER_KEY_PLACEHOLDER";

        /// <summary>
        /// XOR is its own inverse, so a reply produced with the matching key restores rand exactly;
        /// &amp;&amp; skips Titers when that match fails, so an empty key from a failed request is
        /// never parsed.
        /// </summary>
        public bool IsValid()
        {
            var rand = id + RandomString(124);
            var kliyent = XorIt(privateKeyClient, rand);
            var license = GetLicense(kliyent);
            var key = license.key;
            var kliyent2 = license.kliyent;
            var server = XorIt(privateKeyServer, kliyent2);

            return rand.Equals(server) && Titers(key);
        }

        /// <summary>
        /// Falls back to the second endpoint when the first returns nothing; any reply that is not
        /// exactly three newline-separated parts, including one with a trailing newline, yields
        /// three empty strings.
        /// </summary>
        private static (string key, string kliyent, string server) GetLicense(string keyEncrypted)
        {
            var data = "id=" + id + "&key=" + keyEncrypted;

            var response = Post("http://key.license-server.example/ajax/check.php", data);
            if (string.IsNullOrWhiteSpace(response)) response = Post("http://key2.license-server.example/ajax/check.php", data);

            if (string.IsNullOrWhiteSpace(response)) return ("", "", "");

            var resp = response.Split('\n');
            if (resp.Length != 3) return ("", "", "");

            return (resp[0], resp[1], resp[2]);
        }

        /// <summary>
        /// Posts form data with a 100-second timeout and reads the reply in 256-char chunks until
        /// Read returns 0; every exception is swallowed and whatever text was read so far is
        /// returned, possibly empty.
        /// </summary>
        private static string Post(string url, string data)
        {
            var response = string.Empty;

            try
            {
                var webRequest = WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.Timeout = 100000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                var byteArray = Encoding.UTF8.GetBytes(data);
                webRequest.ContentLength = byteArray.Length;
                var newStream = webRequest.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length); //Write the data
                newStream.Close();

                var sr = new System.IO.StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.UTF8);
                var Buffer = new char[256];
                var count = sr.Read(Buffer, 0, 256);
                while (count > 0)
                {
                    var TempStr = new string(Buffer, 0, count);
                    response += TempStr.ToString();
                    count = sr.Read(Buffer, 0, 256);
                }
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// The key needs a leading digit n and at least 66 chars; it passes when its second char
        /// equals char n of the 64-char slice starting at index 2, e.g. "3x" followed by a slice
        /// whose fourth char is 'x'.
        /// </summary>
        private static bool Titers(string str)
        {
            var b = false;
            var num = short.Parse(str[0].ToString());
            if (str.Substring(2, 64)[num].Equals(str[1])) b = true;

            return b;
        }

        /// <summary>
        /// Each of the length chars is a digit chosen with the cryptographic random generator.
        /// </summary>
        private static string RandomString(int length)
        {
            return new string(Enumerable.Repeat("0123456789", length)
                .Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray());
        }

        /// <summary>
        /// XORs each input char with the key char at the same position, repeating the key as
        /// needed; the output has the input's length.
        /// </summary>
        private static string XorIt(string key, string input)
        {
            var output = new StringBuilder();
            for (var i = 0; i < input.Length; i++)
                output.Append((char) (input[i] ^ key[i % key.Length]));

            return output.ToString();
        }
    }
}
