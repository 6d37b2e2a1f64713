// Stand-in for a SharePoint server: check-out/in, versions, copy and the FrontPage RPC methods
// (url to web url, get/put document, remove documents, move document, getDocsMetaInfo) over the Store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;

namespace SharePointStandIn
{
    public partial class SharePointServer
    {
        /// <summary>
        /// Carries out check-out and check-in, the version operations, CopyIntoItemsLocal and five
        /// FrontPage RPC methods against the shared Store, for the SOAP and RPC dispatchers in the
        /// same class. The SOAP helpers return XML fragments or throw Fault, while Rpc catches
        /// Fault itself and turns it into a status block inside the reply packet.
        /// </summary>
        string PathOf(string url)
        {
            return Uri.UnescapeDataString(url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new Uri(url).AbsolutePath : url).TrimEnd('/');
        }

        Item FileAt(string path)
        {
            Library lib;
            Item item = Store.Find(path, out lib);
            if (item == null || item.IsFolder) throw new Fault("The file " + path + " does not exist.");
            return item;
        }

        static void AddVersion(Item item, byte[] bytes, int major, int minor, User user, string comment)
        {
            item.Versions.Add(new FileVersion { Major = major, Minor = minor, Bytes = bytes, Created = DateTime.Now, CreatedBy = user, Comment = comment ?? "" });
            item.Modified = DateTime.Now;
            item.Editor = user;
        }

        bool CheckOp(string op, string pageUrl, string comment, string type, User user)
        {
            Item item = FileAt(PathOf(pageUrl));
            if (op == "CheckOutFile")
            {
                if (item.CheckoutUser != null && item.CheckoutUser != user) return false;
                item.CheckoutUser = user;
                return true;
            }
            if (item.CheckoutUser != user) throw new Fault("The file " + item.FileRef + " is not checked out to you.");
            if (op == "CheckInFile")
            {
                FileVersion cur = item.Current;
                byte[] bytes = item.Draft ?? cur.Bytes;
                if (type == "2") { cur.Bytes = bytes; cur.Comment = comment ?? ""; cur.Created = DateTime.Now; }
                else if (type == "1") AddVersion(item, bytes, cur.Major + 1, 0, user, comment);
                else AddVersion(item, bytes, cur.Major, cur.Minor + 1, user, comment);
            }
            item.CheckoutUser = null;
            item.Draft = null;
            return true;
        }

        string VersionsOp(Web web, string op, string fileName, string version)
        {
            string path = fileName.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? PathOf(fileName) : web.Url + "/" + fileName.TrimStart('/');
            Item item = FileAt(path);
            if (op == "DeleteAllVersions") item.Versions.RemoveRange(0, item.Versions.Count - 1);
            if (op == "DeleteVersion")
            {
                FileVersion v = item.Versions.FirstOrDefault(x => x.Label == version.TrimStart('@'));
                if (v == null) throw new Fault("Version " + version + " does not exist.");
                if (v == item.Current) throw new Fault("The current version cannot be deleted.");
                item.Versions.Remove(v);
            }
            return "<results xmlns=\"" + S + "\">" +
                string.Concat(Enumerable.Reverse(item.Versions).Select(v => "<result version=\"" + (v == item.Current ? "@" : "") + v.Label + "\" url=\"" + X(Url + "/_vti_history/" + (v.Major * 512 + v.Minor) + path) +
                    "\" created=\"" + v.Created.ToString("M/d/yyyy h:mm tt", CultureInfo.InvariantCulture) + "\" createdBy=\"" + X(v.CreatedBy.Login) + "\" size=\"" + v.Bytes.Length + "\" comments=\"" + X(v.Comment) + "\"/>")) + "</results>";
        }

        string CopyOp(string source, IEnumerable<string> targets, User user)
        {
            Item src = FileAt(PathOf(source));
            var sb = new StringBuilder();
            foreach (string target in targets)
            {
                string path = PathOf(target), error = null;
                Library lib;
                Item dst = Store.Find(path, out lib);
                if (lib == null || !Store.IsContainer(path.Substring(0, path.LastIndexOf('/')))) error = "DestinationInvalid";
                else if (dst != null && (dst.IsFolder || dst.CheckoutUser != null)) error = "DestinationCheckedOut";
                else if (dst == null) AddVersion(Store.AddItem(lib, path, false, user), src.Current.Bytes, 1, 0, user, "");
                else AddVersion(dst, src.Current.Bytes, dst.Current.Major, dst.Current.Minor + 1, user, "");
                sb.Append("<CopyResult ErrorCode=\"" + (error ?? "Success") + "\"" + (error == null ? "" : " ErrorMessage=\"Cannot copy to " + X(target) + "\"") + " DestinationUrl=\"" + X(target) + "\"/>");
            }
            return "<CopyIntoItemsLocalResult>0</CopyIntoItemsLocalResult><Results>" + sb + "</Results>";
        }

        // ---- FrontPage RPC ----

        // The paths the client reads back are escaped as HTML (an apostrophe as &#39;), as it decodes them.
        static string H(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }

        static string List(string v)
        {
            return v == null ? "" : v.Trim().TrimStart('[').TrimEnd(']');
        }

        byte[] Rpc(string webUrl, byte[] body, User user)
        {
            int nl = Array.IndexOf(body, (byte)'\n');
            string form = Encoding.UTF8.GetString(body, 0, nl < 0 ? body.Length : nl);
            byte[] content = nl < 0 ? new byte[0] : body.Skip(nl + 1).ToArray();
            var args = HttpUtility.ParseQueryString(form);
            string method = args["method"] ?? "";
            string name = method.Split(':')[0];
            string html = "<html><head><title>vermeer RPC packet</title></head>\n<body>\n<p>method=" + X(method) + "\n";
            byte[] tail = new byte[0];
            try
            {
                Library lib;
                Item item;
                switch (name)
                {
                    case "url to web url":
                        {
                            string path = PathOf(args["url"]);
                            Web web = Store.WebOf(path);
                            if (web == null) throw new Fault("The url " + path + " is not in a web.");
                            html += "<p>webUrl=" + H(web.Url == "" ? "/" : web.Url) + "\n<p>fileUrl=" + H(path.Substring(Math.Min(path.Length, web.Url.Length + 1))) + "\n";
                            break;
                        }
                    case "get document":
                        {
                            item = FileAt(webUrl + "/" + args["document_name"]);
                            string version = (args["doc_version"] ?? "").TrimStart('@', 'V', 'v');
                            FileVersion v = version == "" ? null : item.Versions.FirstOrDefault(x => x.Label == version);
                            if (version != "" && v == null) throw new Fault("Version " + version + " does not exist.");
                            // Only document_name and doc_version are read here; other arguments of
                            // the method, such as get_option, are ignored.
                            tail = v != null ? v.Bytes : item.CheckoutUser == user && item.Draft != null ? item.Draft : item.Current.Bytes;
                            html += "<p>message=successfully retrieved document '" + X(args["document_name"]) + "'\n";
                            break;
                        }
                    case "put document":
                        {
                            string doc = List(args["document"]);
                            // The put_option argument is not read here: an existing file is always
                            // overwritten and a missing folder is never created.
                            string path = webUrl + "/" + doc.Substring(doc.IndexOf("document_name=") + 14).Split(';')[0];
                            item = Store.Find(path, out lib);
                            if (lib == null || !Store.IsContainer(path.Substring(0, path.LastIndexOf('/')))) throw new Fault("The folder of " + path + " does not exist.");
                            if (item != null && item.IsFolder) throw new Fault(path + " is a folder.");
                            if (item != null && item.CheckoutUser != null && item.CheckoutUser != user) throw new Fault("The file " + path + " is checked out by " + item.CheckoutUser.Name + ".");
                            if (item == null) AddVersion(Store.AddItem(lib, path, false, user), content, 1, 0, user, args["comment"]);
                            else if (item.CheckoutUser == user) { item.Draft = content; item.Modified = DateTime.Now; }
                            else AddVersion(item, content, item.Current.Major, item.Current.Minor + 1, user, args["comment"]);
                            html += "<p>message=successfully put document '" + X(path) + "'\n";
                            break;
                        }
                    case "remove documents":
                        foreach (string doc in List(args["url_list"]).Split(';').Where(d => d != ""))
                        {
                            string path = webUrl + "/" + doc;
                            item = Store.Find(path, out lib);
                            if (item == null) throw new Fault("The file " + path + " does not exist.");
                            var gone = Store.Below(lib, path).Concat(new[] { item }).ToList();
                            Item busy = gone.FirstOrDefault(i => i.CheckoutUser != null && i.CheckoutUser != user);
                            if (busy != null) throw new Fault("The file " + busy.FileRef + " is checked out by " + busy.CheckoutUser.Name + ".");
                            lib.Items.RemoveAll(gone.Contains);
                        }
                        html += "<p>message=successfully removed documents\n";
                        break;
                    case "move document":
                        {
                            string from = webUrl + "/" + args["oldUrl"], to = webUrl + "/" + args["newUrl"];
                            bool copy = string.Equals(args["docopy"], "true", StringComparison.OrdinalIgnoreCase);
                            item = Store.Find(from, out lib);
                            Library toLib;
                            if (item == null) throw new Fault("The file " + from + " does not exist.");
                            if (Store.Find(to, out toLib) != null || toLib == null || !Store.IsContainer(to.Substring(0, to.LastIndexOf('/')))) throw new Fault("Cannot move " + from + " to " + to + ".");
                            if (!copy && item.CheckoutUser != null) throw new Fault("The file " + from + " is checked out.");
                            foreach (Item i in new[] { item }.Concat(Store.Below(lib, from)).ToList())
                            {
                                string newPath = to + i.FileRef.Substring(from.Length);
                                if (!copy && toLib == lib) { i.FileRef = newPath; continue; }
                                Item n = Store.AddItem(toLib, newPath, i.IsFolder, user);
                                n.Versions.AddRange(copy ? i.Versions.Select(v => new FileVersion { Major = v.Major, Minor = v.Minor, Bytes = v.Bytes, Created = v.Created, CreatedBy = v.CreatedBy, Comment = v.Comment }) : i.Versions);
                                foreach (var kv in i.Values) n.Values[kv.Key] = kv.Value;
                                if (!copy) lib.Items.Remove(i);
                            }
                            html += "<p>message=successfully " + (copy ? "copied" : "moved") + " '" + X(from) + "' to '" + X(to) + "'\n";
                            break;
                        }
                    case "getDocsMetaInfo":
                        {
                            var docs = List(args["url_list"]).Split(';').Where(d => d != "").ToList();
                            Func<string, bool> exists = d => { Library l; return Store.Find(webUrl + "/" + d, out l) != null || Store.IsContainer(webUrl + "/" + d); };
                            html += "<p>document_list=\n<ul>\n" + string.Concat(docs.Where(exists).Select(d => "<ul>\n<li>document_name=" + H(d) + "\n</ul>\n")) + "</ul>\n";
                            var failed = docs.Where(d => !exists(d)).ToList();
                            if (failed.Count > 0) html += "<p>failedUrls=\n<ul>\n" + string.Concat(failed.Select(d => "<li>" + H(d) + "\n")) + "</ul>\n";
                            break;
                        }
                    default:
                        // Only these six RPC methods are answered here; others that a real server
                        // carries out, such as list documents or create url-directories, become a
                        // fault.
                        throw new Fault("Method " + name + " is not supported.");
                }
            }
            catch (Fault f)
            {
                // Every fault gets the same status 589826 and osstatus 0 here, whatever went
                // wrong, whereas a real server sends a status code that depends on the error.
                html += "<p>status=\n<ul>\n<li>status=589826\n<li>osstatus=0\n<li>msg=" + X(f.Message) + "\n<li>osmsg=\n</ul>\n";
                tail = new byte[0];
            }
            return Encoding.UTF8.GetBytes(html + "</body>\n</html>\n").Concat(tail).ToArray();
        }
    }
}
