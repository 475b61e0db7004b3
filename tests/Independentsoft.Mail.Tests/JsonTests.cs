using System.IO;
using Independentsoft.Json.Parser;
using Xunit;

public class JsonTests
{
    static JsonValue Parse(string text)
    {
        return new JsonParser(new StringReader(text)).Parse();
    }

    [Fact]
    public void ParsesObjectsArraysAndScalars()
    {
        JsonObject root = (JsonObject)Parse("{\"name\":\"mail\",\"count\":3,\"ok\":true,\"tags\":[\"a\",\"b\"],\"inner\":{\"x\":-1.5e2},\"none\":null}");

        Assert.Equal(6, root.Members.Count);
        Assert.Equal("mail", root.GetStringValue("name"));
        Assert.Equal(3, root.GetIntValue("count"));
        Assert.True(root.GetBooleanValue("ok"));
        Assert.Equal(new[] { "a", "b" }, root.GetStringArrayValues("tags"));
        Assert.Equal(-150.0, root.GetObjectValue("inner").GetDoubleValue("x"));
        Assert.IsType<JsonNull>(root.GetValue("none"));
    }

    [Fact]
    public void EscapesAreDecodedAndWrittenBack()
    {
        JsonString value = (JsonString)Parse("\"q\\\" s\\\\ n\\n u\\u00e9 sl\\/ t\\t\"");

        Assert.Equal("q\" s\\ n\n u\u00e9 sl/ t\t", value.Value);
        Assert.Equal(value.Value, ((JsonString)Parse(JsonString.Quote(value.Value))).Value);
    }

    [Fact]
    public void BlankTextGivesNull()
    {
        Assert.Null(Parse("  \r\n "));
    }

    [Theory]
    [InlineData("{\"a\":1,}")]
    [InlineData("[1 2]")]
    [InlineData("\"open")]
    [InlineData("\"bad \\x escape\"")]
    [InlineData("\"bad \\u12G4\"")]
    [InlineData("01")]
    [InlineData("1.")]
    [InlineData("tru")]
    [InlineData("{} {}")]
    public void MalformedTextThrows(string text)
    {
        Assert.Throws<JsonParseException>(() => Parse(text));
    }

    [Fact]
    public void ErrorTellsLineAndColumn()
    {
        JsonParseException error = Assert.Throws<JsonParseException>(() => Parse("{\n  \"a\": ?\n}"));

        Assert.Equal(2, error.getLine());
        Assert.Equal(8, error.getColumn());
    }
}
