// Stand-in for the in-product message (IPM) feed host that GarbeVel.Client reads (URLConsts, reached
// through the IpmUrlTransform setting): GET /rss/ipm/{name} serves the file IpmFeeds/{name}.xml (an
// RSS 2.0 channel) or IpmFeeds/{name}.json (the config, {"RefreshIntervalMinutes":N}) from disk.
public static class IpmFeeds
{
    public static void MapIpmFeeds(this WebApplication app)
    {
        var folder = Path.Combine(AppContext.BaseDirectory, "IpmFeeds");
        app.MapGet("/rss/ipm/{name}", (string name) =>
        {
            foreach (var (ext, type) in new[] { (".xml", "application/rss+xml"), (".json", "application/json") })
            {
                var path = Path.Combine(folder, name + ext);
                if (File.Exists(path)) return Results.File(path, type);
            }
            return Results.NotFound();
        });
    }
}
