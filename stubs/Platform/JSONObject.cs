// Stand-in for the JSONObject library that src/CJSON extends: a JSON value of one of the Type
// kinds, printed as JSON text and parsed from it (the parsing is handed to System.Text.Json).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public Type type = Type.NULL;
	public string str;
	public double n;
	public bool b;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();

	public JSONObject() { }

	public JSONObject(string text)
	{
		// In this stub, text that is not valid JSON makes JsonDocument.Parse throw a
		// JsonException, whereas the JSONObject library's own parser does not throw on such text.
		using (var document = JsonDocument.Parse(text))
			Read(document.RootElement);
	}

	void Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
			case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (var item in e.EnumerateArray()) { var j = new JSONObject(); j.Read(item); list.Add(j); }
				break;
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (var field in e.EnumerateObject()) { var j = new JSONObject(); j.Read(field.Value); AddField(field.Name, j); }
				break;
			default: type = Type.NULL; break;
		}
	}

	public void Add(JSONObject value) => list.Add(value);

	public void AddField(string name, JSONObject value)
	{
		keys.Add(name);
		list.Add(value);
	}

	/// <summary>The value as JSON text; a missing value prints as null.</summary>
	public string print()
	{
		switch (type)
		{
			case Type.STRING: return JsonSerializer.Serialize(str, options);
			case Type.NUMBER: return n.ToString("R", CultureInfo.InvariantCulture);
			case Type.BOOL: return b ? "true" : "false";
			case Type.ARRAY: return "[" + string.Join(",", list.Select(Print)) + "]";
			case Type.OBJECT: return "{" + string.Join(",", keys.Select((k, i) => JsonSerializer.Serialize(k, options) + ":" + Print(list[i]))) + "}";
			default: return "null";
		}
	}

	static string Print(JSONObject j) => j == null ? "null" : j.print();
}
