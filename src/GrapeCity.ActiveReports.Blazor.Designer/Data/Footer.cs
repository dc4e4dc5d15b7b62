using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines the footer part of the report.
/// </summary>
public class Footer
{
    /// <summary>
    /// Lists the rows in the footer of the report.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CellStyleContent[] Rows { get; set; }
}
