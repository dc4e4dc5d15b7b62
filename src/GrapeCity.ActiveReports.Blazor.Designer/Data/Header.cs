using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines the header part of the report.
/// </summary>
public class Header
{
    /// <summary>
    /// Lists the rows in the header of the report.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CellStyleContent[] Rows { get; set; }
}
