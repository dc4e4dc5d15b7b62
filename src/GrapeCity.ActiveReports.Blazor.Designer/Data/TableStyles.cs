namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines the styles of a table group.
/// </summary>
public class TableStyles
{
}
