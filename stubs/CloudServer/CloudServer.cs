// Stand-in for the game's own cloud save server, which is not part of this project and is not
// rebuilt: the four calls that HttpClientController makes, with the saves kept in memory, bound to
// 127.0.0.1 on the port given (0 takes a free one).
// Start it with: dotnet run --project stubs/CloudServer -- 5080
using System;
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class CloudServer
{
    public record SaveRequest(string AuthKey, string SaveData, string DeviceID);

    public record RestoreRequest(string AuthKey, string RestoreKey);

    public static void Main(string[] args)
    {
        var app = Start(int.Parse(args[0]));
        Console.WriteLine($"Cloud server stand-in on {string.Join(", ", app.Urls)}");
        app.WaitForShutdown();
    }

    /// <summary>
    /// Starts listening and returns at once; Urls holds the address it is bound to.
    /// </summary>
    public static WebApplication Start(int port)
    {
        var saves = new ConcurrentDictionary<string, string>();
        var backups = new ConcurrentDictionary<string, string>();

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        // The game reads the replies with their names as they are (RestoreKey, SaveData).
        builder.Services.ConfigureHttpJsonOptions(x => x.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();
        app.Urls.Add($"http://127.0.0.1:{port}");

        // A save is kept under a new restore key, which the player types in to restore it.
        app.MapPost("/api/cloudsave", (SaveRequest request) =>
        {
            var key = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            saves[key] = request.SaveData;
            return new { RestoreKey = key };
        });
        // A backup is kept per device; only the status is read.
        app.MapPost("/api/cloudbackup", (SaveRequest request) =>
        {
            backups[request.DeviceID ?? ""] = request.SaveData;
            return Results.Ok();
        });
        // An unknown key answers an empty SaveData.
        app.MapPost("/api/cloudrestore", (RestoreRequest request) =>
            new { SaveData = saves.TryGetValue(request.RestoreKey ?? "", out var data) ? data : "" });
        app.MapPost("/api/cloudcomplete", (RestoreRequest request) => Results.Ok());

        app.Start();
        return app;
    }
}
