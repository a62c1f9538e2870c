// Stand-in for the game's web server at api.example: noti.php, coupon_info.php and coupon_update.php, answered
// from the request and from data.json beside it (the latest notice and the coupons); it remembers which device
// used which coupon while it runs. Start: dotnet run --project stubs/server -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Server
{
    private class Coupon
    {
        public string id, item, count;
    }

    private class Data
    {
        public int latest;
        public Coupon[] coupons;
    }

    private readonly Data data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
    private readonly HashSet<string> used = new HashSet<string>();
    private readonly HttpListener listener = new HttpListener();

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("listening on port " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static Server Start(int port)
    {
        Server server = new Server();
        server.listener.Prefixes.Add("http://*:" + port + "/");
        server.listener.Start();
        new Thread(server.Serve) { IsBackground = true }.Start();
        return server;
    }

    public void Stop() { listener.Close(); }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                // closed
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request, context.Response) ?? "");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private string Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        JObject query = JObject.Parse(request.QueryString["data"] ?? "{}");
        string uuid = (string)query["uuid"];
        Coupon[] unused = data.coupons.Where(c => !used.Contains(uuid + "/" + c.id)).ToArray();
        switch (request.Url.AbsolutePath)
        {
            case "/api/noti.php":
                return JsonConvert.SerializeObject(new { coupon = unused.Length > 0, bbs = int.Parse((string)query["latest"]) < data.latest, latest = data.latest.ToString() });
            case "/api/coupon_info.php":
                if (unused.Length == 0)
                    return "";
                return JsonConvert.SerializeObject(new
                {
                    uuid,
                    commands = unused.Select(c => new { rewardid = c.id, reward = new[] { new { method = "PriveLio.Coupon.GetItem", param = new[] { c.item, c.count } } } })
                });
            case "/api/coupon_update.php":
                foreach (string id in ((string)query["id"]).Split(','))
                    used.Add(uuid + "/" + id);
                return "";
        }
        response.StatusCode = 404;
        return null;
    }
}
