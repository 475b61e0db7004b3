/*
 * Holds one license assignment, a SKU id plus a list of disabled plan names, read from a parsed
 * JSON object and written back as JSON text. ToCreateJson emits only members that are set, while
 * ToUpdateJson emits either the named properties or, when no names are given, the same set
 * members. Both build the text by appending "name":value, pairs and trimming the last comma before
 * closing the brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	public class AssignedLicense : ICreatable, IUpdatable
	{
		private readonly IList<string> _disabledPlans = new List<string>(); 
		public IList<string> DisabledPlans { get { return _disabledPlans; } }

		public string SkuId;

		public AssignedLicense()
		{
		}

		internal AssignedLicense(JsonObject jsonObject)
		{
			_disabledPlans = jsonObject.GetStringArrayValues("disabledPlans");
			SkuId = jsonObject.GetStringValue("skuId");
		}

		public string ToCreateJson()
		{
            string json = "{";

            if (DisabledPlans.Count > 0)
            {
                json += "\"disabledPlans\":" + IndependentsoftJson.SerializeArray(DisabledPlans) + ",";
            }

            if (SkuId != null)
            {
                json += "\"skuId\":" + IndependentsoftJson.SerializeString(SkuId) + ",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

		public string ToUpdateJson()
		{
            return ToUpdateJson(null);
        }

		public string ToUpdateJson(IList<string> propertyNames)
		{
            if (propertyNames == null)
			{
                propertyNames = new List<string>();
            }

            string json = "{";

            // A listed name forces the member out even when it is empty or null; an empty name
            // list falls back to emitting only set members, so ToUpdateJson() gives the same text
            // as ToCreateJson here.
            if (propertyNames.Contains("disabledPlans") || (propertyNames.Count == 0 && DisabledPlans.Count > 0))
            {
                json += "\"disabledPlans\":" + IndependentsoftJson.SerializeArray(DisabledPlans) + ",";
            }

            if (propertyNames.Contains("skuId") || (propertyNames.Count == 0 && SkuId != null))
            {
                json += "\"skuId\":" + IndependentsoftJson.SerializeString(SkuId) + ",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
	}
}
