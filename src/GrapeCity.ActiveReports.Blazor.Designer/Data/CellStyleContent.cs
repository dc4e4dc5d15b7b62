namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines a row's cell styles in a header or footer.
/// </summary>
public class CellStyleContent
{
}
