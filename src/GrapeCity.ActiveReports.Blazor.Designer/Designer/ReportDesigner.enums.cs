/*
 * Enumerations for settings and values exchanged with the browser designer as JSON, each tagged
 * with a converter so values are written as text rather than numbers. JsonStringEnumConverter
 * writes member names exactly as declared, so the mixed casing here is the JSON text, and renaming
 * a member changes what is sent. Units and SupportedDocumentType use their own converter types
 * instead, so their JSON form is whatever those converters produce.
 */
using System.Text.Json.Serialization;
using GrapeCity.ActiveReports.Blazor.Designer.Internal;

namespace GrapeCity.ActiveReports.Blazor.Designer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Level
{
    info,
    warning,
    error
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Mode
{
    Basic,
    Advanced
}

/// <summary>
/// Serialized through SupportedDocumentTypeConverter rather than JsonStringEnumConverter, so the
/// text written for these members depends on that converter, not on the names alone.
/// </summary>
[JsonConverter(typeof(SupportedDocumentTypeConverter))]
public enum SupportedDocumentType
{
    cpl,
    msl,
    dashboard,
    fpl,
    rpx
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum DocumentType
{
    report,
    dashboard
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Sort
{
    categorized,
    alphabetical
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Providers
{
    SQL,
    OLEDB,
    ODBC,
    JSON,
    CSV,
    XML,
}

/// <summary>
/// JsonCamelCaseStringConverter is used here instead of JsonStringEnumConverter, so the JSON text
/// for In and Cm comes from that converter and need not match the declared casing.
/// </summary>
[JsonConverter(typeof(JsonCamelCaseStringConverter<Units>))]
public enum Units
{
    In,
    Cm
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExpressionSyntax
{
    i11n,
    rdl
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PlatformType
{
    rpx,
    rdlx
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RdlxToolBoxItem
{
    textbox,
    checkbox,
    container,
    line,
    shape,
    tableofcontents,
    image,
    list,
    table,
    tablix,
    chart,
    bullet,
    barcode,
    formattedtext,
    sparkline,
    subreport,
    overflowplaceholder,
    bandedlist,
    inputfield
}

/// <summary>
/// Names are written verbatim by JsonStringEnumConverter, underscores included, so Code_128_A goes
/// out as the text Code_128_A.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RdlxBarcodeSymbology
{
    Ansi39,
    Ansi39x,
    Aztec,
    BC412,
    Codabar,
    Code_11,
    Code_128_A,
    Code_128_B,
    Code_128_C,
    Code_128auto,
    Code_2_of_5,
    Code_93,
    Code25intlv,
    Code39,
    Code39x,
    Code49,
    Code93x,
    DataMatrix,
    EAN_13,
    EAN_8,
    EAN128FNC1,
    GS1QRCode,
    HIBCCode128,
    HIBCCode39,
    IATA_2_of_5,
    IntelligentMail,
    IntelligentMailPackage,
    ISBN,
    ISMN,
    ISSN,
    ITF14,
    JapanesePostal,
    Matrix_2_of_5,
    MaxiCode,
    MicroPDF417,
    MicroQRCode,
    MSI,
    Pdf417,
    Pharmacode,
    Plessey,
    PostNet,
    PZN,
    QRCode,
    RM4SCC,
    RSS14,
    RSS14Stacked,
    RSS14StackedOmnidirectional,
    RSS14Truncated,
    RSSExpanded,
    RSSExpandedStacked,
    RSSLimited,
    SSCC_18,
    Telepen,
    UCCEAN128,
    UPC_A,
    UPC_E0,
    UPC_E1
}
