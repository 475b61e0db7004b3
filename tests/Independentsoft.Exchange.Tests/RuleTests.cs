using Independentsoft.Exchange;
using Xunit;

public class RuleTests
{
    [Fact]
    public void RestrictionsNestAndEscapeTheirValues()
    {
        string xml = new And(new IsEqualTo(ItemPropertyPath.Subject, "a&b<c"), new Contains(ItemPropertyPath.Body, "y", ContainmentMode.Substring, ContainmentComparison.IgnoreCase)).ToString();

        Assert.StartsWith("<t:And>", xml);
        Assert.EndsWith("</t:And>", xml);
        Assert.Contains("FieldURI=\"item:Subject\"", xml);
        Assert.Contains("Value=\"a&amp;b&lt;c\"", xml);
        Assert.Contains("ContainmentMode=\"Substring\" Containment=\"IgnoreCase\"", xml);
    }
}
