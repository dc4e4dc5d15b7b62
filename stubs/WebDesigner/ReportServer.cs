// Stand-in for the ActiveReports report server, which cannot be had here: reports are plain files in one folder.
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace WebDesigner;

/// <summary>Serves the reports of a folder to the designer.</summary>
public static class ReportServer
{
    /// <summary>Maps GET /api/reports (the names), GET /api/reports/{id} (the text) and PUT /api/reports/{id} (writes it).</summary>
    public static IEndpointRouteBuilder MapReportServer(this IEndpointRouteBuilder endpoints, string folder)
    {
        endpoints.MapGet("/api/reports", () => Directory.GetFiles(folder).Select(Path.GetFileName).Order());
        endpoints.MapGet("/api/reports/{id}", (string id) =>
        {
            var path = Path.Combine(folder, id);
            return File.Exists(path) ? Results.Text(File.ReadAllText(path)) : Results.NotFound();
        });
        endpoints.MapPut("/api/reports/{id}", async (string id, HttpRequest request) =>
        {
            using var reader = new StreamReader(request.Body);
            await File.WriteAllTextAsync(Path.Combine(folder, id), await reader.ReadToEndAsync());
            return Results.NoContent();
        });
        return endpoints;
    }
}
