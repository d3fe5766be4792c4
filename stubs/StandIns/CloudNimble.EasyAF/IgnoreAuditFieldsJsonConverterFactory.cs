// Stand-in for CloudNimble.EasyAF's IgnoreAuditFieldsJsonConverterFactory, which no registry here
// serves. The client adds it to serializer options that nothing serializes with, so it converts no type.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CloudNimble.EasyAF.Core.Converters
{

	/// <summary>
	/// A converter factory that claims no type.
	/// </summary>
	public class IgnoreAuditFieldsJsonConverterFactory : JsonConverterFactory
	{

		public override bool CanConvert(Type typeToConvert) => false;

		public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) => null;

	}
}
