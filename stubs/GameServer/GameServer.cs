// Stand-in for the game's score server (controllnick.php, insert.php, recupero.php): not that server.
// It keeps the nicks in memory and computes every answer from what it was sent. It listens on
// 127.0.0.1 at the port given as its argument (0 picks a free one) and answers by path alone, so a
// request whose target is the script's absolute address, as sent through http_proxy, reaches it.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServer
{
    public static void Main(string[] args)
    {
        var server = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
        System.Console.WriteLine("game server stand-in listening on " + server.Urls.First());
        server.WaitForShutdown();
    }

    public static WebApplication Start(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        var registered = new HashSet<string>();
        var players = new List<string>();

        // "OK" for a new nick, which is then registered; a refusal for an empty or registered one.
        app.MapPost("/controllnick.php", async (HttpRequest request) =>
        {
            string nick = (await request.ReadFormAsync())["Nick"].ToString().Trim();
            lock (registered)
            {
                if (nick == "") return "Nick is empty";
                return registered.Add(nick) ? "OK" : "Nick already taken";
            }
        });
        app.MapPost("/insert.php", async (HttpRequest request) =>
        {
            string nick = (await request.ReadFormAsync())["nick"].ToString();
            lock (players) players.Add(nick);
            return "inserted " + nick;
        });
        app.MapGet("/recupero.php", () => { lock (players) return string.Join("\n", players); });
        app.Start();
        return app;
    }
}
