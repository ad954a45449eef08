using System;
using System.Collections;
using System.Collections.Generic;

//--------------------------------------------
// JSONObjectExt
//--------------------------------------------
namespace CJSON {
	public class JSONObjectExt {
        public JSONObjectExt(){}
		/// <summary>
		/// Encode the specified object as a JSON string
		/// </summary>
		/// <param name="o">Any type.</param>
		public static string encode(object o)
		{
			JSONObject je = jsonObjectify(o);
			return je == null ? "null" : je.print();
		}
		/// <summary>
		/// Decode the specified JSON string, returns JSONObject.
		/// </summary>
		/// <param name="encodedStr">Encoded string.</param>
		public static JSONObject decode(string encodedStr)
		{
			return new JSONObject(encodedStr);
		}
		/// <summary>
		/// Only string, ArrayList, Dictionary&lt;string,object&gt;, bool and primitive numbers are
		/// mapped; any other type, and a null input, returns null.
		/// </summary>
		public static JSONObject jsonObjectify(object o)
		{
			JSONObject j = null;
			if(o == null)
				return j;
			Type oType = o.GetType();
			// Exact type checks: a subclass of ArrayList or another dictionary type falls through
			// and yields null.
			if(oType == typeof(string))
			{
				j = new JSONObject();
				j.type = JSONObject.Type.STRING;
				j.str = (string)o;
			}
			else if(oType == typeof(ArrayList))
			{
				j = new JSONObject();
				j.type = JSONObject.Type.ARRAY;
				ArrayList raw = (ArrayList)o;
				foreach (object e in raw) 
				{
					j.Add(jsonObjectify(e));
				}
			}
			else if(oType == typeof(Dictionary<string,object>))
			{
				j = new JSONObject();
				j.type = JSONObject.Type.OBJECT;
				Dictionary<string, object> raw = (Dictionary<string,object>)o;
				foreach(KeyValuePair<string,object> obj in raw)
				{
					j.AddField(obj.Key,jsonObjectify(obj.Value));
				}
			}
			else if(oType.IsPrimitive)//number and boolean values
			{
				if(typeof(bool) == oType)
				{
					j = new JSONObject();
					j.type = JSONObject.Type.BOOL;
					j.b = (bool)o;
				}
				else//number
				{
					// Every numeric primitive, including char and long, becomes a double, so longs
					// above 2^53 lose precision.
					double dVal = Convert.ToDouble(o);
					j = new JSONObject();
					j.type = JSONObject.Type.NUMBER;
					j.n = dVal;
				}
			}
			return j;
		}		
	}
}
