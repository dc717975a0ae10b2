// Stand-in for LitJson, the JSON library the game's scripts use, over System.Text.Json.
// JsonMapper.ToObject reads the first JSON value of the text and ignores what follows, as LitJson does.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace LitJson
{
	public class JsonData
	{
		readonly JsonElement element;

		internal JsonData(JsonElement element)
		{
			this.element = element;
		}

		public bool IsObject { get { return element.ValueKind == JsonValueKind.Object; } }
		public bool IsArray { get { return element.ValueKind == JsonValueKind.Array; } }
		public bool IsString { get { return element.ValueKind == JsonValueKind.String; } }

		public JsonData this[string key]
		{
			get
			{
				JsonElement value;
				// Any non-object throws KeyNotFoundException here, whereas LitJson throws
				// InvalidOperationException when the data is a string, number or array.
				if (!IsObject || !element.TryGetProperty(key, out value))
					throw new KeyNotFoundException("The given key '" + key + "' was not present.");
				return new JsonData(value);
			}
		}

		public JsonData this[int index]
		{
			get
			{
				if (!IsArray)
					throw new InvalidOperationException("Instance of JsonData is not a list");
				return new JsonData(element[index]);
			}
		}

		public ICollection<string> Keys
		{
			get
			{
				if (!IsObject)
					throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				List<string> keys = new List<string>();
				foreach (JsonProperty property in element.EnumerateObject())
					keys.Add(property.Name);
				return keys;
			}
		}

		public int Count
		{
			get { return IsArray ? element.GetArrayLength() : Keys.Count; }
		}

		public static explicit operator string(JsonData data)
		{
			if (!data.IsString)
				throw new InvalidCastException("Instance of JsonData doesn't hold a string");
			return data.element.GetString();
		}

		public static explicit operator int(JsonData data)
		{
			// Any number passes this check; GetInt32 then throws FormatException for 1.5 or for
			// values outside int range, where LitJson throws InvalidCastException.
			if (data.element.ValueKind != JsonValueKind.Number)
				throw new InvalidCastException("Instance of JsonData doesn't hold an int");
			return data.element.GetInt32();
		}

		public override string ToString()
		{
			// Objects and arrays give their raw JSON here, unlike LitJson's fixed placeholder
			// text.
			return IsString ? element.GetString() : element.GetRawText();
		}
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			Utf8JsonReader reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(json), new JsonReaderOptions { AllowTrailingCommas = true });
			try
			{
				return new JsonData(JsonElement.ParseValue(ref reader));
			}
			catch (JsonException e)
			{
				throw new JsonException("Invalid JSON text: " + e.Message);
			}
		}
	}

	public class JsonWriter
	{
		readonly StringBuilder builder;
		bool needComma;

		public JsonWriter(StringBuilder builder)
		{
			this.builder = builder;
		}

		public void WriteObjectStart()
		{
			Separate();
			builder.Append('{');
			needComma = false;
		}

		public void WriteObjectEnd()
		{
			builder.Append('}');
			needComma = true;
		}

		public void WritePropertyName(string name)
		{
			Separate();
			builder.Append(JsonSerializer.Serialize(name)).Append(':');
			needComma = false;
		}

		public void Write(string value)
		{
			Separate();
			builder.Append(value == null ? "null" : JsonSerializer.Serialize(value));
			needComma = true;
		}

		public void Write(long value)
		{
			Separate();
			builder.Append(value);
			needComma = true;
		}

		void Separate()
		{
			if (needComma)
				builder.Append(',');
		}
	}
}
