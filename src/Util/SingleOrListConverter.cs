using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QUADARIO.Payroll.eSocial.Import.Util
{
    /// <summary>
    /// SerializeXmlNode writes a repeated element that occurs once as an object rather than an
    /// array, so a List property reads either form: an array as it is, anything else as a list of
    /// one.
    /// </summary>
    internal class SingleOrListConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);

            if (token.Type == JTokenType.Array)
                return token.ToObject(objectType, serializer);

            var list = (IList)Activator.CreateInstance(objectType);
            list.Add(token.ToObject(objectType.GetGenericArguments()[0], serializer));
            return list;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
