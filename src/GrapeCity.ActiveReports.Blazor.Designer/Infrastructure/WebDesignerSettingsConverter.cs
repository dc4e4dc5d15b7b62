using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer.Internal
{
    /// <summary>
    /// The dictionary is written as an array of { key, name } objects in enumeration order. This
    /// converter only writes; reading throws.
    /// </summary>
    internal class JsonButtonItemConverter : JsonConverter<Dictionary<string, string>>
    {
        public override Dictionary<string, string> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException("Reading button items is not supported.");
        }

        public override void Write(Utf8JsonWriter writer, Dictionary<string, string> value, JsonSerializerOptions options)
        {
            writer.WriteStartArray();
            foreach (KeyValuePair<string, string> item in value)
            {
                writer.WriteStartObject();
                writer.WriteString("key", item.Key);
                writer.WriteString("name", item.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }

    internal class SupportedDocumentTypeConverter : JsonConverter<SupportedDocumentType>
    {
        public override SupportedDocumentType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A property that is missing stays empty. A missing property, an empty object or a
            // non-object token all resolve to cpl.
            string platform = string.Empty;
            string type = string.Empty;
            string subType = string.Empty;
            if (reader.TokenType == JsonTokenType.StartObject)
            {
                while (reader.Read())
                {
                    if (reader.TokenType == JsonTokenType.EndObject)
                    {
                        break;
                    }
                    if (reader.TokenType == JsonTokenType.PropertyName)
                    {
                        string? propertyName = reader.GetString();
                        // This moves the reader to the property's value. GetString throws if that
                        // value is not a string or null.
                        reader.Read();
                        switch (propertyName)
                        {
                            case "platform":
                                platform = reader.GetString()?.ToLower();
                                break;
                            case "type":
                                type = reader.GetString()?.ToLower();
                                break;
                            case "subType":
                                subType = reader.GetString()?.ToLower();
                                break;
                        }
                    }
                }
            }
            return GetDocumentType(platform, type, subType);
        }

        /// <summary>
        /// Precedence: platform "rpx" wins over everything, then type "dashboard", then subType.
        /// This ordering is what lets Write emit subType "msl" for a dashboard without it reading
        /// back as msl.
        /// </summary>
        private SupportedDocumentType GetDocumentType(string? platform, string type, string subType)
        {
            if (platform == "rpx")
            {
                return SupportedDocumentType.rpx;
            }
            if (type == "dashboard")
            {
                return SupportedDocumentType.dashboard;
            }
            if (subType == "msl")
            {
                return SupportedDocumentType.msl;
            }
            if (subType == "fpl")
            {
                return SupportedDocumentType.fpl;
            }
            return SupportedDocumentType.cpl;
        }

        public override void Write(Utf8JsonWriter writer, SupportedDocumentType value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            // Examples: dashboard gives { rdlx, dashboard, msl }, fpl gives { rdlx, report, fpl },
            // and rpx gives { rpx, report } with no subType. Each one reads back to the same
            // value.
            string platform = value == SupportedDocumentType.rpx ? "rpx" : "rdlx";
            writer.WriteString("platform", platform);
            string type = value == SupportedDocumentType.dashboard ? "dashboard" : "report";
            writer.WriteString("type", type);
            if (value != SupportedDocumentType.rpx)
            {
                string subType = value == SupportedDocumentType.dashboard ? "msl" : value.ToString();
                writer.WriteString("subType", subType);
            }
            writer.WriteEndObject();
        }
    }

    /// <summary>
    /// The camel-case policy applies to both writing and reading, so "in" parses back to In.
    /// </summary>
    internal class JsonCamelCaseStringConverter<T> : JsonStringEnumConverter<T> where T : struct, Enum
    {
        public JsonCamelCaseStringConverter() : base(JsonNamingPolicy.CamelCase)
        {
        }
    }
}
