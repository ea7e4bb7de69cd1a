/*
 * Wraps a Newtonsoft JObject for building and reading JSON text, and adds static helpers that
 * validate, query, serialize and deserialize strings. An instance built from an empty string keeps
 * a null object. Every Add on it then does nothing, and GetString and Get return "". Keys passed
 * to Get are JSONPath expressions evaluated by SelectToken.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALVOVIK.Utility
{
    public class Json
    {

        private JObject _object;

        private static Json _json;
        public static Json Create(string data)
        {
            _json = new Json(data);
            return _json;
        }
        public Json()
        {
            _object = new JObject();
        }

        

        public Json(string data)
        {
            // An empty string skips parsing and leaves _object null, unlike the parameterless
            // constructor, which starts from an empty object.
            if (data == "")
                return;

            _object = JObject.Parse(data);
        }

        public void Add(string key, string value)
        {
            if (_object == null)
                return;

            _object.Add(key, value);
        }
        public void Add(string key, byte value)
        {
            if (_object == null)
                return;

            _object.Add(key, value);
        }
        public void Add(string key, bool value)
        {
            if (_object == null)
                return;

            _object.Add(key, value);
        }
		public static bool IsValid(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			value = value.Trim();
			// This bracket test runs first, so text such as "42" or "true" is reported false here
			// even though JToken.Parse would accept it; only object or array text is parsed.
			if ((value.StartsWith("{") && value.EndsWith("}")) || // For object
				(value.StartsWith("[") && value.EndsWith("]"))) // For array
			{
				try
				{
					var obj = JToken.Parse(value);
					return true;
				}
				catch (JsonReaderException exception)
				{
					//Exception in parsing json
					return false;
				}
				catch (Exception exception) //some other exception
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		public string GetString()
        {
            if (_object == null)
                return "";

            return _object.ToString();
        }

        public string Get(string key)
        {
            if (_object == null)
                return "";

            // SelectToken takes a path, so "a.b" reads the value b nested inside a; a missing path
            // gives null and so "".
            JToken result = _object.SelectToken(key);
            if (result == null)
                return "";

            // A string value comes back without quotes, while an object or array comes back as
            // indented JSON text.
            return result.ToString();
        }
        public static string Get(string data, string key)
        {
            if (data == "")
                return "";

            // The text is parsed again on every call, and nothing here catches a parse failure.
            JObject obj = JObject.Parse(data);
            if (obj == null)
                return "";

            JToken result = obj.SelectToken(key);
            if (result == null)
                return "";

            return result.ToString();
        }


        public static string SerializeObject(object item, bool isIgnoreNull = false)
        {
            if (item == null)
                return "";

            // With isIgnoreNull true, null-valued members are dropped and the output is indented;
            // the other branch uses default settings and produces compact output that keeps nulls.
            if (isIgnoreNull)
            {
                var jSetting = new JsonSerializerSettings();
                jSetting.NullValueHandling = NullValueHandling.Ignore;
                return JsonConvert.SerializeObject(item, Newtonsoft.Json.Formatting.Indented, jSetting);
            }
            return JsonConvert.SerializeObject(item);
        }
        public static string SerializeObject(object item)
        {
            if (item == null)
                return "";

            var jSetting = new JsonSerializerSettings();
            jSetting.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(item);
        }

        public static T DeserializeObject<T>(string value)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(value);
            }
            catch
            {
                // Any failure, including malformed text, yields default(T), which is null for
                // reference types and 0 for numbers.
                return default(T);
            }
        }
    }
}
