// Stand-in for the Subscription SDK's JsonFx reader and writer: lets the game's scripts run here without the plug-in.
// They hand on to System.Text.Json: public fields and properties, [JsonName] renaming a member, enums by name.
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Subscription.Serialization.JsonFx.Serialization.Resolvers;

namespace Subscription.Serialization.JsonFx
{
    /// <summary>The name a field or property takes in JSON.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JsonNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public JsonNameAttribute(string name) { Name = name; }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value) { return (T)Deserialize(value, typeof(T)); }

        public static object Deserialize(string value, Type type)
        {
            return string.IsNullOrEmpty(value) ? null : JsonSerializer.Deserialize(value, type, JsonNameResolverStrategy.Options);
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            return value == null ? "null" : JsonSerializer.Serialize(value, value.GetType(), JsonNameResolverStrategy.Options);
        }
    }
}

namespace Subscription.Serialization.JsonFx.Serialization.Resolvers
{
    /// <summary>How members map to JSON names: [JsonName] when present, else the member's own name.</summary>
    public static class JsonNameResolverStrategy
    {
        public static readonly JsonSerializerOptions Options = Make();

        static JsonSerializerOptions Make()
        {
            var options = new JsonSerializerOptions
            {
                IncludeFields = true,
                PropertyNameCaseInsensitive = true,
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { Apply } },
            };
            options.Converters.Add(new JsonStringEnumConverter());
            return options;
        }

        public static void Apply(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            foreach (var property in info.Properties)
            {
                var name = property.AttributeProvider?.GetCustomAttributes(typeof(JsonNameAttribute), true)
                    .OfType<JsonNameAttribute>().FirstOrDefault();
                if (name != null) property.Name = name.Name;
            }
        }
    }
}
