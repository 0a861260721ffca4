using System.Linq;
using Seldavex.PowerTools.SimpleSchemaV2;
using Seldavex.PowerTools.SimpleSchemaV2.Builders;

namespace Seldavex.PowerTools.SimpleSchemaV2.Tests
{
    public class SimpleSchemaRuleTests
    {
        [Theory]
        [InlineData("42", SSDataType.Int)]
        [InlineData("-3000000000", SSDataType.Long)]
        [InlineData("1.5", SSDataType.Decimal)]
        [InlineData("2e3", SSDataType.Decimal)]
        [InlineData("1.2.3", SSDataType.String)]
        [InlineData("Yes", SSDataType.Boolean)]
        [InlineData("", SSDataType.None)]
        public void SampleTextGivesNarrowestType(string text, SSDataType expected)
        {
            Assert.Equal(expected, new SSValue(text).DataType);
        }

        [Fact]
        public void EnumPathPatternsCollectValuesAndFlaggedNamesJoin()
        {
            var schema = SimpleSchemaJobTests.Infer(
                "<root><a kind='x'/><_.fcp.Flag.true...a kind='y'/><b><a kind='z'/></b></root>", "//a/@kind");

            Assert.Equal(2, schema.Root.Elements.Count);
            Assert.True(schema.Root.Element("a").IsMultiple);
            Assert.Equal(new[] { "x", "y" }, schema.Root.Element("a").Attribute("kind").Value.EnumValues.Select(e => e.Value).OrderBy(v => v));
            Assert.Equal("z", schema.Root.Element("b").Element("a").Attribute("kind").Value.EnumValues.Single().Value);
        }

        [Fact]
        public void MissingFragmentIsASchemaError()
        {
            var builder = new SimpleSchemaBuilder().Root("r", r => r.Element("c", fragmentName: "Nowhere"));
            Assert.Throws<SimpleSchemaValidationException>(() => builder.ToSimpleSchema());
        }

        [Fact]
        public void ErrorsThrowWithoutHandler()
        {
            var schema = new SimpleSchemaBuilder().Root("r", r => r.Attribute("n", SSDataType.Int)).ToSimpleSchema();
            var validator = new SimpleSchemaValidator(schema);
            using var reader = System.Xml.XmlReader.Create(new System.IO.StringReader("<r n='abc'/>"));
            Assert.Throws<SimpleSchemaValidationException>(() => validator.Validate(reader));
        }

        [Fact]
        public void BuiltAndInferredNodesWithoutNamespacePair()
        {
            var built = new SimpleSchemaBuilder().Root("r", r => r.Attribute("n", SSDataType.Int)).ToSimpleSchema();
            built.Refine(SimpleSchemaJobTests.Infer("<r n='1'/>"));

            Assert.Single(built.Root.Attributes);
            Assert.False(built.Root.Attribute("n").IsOptional);
        }

        [Fact]
        public void EqualSchemasHaveEqualHashCodes()
        {
            var a = SimpleSchemaJobTests.Infer("<r n='1'><c>x</c></r>");
            var b = SimpleSchemaJobTests.Infer("<r n='1'><c>x</c></r>");

            Assert.True(SimpleSchemaComparer.Default.Equals(a, b));
            Assert.Equal(SimpleSchemaComparer.Default.GetHashCode(a), SimpleSchemaComparer.Default.GetHashCode(b));
        }

        [Fact]
        public void MergingDifferentRootsFails()
        {
            var a = new SimpleSchema(new SSElement("a", null));
            Assert.Throws<SimpleSchemaException>(() => a.Refine(new SimpleSchema(new SSElement("b", null))));
        }
    }
}
