// Stand-in for the program's two web services (the PelleTix upload service and the LogService),
// which can't be had here. SOAP 1.1 over HTTP on 127.0.0.1, document/literal in the namespace
// the proxies use. Uploads are kept as files in one folder and served at the links Initialize
// returns; log messages and feedback are appended to log.txt there and printed.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

public class StubServer
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Tns = "http://tempuri.org/";

    readonly HttpListener listener = new HttpListener();
    readonly string folder;
    readonly object gate = new object();
    public readonly string BaseUrl;

    public StubServer(int port, string folder)
    {
        this.folder = folder;
        Directory.CreateDirectory(folder);
        BaseUrl = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(BaseUrl);
    }

    public string LogFile { get { return Path.Combine(folder, "log.txt"); } }

    public void Start()
    {
        listener.Start();
        Thread t = new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        });
        t.IsBackground = true;
        t.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    /// <summary>The file in the folder that a link names, or null for a link of another host.</summary>
    string FileOf(string link)
    {
        return link != null && link.StartsWith(BaseUrl + "files/") ? Path.Combine(folder, Path.GetFileName(link)) : null;
    }

    void Handle(HttpListenerContext context)
    {
        HttpListenerResponse response = context.Response;
        try
        {
            string path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod == "GET" && path.StartsWith("/files/"))
            {
                string file = Path.Combine(folder, Path.GetFileName(path));
                byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : null;
                Reply(response, body == null ? 404 : 200, body ?? new byte[0]);
            }
            else if (context.Request.HttpMethod == "POST" && path.StartsWith("/ws/"))
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                object result = Call(call.Name.LocalName, name => call.Element(Tns + name));
                XElement answer = new XElement(Tns + (call.Name.LocalName + "Response"));
                if (result != null)
                    answer.Add(new XElement(Tns + (call.Name.LocalName + "Result"), result is bool ? ((bool)result ? "true" : "false") : result));
                Reply(response, 200, Envelope(answer));
            }
            else
                Reply(response, 404, new byte[0]);
        }
        catch (Exception ex)
        {
            Reply(response, 500, Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message))));
        }
    }

    object Call(string operation, Func<string, XElement> arg)
    {
        lock (gate)
        {
            switch (operation)
            {
                case "Initialize":
                    string ext = arg("imageType").Value == "PNG" ? ".png" : arg("imageType").Value == "BMP" ? ".bmp" : ".jpeg";
                    string link = BaseUrl + "files/" + Guid.NewGuid().ToString("N") + ext;
                    File.WriteAllBytes(FileOf(link), new byte[0]);
                    return link;
                case "AppendChunk":
                    using (FileStream fs = new FileStream(FileOf(arg("link").Value), FileMode.Append))
                    {
                        byte[] chunk = Convert.FromBase64String(arg("buffer").Value);
                        fs.Write(chunk, 0, chunk.Length);
                    }
                    return null;
                case "Description":
                    File.WriteAllText(FileOf(arg("link").Value) + ".txt", arg("description").Value);
                    return null;
                case "DeleteFile":
                    return Delete(arg("link").Value);
                case "DeleteFileAll":
                    foreach (XElement link2 in arg("links").Elements())
                        Delete(link2.Value);
                    return null;
                case "RemoveInstance":
                    Delete(arg("link").Value);
                    return null;
                case "ClickSimple":
                    Log("ClickSimple: " + arg("message").Value);
                    return true;
                case "ToolFeedBack":
                    Log("ToolFeedBack: " + string.Join(" | ", new[] { "name", "email", "subject", "text" }.Select(n => arg(n).Value)));
                    return null;
                default:
                    throw new InvalidOperationException("No operation " + operation);
            }
        }
    }

    bool Delete(string link)
    {
        string file = FileOf(link);
        bool found = file != null && File.Exists(file);
        if (found)
            File.Delete(file);
        if (file != null && File.Exists(file + ".txt"))
            File.Delete(file + ".txt");
        return found;
    }

    void Log(string message)
    {
        File.AppendAllText(LogFile, message + Environment.NewLine);
        Console.WriteLine(message);
    }

    static byte[] Envelope(XElement content)
    {
        XDocument doc = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content)));
        return Encoding.UTF8.GetBytes(doc.Declaration + doc.ToString(SaveOptions.DisableFormatting));
    }

    static void Reply(HttpListenerResponse response, int status, byte[] body)
    {
        try
        {
            response.StatusCode = status;
            if (body.Length > 0 && body[0] == (byte)'<')
                response.ContentType = "text/xml; charset=utf-8";
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
        catch (HttpListenerException)
        {
        }
    }
}
