/*
 * Represents a worksheet read from JSON, with a read-only id and a writable name, position and
 * visibility.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Workbooks
{
    public class Worksheet
    {
        private readonly string id;
        public string Name;
        public int Position;
        public WorksheetVisibility Visibility;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public Worksheet()
        {

        }

        internal Worksheet(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
            Position = jsonObject.GetIntValue("position");
            
            var visibilityStr = jsonObject.GetStringValue("visibility");

            if (visibilityStr != null)
            {
                // Visibility is parsed by exact member name and throws ArgumentException on an
                // unknown one. Without the key it stays at the enum's zero value.
                Visibility = (WorksheetVisibility)Enum.Parse(typeof(WorksheetVisibility), visibilityStr);
            }
        }
    }
}
