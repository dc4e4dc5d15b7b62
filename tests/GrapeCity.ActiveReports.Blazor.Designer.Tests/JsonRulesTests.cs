/*
 * Checks, without a browser, the JSON form of the designer's types under the web defaults used for
 * interop: SupportedDocumentType as a platform, type and subType object when written and when
 * read, the same converter inside CurrentDocumentInfo, and the whole shape of DesignerSettings.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Designer.Tests;

public class JsonRulesTests
{
    // The options Blazor's JS interop serializes arguments with.
    private static readonly JsonSerializerOptions Interop = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// rpx is written without a subType, while dashboard carries subType msl.
    /// </summary>
    [Theory]
    [InlineData(SupportedDocumentType.rpx, "{\"platform\":\"rpx\",\"type\":\"report\"}")]
    [InlineData(SupportedDocumentType.dashboard, "{\"platform\":\"rdlx\",\"type\":\"dashboard\",\"subType\":\"msl\"}")]
    [InlineData(SupportedDocumentType.msl, "{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"msl\"}")]
    [InlineData(SupportedDocumentType.fpl, "{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"fpl\"}")]
    [InlineData(SupportedDocumentType.cpl, "{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"cpl\"}")]
    public void DocumentTypeIsWrittenAsPlatformTypeAndSubType(SupportedDocumentType type, string json)
    {
        Assert.Equal(json, JsonSerializer.Serialize(type, Interop));
    }

    /// <summary>
    /// Reading tries platform rpx first, then type dashboard, then subType, matching values without
    /// regard to case and ignoring unknown properties; an empty object or a value that is not an
    /// object gives cpl. So platform RPX with subType msl reads as rpx, and type Dashboard with
    /// subType fpl reads as dashboard.
    /// </summary>
    [Theory]
    [InlineData("{\"platform\":\"RPX\",\"type\":\"report\",\"subType\":\"msl\"}", SupportedDocumentType.rpx)]
    [InlineData("{\"platform\":\"rdlx\",\"type\":\"Dashboard\",\"subType\":\"fpl\"}", SupportedDocumentType.dashboard)]
    [InlineData("{\"type\":\"report\",\"subType\":\"MSL\",\"other\":\"x\"}", SupportedDocumentType.msl)]
    [InlineData("{\"platform\":\"rdlx\",\"subType\":\"fpl\"}", SupportedDocumentType.fpl)]
    [InlineData("{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"cpl\"}", SupportedDocumentType.cpl)]
    [InlineData("{}", SupportedDocumentType.cpl)]
    [InlineData("\"rpx\"", SupportedDocumentType.cpl)]
    public void DocumentTypeIsReadFromPlatformTypeAndSubType(string json, SupportedDocumentType type)
    {
        Assert.Equal(type, JsonSerializer.Deserialize<SupportedDocumentType>(json, Interop));
    }

    [Fact]
    public void DocumentInfoReadsItsTypeThroughTheConverterAndLeavesNullAlone()
    {
        // The nested type object goes through the converter, and a JSON null leaves Type null.
        var info = JsonSerializer.Deserialize<CurrentDocumentInfo>("{\"id\":\"a\",\"type\":{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"fpl\"}}", Interop);
        Assert.Equal(SupportedDocumentType.fpl, info.Type);
        Assert.Null(JsonSerializer.Deserialize<CurrentDocumentInfo>("{\"type\":null}", Interop).Type);
    }

    [Fact]
    public void DesignerSettingsAreWrittenAsTheDesignerReadsThem()
    {
        var settings = new DesignerSettings
        {
            Units = Units.Cm,
            Fonts = new object[] { "Arial", new FontHeader { Header = "Sans" } },
            Document = new Document { Id = "a.rdlx", Type = SupportedDocumentType.cpl },
            PropertyGrid = new PropertyGridSettings { Mode = Mode.Advanced, Sort = Sort.alphabetical },
            Data = new DataSettings
            {
                PredefinedProviders = new[] { Providers.JSON },
                CustomProviders = new Dictionary<string, string> { ["k"] = "Name" }
            },
            Documents = new DocumentsSettings { Handlers = new Handlers { OnBeforeOpen = () => true } },
            Preview = new PreviewSettings { CanPreview = true, OpenViewer = _ => { } },
            Server = new ServerSettings { Url = "api", OnBeforeRequest = init => init }
        };

        // The web defaults give camelCase property names.
        var json = JsonSerializer.Serialize(settings, Interop);

        // Every bool is written even when false, while delegates are dropped: the handlers leave
        // documents empty, and preview and server keep only canPreview and url. The custom
        // providers dictionary becomes an array of key and name objects, each font keeps its own
        // shape, and enums are written by name, with Units.Cm as cm.
        Assert.Equal("{\"units\":\"cm\",\"fonts\":[\"Arial\",{\"header\":\"Sans\"}],\"lockLayout\":false,"
            + "\"document\":{\"id\":\"a.rdlx\",\"type\":{\"platform\":\"rdlx\",\"type\":\"report\",\"subType\":\"cpl\"}},"
            + "\"storeUnsavedReport\":false,\"storeUserPreferences\":false,\"disableFocusTimer\":false,\"disableSystemClipboard\":false,"
            + "\"propertyGrid\":{\"mode\":\"Advanced\",\"sort\":\"alphabetical\"},\"documents\":{},"
            + "\"data\":{\"predefinedProviders\":[\"JSON\"],\"customProviders\":[{\"key\":\"k\",\"name\":\"Name\"}]},"
            + "\"server\":{\"url\":\"api\"},\"preview\":{\"canPreview\":true}}", json);
        // "cm" reads back as Units.Cm.
        Assert.Equal(Units.Cm, JsonSerializer.Deserialize<Units>("\"cm\"", Interop));
    }
}
