/*
 * Checks the CJSON round trip and type mapping. A dictionary holding a string with quotes, an int,
 * a bool and a mixed list must encode to one fixed compact text, then decode back with its keys in
 * insertion order and its values in list. jsonObjectify must turn numbers into doubles and give
 * null for some other types.
 */
using System.Collections;
using System.Collections.Generic;
using CJSON;
using Xunit;

public class JsonTests
{
	[Fact]
	public void EncodedValuesDecodeToTheSameValues()
	{
		var values = new Dictionary<string, object> { { "name", "dart \"one\"" }, { "score", 60 }, { "won", true }, { "darts", new ArrayList { "T_20", 2.5 } } };
		string text = JSONObjectExt.encode(values);
		Assert.Equal("{\"name\":\"dart \\\"one\\\"\",\"score\":60,\"won\":true,\"darts\":[\"T_20\",2.5]}", text);
		JSONObject json = JSONObjectExt.decode(text);
		Assert.Equal(JSONObject.Type.OBJECT, json.type);
		Assert.Equal(new[] { "name", "score", "won", "darts" }, json.keys);
		Assert.Equal("dart \"one\"", json.list[0].str);
		Assert.Equal(60, json.list[1].n);
		Assert.True(json.list[2].b);
		Assert.Equal(JSONObject.Type.ARRAY, json.list[3].type);
		Assert.Equal(("T_20", 2.5), (json.list[3].list[0].str, json.list[3].list[1].n));
	}

	[Fact]
	public void OnlyExactTypesAreMappedAndNumbersBecomeDoubles()
	{
		Assert.Equal(JSONObject.Type.NUMBER, JSONObjectExt.jsonObjectify((byte)7).type);
		// 2^53 + 1 has no exact double, so it comes back as 2^53, which shows the long passes
		// through a double.
		Assert.Equal(9007199254740992.0, JSONObjectExt.jsonObjectify(9007199254740993L).n);
		Assert.Null(JSONObjectExt.jsonObjectify(new SortedDictionary<string, object>()));
		Assert.Null(JSONObjectExt.jsonObjectify(3.5m));
		// A List<int> maps to nothing, so inside an object it is written as null rather than as an
		// empty array.
		Assert.Equal("{\"a\":null}", JSONObjectExt.encode(new Dictionary<string, object> { { "a", new List<int>() } }));
		Assert.Null(JSONObjectExt.jsonObjectify(null));
	}
}
