// Stand-in for a SharePoint server: a loopback HttpListener answering the SOAP operations (Webs,
// SiteData, Lists, Versions, UserGroup, Copy) and FrontPage RPC methods that the SharePoint
// connector (part 002) sends, over the in-memory Store. Basic authentication against its users.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace SharePointStandIn
{
    public partial class SharePointServer
    {
        /// <summary>
        /// Listens on loopback with HttpListener and checks Basic credentials against the Store's
        /// users. It then passes each request, under the Store's lock, to the SOAP dispatcher for
        /// paths ending in .asmx or to the FrontPage RPC handler otherwise. A SOAP body is
        /// dispatched on the local name of the first element inside Body, and the answer is a
        /// hand-built envelope; a Fault becomes a SOAP fault with status 500. List items are read
        /// through CAML filtering and ID-based paging, and written through New and Update batch
        /// methods.
        /// </summary>
        const string S = "http://schemas.microsoft.com/sharepoint/soap/";
        const string D = "http://schemas.microsoft.com/sharepoint/soap/directory/";
        public readonly Store Store = new Store();
        HttpListener listener;
        Thread thread;
        public string Url { get; private set; }

        /// <summary>Args: --web "/url=Title" (first is the root), --lib "/web/Lib[=PictureLibrary]", --user "DOM\name:password[:Display Name]".</summary>
        public SharePointServer(string[] args)
        {
            // Users first: a web or library records the first user as its author when it is added.
            foreach (bool users in new[] { true, false })
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if ((args[i] == "--user") != users) continue;
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--web":
                        int eq = v.IndexOf('=');
                        Store.AddWeb(v.Substring(0, eq).TrimEnd('/'), v.Substring(eq + 1));
                        break;
                    case "--lib":
                        string[] l = v.Split('=');
                        Store.AddLibrary(l[0], l.Length > 1 ? l[1] : "DocumentLibrary");
                        break;
                    case "--user":
                        string[] u = v.Split(':');
                        Store.AddUser(u[0], u[1], u.Length > 2 ? u[2] : u[0].Substring(u[0].IndexOf('\\') + 1));
                        break;
                    default:
                        throw new ArgumentException("unknown option " + args[i]);
                }
            }
            if (Store.Webs.Count == 0) Store.AddWeb("", "Site");
        }

        /// <summary>Starts on 127.0.0.1; port 0 takes a free one.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                User user = Authenticate(ctx.Request.Headers["Authorization"]);
                if (user == null)
                {
                    ctx.Response.StatusCode = 401;
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                    ctx.Response.Close();
                    return;
                }
                byte[] body;
                using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                int vti = path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase);
                byte[] reply;
                string type = "text/xml; charset=utf-8";
                int status = 200;
                lock (Store.Lock)
                {
                    if (path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        reply = Soap(path.Substring(0, vti), path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant(), body, user, out status);
                    }
                    else
                    {
                        reply = Rpc(path.Substring(0, vti), body, user);
                        type = "application/x-vermeer-rpc";
                    }
                }
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
            }
        }

        User Authenticate(string header)
        {
            // Only Basic credentials are checked here; a header with any other scheme, such as
            // NTLM or Negotiate, which SharePoint accepts, counts as no user and gets a 401.
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            int colon = pair.IndexOf(':');
            string name = pair.Substring(0, colon), pwd = pair.Substring(colon + 1);
            return Store.Users.FirstOrDefault(u => u.Password == pwd &&
                (string.Equals(u.Login, name, StringComparison.OrdinalIgnoreCase) || string.Equals(u.Login.Substring(u.Login.IndexOf('\\') + 1), name, StringComparison.OrdinalIgnoreCase)));
        }

        // ---- SOAP ----

        class Fault : Exception
        {
            public Fault(string message) : base(message) { }
        }

        static string X(string s) { return SecurityElement.Escape(s ?? ""); }

        byte[] Soap(string webUrl, string service, byte[] body, User user, out int status)
        {
            var doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(body));
            XmlElement op = doc.DocumentElement.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body").ChildNodes.OfType<XmlElement>().First();
            Func<string, XmlElement> arg = n => op.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == n);
            Func<string, string> text = n => { var e = arg(n); return e == null ? null : e.InnerText; };
            Web web = Store.Webs.FirstOrDefault(w => string.Equals(w.Url, webUrl, StringComparison.OrdinalIgnoreCase));
            string ns = service == "usergroup.asmx" ? D : S;
            string result;
            status = 200;
            try
            {
                if (web == null) throw new Fault("The web " + webUrl + " does not exist.");
                result = Dispatch(web, op.LocalName, arg, text, user);
            }
            catch (Fault f)
            {
                status = 500;
                // The message goes in faultstring: Mono's WCF client reads any fault detail as ExceptionDetail.
                return Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + X(f.Message) + "</faultstring></soap:Fault>");
            }
            return Envelope("<" + op.LocalName + "Response xmlns=\"" + ns + "\">" + result + "</" + op.LocalName + "Response>");
        }

        static byte[] Envelope(string inner)
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + inner + "</soap:Body></soap:Envelope>");
        }

        static string Date(DateTime d) { return d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        string Dispatch(Web web, string op, Func<string, XmlElement> arg, Func<string, string> text, User user)
        {
            switch (op)
            {
                case "GetWebCollection":
                    string webs = string.Concat(Store.Webs.Where(w => w.Url != "" && Store.WebOf(w.Url.Substring(0, w.Url.LastIndexOf('/'))) == web)
                        .Select(w => "<Web Title=\"" + X(w.Title) + "\" Url=\"" + X(Url + w.Url) + "\"/>"));
                    return "<GetWebCollectionResult><Webs xmlns=\"" + S + "\"" + (webs == "" ? "/>" : ">" + webs + "</Webs>") + "</GetWebCollectionResult>";
                case "GetWeb":
                    // vWebs, vLists, vFPUrls and the role elements are always sent empty here,
                    // whereas SharePoint's SiteData GetWeb fills in the web's subwebs and lists.
                    return "<GetWebResult>0</GetWebResult><sWebMetadata><Title>" + X(web.Title) + "</Title><Description>" + X(web.Description) + "</Description><Author>" + X(web.Author.Name) + "</Author><LastModified>" + Date(web.Modified) + "</LastModified></sWebMetadata><vWebs/><vLists/><vFPUrls/><strRoles/><vRolesUsers/><vRolesGroups/>";
                case "GetListCollection":
                    // Only the web's document libraries are listed, each with BaseType
                    // DocumentLibrary and an empty Description, whereas SharePoint lists every
                    // list of the web with its own base type and description.
                    return "<GetListCollectionResult>0</GetListCollectionResult><vLists>" + string.Concat(web.Libraries.Select(l =>
                        "<_sList><InternalName>" + l.InternalName + "</InternalName><Title>" + X(l.Title) + "</Title><Description/><BaseType>DocumentLibrary</BaseType><BaseTemplate>" + l.Template +
                        "</BaseTemplate><DefaultViewUrl>" + X(l.RootFolder + "/Forms/AllItems.aspx") + "</DefaultViewUrl><LastModified>" + Date(l.Modified) + "</LastModified></_sList>")) + "</vLists>";
                case "GetSiteAndWeb":
                    {
                        string url = text("strUrl");
                        Web w = url.StartsWith(Url, StringComparison.OrdinalIgnoreCase) ? Store.WebOf(Uri.UnescapeDataString(url.Substring(Url.Length))) : null;
                        if (w == null) throw new Fault("Cannot find a web for " + url);
                        return "<GetSiteAndWebResult>0</GetSiteAndWebResult><strSite>" + X(Url) + "</strSite><strWeb>" + X(Url + w.Url) + "</strWeb>";
                    }
                case "GetUserCollectionFromSite":
                    return "<GetUserCollectionFromSiteResult><GetUserCollectionFromSite xmlns=\"" + D + "\"><Users>" + string.Concat(Store.Users.Select(u =>
                        "<User ID=\"" + u.Id + "\" Name=\"" + X(u.Name) + "\" LoginName=\"" + X(u.Login) + "\"/>")) + "</Users></GetUserCollectionFromSite></GetUserCollectionFromSiteResult>";
            }
            if (op == "CheckOutFile" || op == "CheckInFile" || op == "UndoCheckOut")
                return "<" + op + "Result>" + (CheckOp(op, text("pageUrl"), text("comment"), text("CheckinType"), user) ? "true" : "false") + "</" + op + "Result>";
            if (op == "GetVersions" || op == "DeleteVersion" || op == "DeleteAllVersions")
                return "<" + op + "Result>" + VersionsOp(web, op, text("fileName"), text("fileVersion")) + "</" + op + "Result>";
            if (op == "CopyIntoItemsLocal")
                return CopyOp(text("SourceUrl"), arg("DestinationUrls").ChildNodes.OfType<XmlElement>().Select(e => e.InnerText), user);
            Library lib = Store.LibraryById(web, text("listName") ?? text("strListName"));
            if (lib == null) throw new Fault("List does not exist.");
            switch (op)
            {
                case "GetList":
                    if (text("strListName") != null)
                        return "<GetListResult>0</GetListResult><sListMetadata><Title>" + X(lib.Title) + "</Title><Description/><BaseType>DocumentLibrary</BaseType><BaseTemplate>" + lib.Template + "</BaseTemplate><DefaultViewUrl>" +
                            X(lib.RootFolder + "/Forms/AllItems.aspx") + "</DefaultViewUrl><LastModified>" + Date(lib.Modified) + "</LastModified><Author>" + X(lib.Author.Name) + "</Author></sListMetadata><vProperties>" +
                            string.Concat(lib.Fields.Select(f => "<_sProperty><Name>" + X(f.Name) + "</Name><Title>" + X(f.DisplayName) + "</Title><Type>" + f.Type + "</Type></_sProperty>")) + "</vProperties>";
                    return "<GetListResult>" + ListXml(lib) + "</GetListResult>";
                case "GetListAndView":
                    return "<GetListAndViewResult><ListAndView xmlns=\"" + S + "\">" + ListXml(lib).Replace(" xmlns=\"" + S + "\"", "") + "<View Name=\"{" + lib.Id + "}\"><ViewFields>" +
                        string.Concat(lib.Fields.Where(f => f.Name == "LinkFilename" || f.Name == "Title" || f.Name == "Modified" || f.Name == "Editor" || !f.ReadOnly && f.Name != "FileLeafRef").Select(f => "<FieldRef Name=\"" + X(f.Name) + "\"/>")) + "</ViewFields></View></ListAndView></GetListAndViewResult>";
                case "UpdateList":
                    // Only newFields are applied here, and a field whose name already exists is
                    // skipped; updateFields and deleteFields, which SharePoint's UpdateList also
                    // takes, are ignored.
                    foreach (XmlElement f in arg("newFields").GetElementsByTagName("Field"))
                        if (!lib.Fields.Any(x => x.Name == f.GetAttribute("Name")))
                            lib.Fields.Add(new Field { Name = f.GetAttribute("Name"), DisplayName = f.GetAttribute("DisplayName"), Type = f.GetAttribute("Type") });
                    return "<UpdateListResult><Results xmlns=\"" + S + "\">" + ListXml(lib).Replace(" xmlns=\"" + S + "\"", "") + "</Results></UpdateListResult>";
                case "GetListItems":
                    return "<GetListItemsResult>" + ListItems(lib, arg("query"), arg("queryOptions"), text("rowLimit")) + "</GetListItemsResult>";
                case "UpdateListItems":
                    return "<UpdateListItemsResult><Results xmlns=\"" + S + "\">" + string.Concat(arg("updates").GetElementsByTagName("Method").OfType<XmlElement>().Select(m => UpdateItem(lib, (XmlElement)arg("updates").FirstChild, m, user)).ToArray()) + "</Results></UpdateListItemsResult>";
            }
            throw new Fault("Operation " + op + " is not supported.");
        }

        string ListXml(Library lib)
        {
            return "<List xmlns=\"" + S + "\" ID=\"" + lib.InternalName + "\" Title=\"" + X(lib.Title) + "\" BaseType=\"1\" RootFolder=\"" + X(lib.RootFolder) + "\"><Fields>" +
                string.Concat(lib.Fields.Select(f => "<Field Name=\"" + X(f.Name) + "\" StaticName=\"" + X(f.Name) + "\" DisplayName=\"" + X(f.DisplayName) + "\" Type=\"" + f.Type + "\"" + (f.ReadOnly ? " ReadOnly=\"TRUE\"" : "") + ">" +
                    (f.Choices.Count > 0 ? "<CHOICES>" + string.Concat(f.Choices.Select(c => "<CHOICE>" + X(c) + "</CHOICE>")) + "</CHOICES>" : "") + "</Field>")) + "</Fields></List>";
        }

        /// <summary>The value a CAML FieldRef reads, as the row shows it without its "id;#".</summary>
        static string Value(Item i, string field)
        {
            switch (field)
            {
                case "ID": return i.Id.ToString();
                case "FSObjType": return i.IsFolder ? "1" : "0";
                case "FileRef": return i.FileRef.TrimStart('/');
                case "FileLeafRef": case "LinkFilename": case "BaseName": return i.Leaf;
                case "Created": return i.Created.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case "Modified": return i.Modified.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case "Author": return i.Author.Name;
                case "Editor": return i.Editor.Name;
                case "CheckoutUser": return i.CheckoutUser == null ? null : i.CheckoutUser.Name;
            }
            string v;
            return i.Values.TryGetValue(field, out v) && v != "" ? v : null;
        }

        /// <summary>
        /// ViewFields in the request are not read: each row carries the fixed columns plus every
        /// stored non-empty value, whereas SharePoint limits rows to the requested fields plus a
        /// few system ones.
        /// </summary>
        string Row(Item i)
        {
            var sb = new StringBuilder("<z:row");
            Action<string, string> add = (n, v) => { if (v != null) sb.Append(" ows_" + n + "=\"" + X(v) + "\""); };
            add("ID", i.Id.ToString());
            add("FSObjType", i.Id + ";#" + (i.IsFolder ? "1" : "0"));
            add("FileRef", i.Id + ";#" + Value(i, "FileRef"));
            add("FileLeafRef", i.Id + ";#" + i.Leaf);
            add("LinkFilename", i.Leaf);
            add("Created", Value(i, "Created"));
            add("Modified", Value(i, "Modified"));
            add("Author", i.Author.Id + ";#" + i.Author.Name);
            add("Editor", i.Editor.Id + ";#" + i.Editor.Name);
            if (i.CheckoutUser != null) add("CheckoutUser", i.CheckoutUser.Id + ";#" + i.CheckoutUser.Name);
            foreach (var kv in i.Values) if (kv.Value != "") add(XmlConvert.EncodeLocalName(kv.Key), kv.Value);
            return sb.Append("/>").ToString();
        }

        string ListItems(Library lib, XmlElement query, XmlElement options, string rowLimit)
        {
            XmlElement opts = options == null ? null : (options.LocalName == "QueryOptions" ? options : options.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "QueryOptions"));
            Func<string, XmlElement> opt = n => opts == null ? null : opts.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == n);
            string folder = opt("Folder") == null || opt("Folder").InnerText.Trim() == "" ? lib.RootFolder : "/" + opt("Folder").InnerText.Trim().Trim('/');
            string scope = opt("ViewAttributes") == null ? "" : opt("ViewAttributes").GetAttribute("Scope");
            IEnumerable<Item> items = scope == "Recursive" ? Store.Below(lib, folder).Where(i => !i.IsFolder)
                : scope == "RecursiveAll" ? Store.Below(lib, folder)
                : lib.Items.Where(i => string.Equals(i.Parent, folder, StringComparison.OrdinalIgnoreCase));
            XmlElement where = query == null ? null : query.SelectSingleNode("descendant-or-self::*[local-name()='Where']") as XmlElement;
            if (where != null && where.FirstChild is XmlElement) items = items.Where(i => Caml.Match((XmlElement)where.FirstChild, n => Value(i, n)));
            // Items are always ordered by ID here; an OrderBy in the CAML query is ignored,
            // whereas SharePoint sorts by it.
            items = items.OrderBy(i => i.Id);
            if (opt("Paging") != null)
            {
                string next = opt("Paging").GetAttribute("ListItemCollectionPositionNext");
                int after = int.Parse(next.Substring(next.IndexOf("p_ID=") + 5).Split('&')[0]);
                items = items.Where(i => i.Id > after);
            }
            int limit;
            var list = items.ToList();
            string paging = "";
            if (int.TryParse(rowLimit, out limit) && limit > 0 && list.Count > limit)
            {
                list = list.Take(limit).ToList();
                paging = " ListItemCollectionPositionNext=\"" + X("Paged=TRUE&p_ID=" + list.Last().Id) + "\"";
            }
            return "<listitems xmlns:s=\"uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882\" xmlns:dt=\"uuid:C2F41010-65B3-11d1-A29F-00AA00C14882\" xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\" xmlns=\"" + S + "\"><rs:data ItemCount=\"" + list.Count + "\"" + paging + ">" +
                string.Concat(list.Select(i => Row(i))) + "</rs:data></listitems>";
        }

        string UpdateItem(Library lib, XmlElement batch, XmlElement method, User user)
        {
            string id = method.GetAttribute("ID") + "," + method.GetAttribute("Cmd");
            var fields = method.ChildNodes.OfType<XmlElement>().ToDictionary(f => f.GetAttribute("Name"), f => f.InnerText.Trim(), StringComparer.OrdinalIgnoreCase);
            // The same error code is used for every failure here, whereas SharePoint returns a
            // code that depends on the error.
            Func<string, string> error = msg => "<Result ID=\"" + id + "\"><ErrorCode>0x81020016</ErrorCode><ErrorText>" + X(msg) + "</ErrorText></Result>";
            Item item;
            switch (method.GetAttribute("Cmd"))
            {
                case "New":
                    string path = "/" + fields["FileRef"].Trim('/');
                    string parent = path.Substring(0, path.LastIndexOf('/'));
                    if (Store.LibraryOf(path) != lib || !Store.IsContainer(parent)) return error("The folder " + parent + " does not exist.");
                    Library other;
                    if (Store.Find(path, out other) != null) return error("An item named " + path + " already exists.");
                    item = Store.AddItem(lib, path, fields.ContainsKey("FSObjType") && fields["FSObjType"] == "1", user);
                    break;
                case "Update":
                    int n;
                    item = int.TryParse(fields["ID"], out n) ? lib.Items.FirstOrDefault(i => i.Id == n) : null;
                    if (item == null) return error("Item does not exist.");
                    foreach (var kv in fields)
                    {
                        if (kv.Key == "ID" || kv.Key == "FileRef" || kv.Key == "FSObjType") continue;
                        if (kv.Key == "BaseName")
                        {
                            string newPath = item.Parent + "/" + kv.Value + Path.GetExtension(item.Leaf);
                            if (item.CheckoutUser != null && item.CheckoutUser != user) return error("The file is checked out by " + item.CheckoutUser.Name + ".");
                            if (lib.Items.Any(i => i != item && string.Equals(i.FileRef, newPath, StringComparison.OrdinalIgnoreCase))) return error("An item named " + newPath + " already exists.");
                            foreach (var below in Store.Below(lib, item.FileRef).ToList()) below.FileRef = newPath + below.FileRef.Substring(item.FileRef.Length);
                            item.FileRef = newPath;
                        }
                        else if (!lib.Fields.Any(f => f.Name == kv.Key && !f.ReadOnly)) return error("Column " + kv.Key + " cannot be written.");
                        else item.Values[kv.Key] = kv.Value;
                    }
                    item.Modified = DateTime.Now;
                    item.Editor = user;
                    break;
                default:
                    // Only New and Update are carried out; Delete and Moved, which SharePoint's
                    // UpdateListItems accepts, come back as an error result here.
                    return error("Command " + method.GetAttribute("Cmd") + " is not supported.");
            }
            return "<Result ID=\"" + id + "\"><ErrorCode>0x00000000</ErrorCode>" + Row(item).Replace("<z:row", "<z:row xmlns:z=\"#RowsetSchema\"") + "</Result>";
        }
    }
}
