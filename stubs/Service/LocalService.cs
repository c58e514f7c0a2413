// Stand-in for the account SOAP service, the badge server, the alert text host and the IP-to-country lookup: one small local service for runs and tests on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace StandInService
{
    public class LocalService
    {
        public class Account
        {
            public string Email, Password, DateOfBirth, Language, Country, AccountId, Title;
            public string OptIn, OptInLanguage;
            public List<string> Badges = new List<string>();
        }

        const string AmsNs = "http://www.ralratia.com/SE/AMS";
        const string SeNs = "http://www.ralratia.com/SE";
        static readonly Regex EmailFormat = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        static readonly Dictionary<string, string> CountryByPrefix = new Dictionary<string, string> {
            { "127.", "US" }, { "24.", "US" }, { "81.2.", "GB" }, { "2.16.", "FR" }, { "5.10.", "DE" },
            { "80.196.", "DK" }, { "145.0.", "NL" }, { "189.2.", "MX" }, { "1.128.", "AU" }, { "24.200.", "CA" },
        };

        public Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        readonly Dictionary<string, string> tickets = new Dictionary<string, string>();  // ticket -> email
        int nextAccountId = 100001;
        HttpListener listener;

        public string BaseUrl { get; private set; }

        public static LocalService Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            LocalService service = new LocalService();
            service.BaseUrl = "http://127.0.0.1:" + port;
            service.listener = new HttpListener();
            service.listener.Prefixes.Add(service.BaseUrl + "/");
            service.listener.Start();
            Thread loop = new Thread(service.Loop) { IsBackground = true, Name = "LocalService" };
            loop.Start();
            return service;
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string raw = request.RawUrl ?? "/";
            int q = raw.IndexOf('?');
            string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q)).ToLowerInvariant();
            string query = q < 0 ? "" : raw.Substring(q + 1);
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();

            int status = 200; string type; string text;
            try
            {
                if (request.HttpMethod == "POST" && path.StartsWith("/cls/") && path.EndsWith(".asmx"))
                { Soap(path, body, out status, out text); type = "text/xml; charset=utf-8"; }
                else if (request.HttpMethod == "POST" && path == "/badges/grant")
                { Badges(body, out status, out text); type = status == 200 ? "application/json" : "text/plain"; }
                else if (request.HttpMethod == "GET" && path == "/dimensions.txt")
                { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Service", "alert.txt")); type = "text/plain; charset=utf-8"; }
                else if (request.HttpMethod == "GET" && path == "/geo.json")
                { text = Geo(query); type = "application/json"; }
                else
                { status = 404; text = "Not found"; type = "text/plain"; }
            }
            catch (Exception e)
            {
                status = 500; text = "Stand-in service error: " + e.Message; type = "text/plain";
            }
            Reply(context, status, type, text);
        }

        void Reply(HttpListenerContext context, int status, string type, string text)
        {
            Console.WriteLine("[service] " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + status);
            byte[] bytes = new UTF8Encoding(false).GetBytes(text);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = type;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        // ---- Account SOAP service ----

        void Soap(string path, string body, out int status, out string text)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.LoadXml(body); }
            catch (Exception) { Fault("Server was unable to read request", out status, out text); return; }

            Func<string, string> field = name => { XmlNode n = doc.SelectSingleNode("//*[local-name()='" + name + "']"); return n == null ? null : n.InnerText.Trim(); };
            status = 200;
            lock (Accounts)
            {
                if (path == "/cls/wbaccountmanagement.asmx" && field("CreateAccount") != null)
                {
                    string email = field("WbEmail") ?? "";
                    if (!EmailFormat.IsMatch(email)) { Fault("The provided e-mail address was not in the expected format", out status, out text); return; }
                    if (Accounts.ContainsKey(email.ToLowerInvariant())) { Fault("Ralratia.Ams.AlreadyExistsException: An account already exists for this e-mail", out status, out text); return; }
                    Accounts[email.ToLowerInvariant()] = new Account {
                        Email = email, Password = field("Password") ?? "", DateOfBirth = field("DateOfBirth"),
                        Language = field("PrimaryLanguage"), Country = field("Country"), Title = field("title"), AccountId = (nextAccountId++).ToString() };
                    text = Envelope("<CreateAccountResponse xmlns=\"" + AmsNs + "\"><CreateAccountResult>true</CreateAccountResult></CreateAccountResponse>");
                }
                else if (path == "/cls/wbauthentication.asmx" && field("AuthenticateWbid") != null)
                {
                    string email = field("wbEmail") ?? "";
                    Account account;
                    if (!Accounts.TryGetValue(email.ToLowerInvariant(), out account)) { Fault("An object of type 'RealmedAccount' with key 'WBID:" + email + "' was not found", out status, out text); return; }
                    if (account.Password != (field("password") ?? "")) { Fault("Authentication failure", out status, out text); return; }
                    string ticket = Guid.NewGuid().ToString("N");
                    tickets[ticket] = account.Email.ToLowerInvariant();
                    text = Envelope("<AuthenticateWbidResponse xmlns=\"" + AmsNs + "\"><AuthenticateWbidResult>" + ticket + "</AuthenticateWbidResult></AuthenticateWbidResponse>");
                }
                else if (path == "/cls/wbsubscriptionmanagement.asmx" && field("GetSubscriptionInformation") != null)
                {
                    Account account = ByTicket(field("consoleTicket"));
                    if (account == null) { Fault("The provided ticket was not valid", out status, out text); return; }
                    text = Envelope("<GetSubscriptionInformationResponse xmlns=\"" + AmsNs + "\"><GetSubscriptionInformationResult><AccountId>" + account.AccountId + "</AccountId></GetSubscriptionInformationResult></GetSubscriptionInformationResponse>");
                }
                else if (path == "/cls/optin.asmx" && field("SetOptIn") != null)
                {
                    Account account = ByTicket(field("consoleTicket"));
                    if (account == null) { Fault("The provided ticket was not valid", out status, out text); return; }
                    account.OptIn = field("optInStatus");
                    account.OptInLanguage = field("LanguageCode");
                    text = Envelope("<SetOptInResponse xmlns=\"" + SeNs + "\"><SetOptInResult>true</SetOptInResult></SetOptInResponse>");
                }
                else Fault("Server was unable to read request", out status, out text);
            }
        }

        Account ByTicket(string ticket)
        {
            string email; Account account;
            if (ticket == null || !tickets.TryGetValue(ticket, out email)) return null;
            return Accounts.TryGetValue(email, out account) ? account : null;
        }

        static string Envelope(string inner)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" "
                + "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + inner + "</soap:Body></soap:Envelope>";
        }

        static void Fault(string message, out int status, out string text)
        {
            status = 500;
            text = Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + message.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</faultstring><detail /></soap:Fault>");
        }

        // ---- Badge server ----

        void Badges(string body, out int status, out string text)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) form[Decode(pair.Substring(0, eq))] = Decode(pair.Substring(eq + 1));
            }
            string id, ids;
            form.TryGetValue("account_id", out id);
            form.TryGetValue("badge_ids", out ids);
            lock (Accounts)
            {
                Account account = Accounts.Values.FirstOrDefault(a => a.AccountId == id);
                if (account == null) { status = 404; text = "Unknown account_id"; return; }
                foreach (string badge in (ids ?? "").Split(','))
                    if (badge.Trim() != "" && !account.Badges.Contains(badge.Trim())) account.Badges.Add(badge.Trim());
                status = 200;
                text = JsonSerializer.Serialize(new { badges = account.Badges.Select(b => new Dictionary<string, string> { { "badge_id", b } }).ToList() });
            }
        }

        static string Decode(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

        // ---- IP-to-country lookup ----

        static string Geo(string query)
        {
            string host = "";
            foreach (string pair in query.Split('&'))
                if (pair.StartsWith("host=", StringComparison.OrdinalIgnoreCase)) host = Decode(pair.Substring(5));
            host = host.Trim();
            string best = "", country = "";
            foreach (KeyValuePair<string, string> entry in CountryByPrefix)
                if (host.StartsWith(entry.Key, StringComparison.Ordinal) && entry.Key.Length > best.Length) { best = entry.Key; country = entry.Value; }
            return JsonSerializer.Serialize(new { data = new { geo = new { host = host, country_code = country } } });
        }
    }
}
