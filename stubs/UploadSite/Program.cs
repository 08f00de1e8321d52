// Stands in for the upload site that UploadToAuthorSTREAM talks to (it cannot be reached from here):
// its web service (SOAP 1.1, document/literal, the six operations the proxy in
// WelteVan.Lite/authorSTREAMWebService/Reference.cs sends), its register and forgot-password
// pages, the pages of uploaded presentations, and a folder of static files (GET of any other path).
// The FTP server whose root it shares is Debian's python3-pyftpdlib (see start.sh).
// Listens on 127.0.0.1 only.
//
// mono UploadSite.exe --port N --ftp-port N --ftp-root DIR --ftp-user U --ftp-pass P
//     --account NAME:PASSWORD [--user EMAIL:PASSWORD]... [--category ID:NAME]... [--static DIR] [--state FILE]
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace UploadSite
{
    class Program
    {
        const string Ns = "http://tempuri.org/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string UploadDir = "uploads";

        int port, ftpPort;
        string ftpRoot, ftpUser, ftpPass, staticDir, stateFile, account, accountPassword;
        readonly List<string[]> users = new List<string[]>();          // index + 1 = user id; {email, password}
        readonly DataTable categories = new DataTable("Categories");
        readonly Dictionary<int, string[]> issued = new Dictionary<int, string[]>(); // id -> {userId, title, uniqueName}
        readonly Dictionary<int, List<int>> uploaded = new Dictionary<int, List<int>>(); // user id -> ids
        int lastId;

        static int Main(string[] args)
        {
            try
            {
                new Program(args).Run();
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        Program(string[] args)
        {
            categories.Columns.Add("CategoryID", typeof(int));
            categories.Columns.Add("CategoryName", typeof(string));
            categories.PrimaryKey = new[] { categories.Columns[0] };
            categories.Columns[1].Unique = true;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--port": port = int.Parse(v); break;
                    case "--ftp-port": ftpPort = int.Parse(v); break;
                    case "--ftp-root": ftpRoot = Path.GetFullPath(v); break;
                    case "--ftp-user": ftpUser = v; break;
                    case "--ftp-pass": ftpPass = v; break;
                    case "--static": staticDir = Path.GetFullPath(v); break;
                    case "--state": stateFile = v; break;
                    case "--account": account = Before(v); accountPassword = After(v); break;
                    case "--user": users.Add(new[] { Before(v), After(v) }); break;
                    case "--category": categories.Rows.Add(int.Parse(Before(v)), After(v)); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            if (port == 0 || ftpPort == 0 || ftpRoot == null || ftpUser == null || ftpPass == null || account == null)
                throw new ArgumentException("usage: UploadSite.exe --port N --ftp-port N --ftp-root DIR --ftp-user U --ftp-pass P --account NAME:PASSWORD [--user EMAIL:PASSWORD]... [--category ID:NAME]... [--static DIR] [--state FILE]");
            categories.AcceptChanges();
            // new ids follow those already handed out (their folders stay under the FTP root)
            foreach (string folder in Directory.CreateDirectory(Path.Combine(ftpRoot, UploadDir)).GetDirectories().Select(d => d.Name))
                if (int.TryParse(folder, out int used)) lastId = Math.Max(lastId, used);
            // state file: one line "userId presentationId" for each upload that arrived
            if (stateFile != null && File.Exists(stateFile))
                foreach (string line in File.ReadAllLines(stateFile).Where(l => l.Trim() != ""))
                {
                    string[] p = line.Split(' ');
                    Remember(int.Parse(p[0]), int.Parse(p[1]));
                }
        }

        static string Before(string v) { int i = v.IndexOf(':'); return i < 0 ? v : v.Substring(0, i); }
        static string After(string v) { int i = v.IndexOf(':'); return i < 0 ? "" : v.Substring(i + 1); }

        void Remember(int userId, int id)
        {
            if (!uploaded.ContainsKey(userId)) uploaded[userId] = new List<int>();
            if (!uploaded[userId].Contains(id)) uploaded[userId].Add(id);
            lastId = Math.Max(lastId, id);
        }

        void Run()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Upload site listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try { Send(context.Response, 500, "text/plain", ex.Message); } catch { }
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            Console.WriteLine(request.HttpMethod + " " + path);
            if (request.HttpMethod == "POST" && path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
            {
                Soap(request, context.Response);
                return;
            }
            if (request.HttpMethod != "GET" && request.HttpMethod != "HEAD")
            {
                Send(context.Response, 405, "text/plain", "Method not allowed");
                return;
            }
            string page = path.TrimStart('/');
            // Both account pages here only show a note and change nothing, since accounts come
            // only from the --user options given at start; the real site's sign-up and
            // forgot-password pages act on its accounts.
            if (page.Equals("register.aspx", StringComparison.OrdinalIgnoreCase))
                Send(context.Response, 200, "text/html", Html("Sign up", "Ask the site's keeper to add your e-mail address and password to the site's accounts."));
            else if (page.Equals("forgotpassword.aspx", StringComparison.OrdinalIgnoreCase))
                Send(context.Response, 200, "text/html", Html("Forgot password", "Ask the site's keeper for the password of your account."));
            else if (page.StartsWith("presentation/"))
                Presentation(page.Substring("presentation/".Length), context.Response);
            else
                StaticFile(page, context.Response);
        }

        static string Html(string title, string body)
        {
            return "<html><head><title>" + WebUtility.HtmlEncode(title) + "</title></head><body><h1>" + WebUtility.HtmlEncode(title) + "</h1><p>" + WebUtility.HtmlEncode(body) + "</p></body></html>";
        }

        void Presentation(string uniqueName, HttpListenerResponse response)
        {
            foreach (KeyValuePair<int, string[]> p in issued)
                if (p.Value[2] == uniqueName && File.Exists(ZipPath(p.Key)))
                {
                    Send(response, 200, "text/html", Html(p.Value[1], "Presentation " + p.Key + ", " + new FileInfo(ZipPath(p.Key)).Length + " bytes."));
                    return;
                }
            Send(response, 404, "text/plain", "Not found");
        }

        void StaticFile(string page, HttpListenerResponse response)
        {
            string file = staticDir == null ? null : Path.GetFullPath(Path.Combine(staticDir, page));
            if (file == null || !file.StartsWith(staticDir + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Send(response, 404, "text/plain", "Not found");
                return;
            }
            string type = file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml"
                : file.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? "text/html"
                : "application/octet-stream";
            Send(response, 200, type, File.ReadAllBytes(file));
        }

        static void Send(HttpListenerResponse response, int status, string type, string body)
        {
            Send(response, status, type + "; charset=utf-8", new UTF8Encoding(false).GetBytes(body));
        }

        static void Send(HttpListenerResponse response, int status, string type, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        string ZipPath(int id)
        {
            return Path.Combine(Path.Combine(Path.Combine(ftpRoot, UploadDir), id.ToString()), id + ".zip");
        }

        class Fault : Exception
        {
            public Fault(string message) : base(message) { }
        }

        void Soap(HttpListenerRequest request, HttpListenerResponse response)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.XmlResolver = null;
            envelope.Load(request.InputStream);
            XmlNamespaceManager nm = new XmlNamespaceManager(envelope.NameTable);
            nm.AddNamespace("soap", SoapNs);
            XmlElement operation = envelope.SelectSingleNode("/soap:Envelope/soap:Body/*", nm) as XmlElement;
            string name = operation == null ? "" : operation.LocalName;
            StringBuilder xml = new StringBuilder();
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.OmitXmlDeclaration = true;
            int status = 200;
            using (XmlWriter w = XmlWriter.Create(xml, ws))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                try
                {
                    if (operation == null || operation.NamespaceURI != Ns)
                        throw new Fault("Unknown operation " + name);
                    StringBuilder result = new StringBuilder();
                    using (XmlWriter rw = XmlWriter.Create(result, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
                        Answer(name, operation, rw);
                    w.WriteStartElement(name + "Response", Ns);
                    w.WriteRaw(result.ToString());
                    w.WriteEndElement();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  fault: " + ex.Message);
                    status = 500;
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", (ex is Fault ? "soap:Client" : "soap:Server"));
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            Send(response, status, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
        }

        static string Field(XmlElement operation, string name)
        {
            XmlNode node = operation.GetElementsByTagName(name, Ns).Cast<XmlNode>().FirstOrDefault();
            return node == null ? "" : node.InnerText;
        }

        static int IntField(XmlElement operation, string name)
        {
            int value;
            return int.TryParse(Field(operation, name), out value) ? value : 0;
        }

        void CheckAccount(XmlElement operation)
        {
            if (Field(operation, "EncAccountName") != account || Field(operation, "EncAccountPassword") != accountPassword)
                throw new Fault("The service account is not valid.");
        }

        void Answer(string name, XmlElement op, XmlWriter w)
        {
            switch (name)
            {
                case "Authenticate":
                    {
                        CheckAccount(op);
                        string email = Field(op, "EncUserName"), password = Field(op, "EncUserPassword");
                        int userId = users.FindIndex(u => u[0].Equals(email, StringComparison.OrdinalIgnoreCase) && u[1] == password) + 1;
                        Console.WriteLine("  " + email + " -> " + userId);
                        w.WriteElementString("AuthenticateResult", Ns, userId.ToString());
                        break;
                    }
                case "GetUserPresentations":
                    {
                        int userId = IntField(op, "userId");
                        DataTable table = new DataTable("Presentations");
                        table.Columns.Add("PresentationID", typeof(int));
                        table.Columns.Add("Title", typeof(string));
                        if (uploaded.ContainsKey(userId))
                            foreach (int id in uploaded[userId])
                                table.Rows.Add(id, issued.ContainsKey(id) ? issued[id][1] : "");
                        WriteDataSet(w, "GetUserPresentationsResult", table);
                        break;
                    }
                case "GetCategories":
                    CheckAccount(op);
                    WriteDataSet(w, "GetCategoriesResult", categories.Copy());
                    break;
                case "RequestUpload":
                    {
                        CheckAccount(op);
                        int userId = IntField(op, "UserId");
                        if (userId < 1 || userId > users.Count)
                            throw new Fault("Unknown user " + userId + ".");
                        if (categories.Rows.Find(IntField(op, "CategoryID")) == null)
                            throw new Fault("Unknown category " + Field(op, "CategoryID") + ".");
                        string title = Field(op, "Title");
                        int id = ++lastId;
                        string uniqueName = new string(title.Select(c => char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : '-').ToArray()).Trim('-') + "-" + id;
                        issued[id] = new[] { userId.ToString(), title, uniqueName };
                        Console.WriteLine("  " + title + " (" + Field(op, "FileName") + ") -> " + id);
                        w.WriteStartElement("RequestUploadResult", Ns);
                        w.WriteElementString("FTPUserName", Ns, ftpUser);
                        w.WriteElementString("FTPPassword", Ns, ftpPass);
                        w.WriteElementString("FTPPath", Ns, "ftp://127.0.0.1:" + ftpPort + "/" + UploadDir);
                        w.WriteElementString("PresentationID", Ns, id.ToString());
                        w.WriteElementString("PresentationUrl", Ns, "http://127.0.0.1:" + port + "/presentation/" + uniqueName);
                        w.WriteElementString("PresentationUniqueName", Ns, uniqueName);
                        w.WriteEndElement();
                        break;
                    }
                case "FtpRequestCompleted":
                    {
                        CheckAccount(op);
                        int id = IssuedId(op);
                        if (!File.Exists(ZipPath(id)))
                            throw new Fault("The file " + UploadDir + "/" + id + "/" + id + ".zip has not arrived.");
                        int userId = int.Parse(issued[id][0]);
                        bool known = uploaded.ContainsKey(userId) && uploaded[userId].Contains(id);
                        Remember(userId, id);
                        if (stateFile != null && !known)
                            File.AppendAllText(stateFile, userId + " " + id + "\n");
                        break;
                    }
                case "GetContentStatus":
                    {
                        CheckAccount(op);
                        int id = IssuedId(op);
                        w.WriteElementString("GetContentStatusResult", Ns, File.Exists(ZipPath(id)) ? "true" : "false");
                        break;
                    }
                default:
                    throw new Fault("Unknown operation " + name);
            }
        }

        int IssuedId(XmlElement op)
        {
            int id = IntField(op, "PresentationID");
            if (!issued.ContainsKey(id))
                throw new Fault("Unknown presentation " + id + ".");
            return id;
        }

        static void WriteDataSet(XmlWriter w, string element, DataTable table)
        {
            DataSet dataSet = new DataSet("NewDataSet");
            dataSet.Tables.Add(table);
            dataSet.AcceptChanges();
            w.WriteStartElement(element, Ns);
            dataSet.WriteXmlSchema(w);
            dataSet.WriteXml(w, XmlWriteMode.DiffGram);
            w.WriteEndElement();
        }
    }
}
