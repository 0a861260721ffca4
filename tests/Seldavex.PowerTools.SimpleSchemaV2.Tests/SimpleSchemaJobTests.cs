using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Seldavex.PowerTools.SimpleSchemaV2;
using Seldavex.PowerTools.SimpleSchemaV2.Builders;
using Seldavex.PowerTools.SimpleSchemaV2.Xsd;

namespace Seldavex.PowerTools.SimpleSchemaV2.Tests
{
    public class SimpleSchemaJobTests
    {
        internal static ISimpleSchema Infer(string xml, params string[] enumPaths)
        {
            var inference = new SimpleSchemaInference { EnumPaths = new HashSet<string>(enumPaths) };
            using var reader = XmlReader.Create(new StringReader(xml));
            return inference.InferSchema(reader);
        }

        internal static List<ValidationEventArgs> Validate(ISimpleSchema schema, string xml)
        {
            var events = new List<ValidationEventArgs>();
            var validator = new SimpleSchemaValidator(schema);
            validator.ValidationEventHandler += (s, e) => events.Add(e);
            using var reader = XmlReader.Create(new StringReader(xml));
            validator.Validate(reader);
            return events;
        }

        [Fact]
        public void InferSchemaFromTwoSamples()
        {
            var schema = Infer("<books><book id='1' lang='en'><title>A</title></book><book id='2' lang='de'><title>B</title></book></books>");
            schema.Refine(Infer("<books><book id='3000000000'><title>C</title><price>9.5</price></book></books>"));

            var book = schema.Root.Element("book");
            Assert.True(book.IsMultiple);
            Assert.Equal(SSDataType.Long, book.Attribute("id").Value.DataType);
            Assert.False(book.Attribute("id").IsOptional);
            Assert.True(book.Attribute("lang").IsOptional);
            Assert.True(book.Element("price").IsOptional);
            Assert.Equal(SSDataType.Decimal, book.Element("price").Value.DataType);
            Assert.Equal(SSDataType.String, book.Element("title").Value.DataType);
        }

        [Fact]
        public void NodeMissingFromOneOfRepeatedParentsIsOptional()
        {
            var p = Infer("<r><p a='1'><c/><c/></p><p/></r>").Root.Element("p");

            Assert.True(p.Element("c").IsOptional);
            Assert.True(p.Attribute("a").IsOptional);
            Assert.False(p.IsOptional);
        }

        [Fact]
        public void ConvertSmallXsd()
        {
            const string xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:complexType name='ItemType'>
    <xs:sequence><xs:element name='name' type='xs:string'/><xs:element name='qty' type='xs:int' minOccurs='0'/></xs:sequence>
    <xs:attribute name='kind' use='required'><xs:simpleType><xs:restriction base='xs:string'>
      <xs:enumeration value='a'/><xs:enumeration value='b'/><xs:enumeration value='c'/></xs:restriction></xs:simpleType></xs:attribute>
  </xs:complexType>
  <xs:element name='order'><xs:complexType><xs:sequence>
    <xs:element name='item' type='ItemType' maxOccurs='unbounded'/></xs:sequence>
    <xs:attribute name='paid' type='xs:boolean'/></xs:complexType></xs:element>
</xs:schema>";
            var set = new XmlSchemaSet();
            set.Add(null, XmlReader.Create(new StringReader(xsd)));
            set.Compile();

            var schema = new XsdToSimpleSchemaConverter().Convert(set);

            Assert.Equal("order", schema.Root.LocalName);
            Assert.True(schema.Root.Attribute("paid").IsOptional);
            Assert.Equal(SSDataType.Boolean, schema.Root.Attribute("paid").Value.DataType);
            var item = schema.Root.Element("item");
            Assert.True(item.IsMultiple);
            var fragment = item.ResolveFragment(schema);
            Assert.Equal("ItemType", fragment.Name);
            Assert.True(fragment.Element("qty").IsOptional);
            Assert.Equal(SSDataType.Int, fragment.Element("qty").Value.DataType);
            Assert.Equal(new[] { "a", "b", "c" }, fragment.Attribute("kind").Value.EnumValues.Select(x => x.Value).OrderBy(x => x));
            schema.ValidateSchema();
        }

        [Fact]
        public void XsdChoiceAlternativesAreOptional()
        {
            const string xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='pay'><xs:complexType><xs:choice>
    <xs:element name='card' type='xs:string'/><xs:element name='cash' type='xs:int'/></xs:choice></xs:complexType></xs:element>
</xs:schema>";
            var set = new XmlSchemaSet();
            set.Add(null, XmlReader.Create(new StringReader(xsd)));
            set.Compile();

            var schema = new XsdToSimpleSchemaConverter().Convert(set);

            Assert.Empty(Validate(schema, "<pay><cash>5</cash></pay>"));
            Assert.Empty(Validate(schema, "<pay><card>visa</card></pay>"));
        }

        [Fact]
        public void MergeTwoSchemasAndSave()
        {
            var first = new SimpleSchemaBuilder()
                .Fragment("Point", f => f.Attribute("x", SSDataType.Int).Attribute("y", SSDataType.Int))
                .Root("shape", r => r.Element("center", fragmentName: "Point").Attribute("name", SSDataType.String))
                .ToSimpleSchema();
            var second = new SimpleSchemaBuilder()
                .Fragment("Point", f => f.Attribute("x", SSDataType.Decimal).Attribute("y", SSDataType.Int))
                .Root("shape", r => r.Element("center", fragmentName: "Point").Element("radius", SSDataType.Int))
                .ToSimpleSchema();

            first.Refine(second);
            var xml = first.ToXmlString();

            Assert.Equal(SSDataType.Decimal, first.Fragment("Point").Attribute("x").Value.DataType);
            Assert.True(first.Root.Attribute("name").IsOptional);
            Assert.True(first.Root.Element("radius").IsOptional);
            Assert.Contains("<Fragment Name=\"Point\">", xml);
            Assert.Contains("<Element LocalName=\"center\" Order=\"0\" Fragment=\"Point\" />", xml);
            Assert.Contains("<Element LocalName=\"radius\" Optional=\"true\" Order=\"1\">", xml);
        }

        [Fact]
        public void ValidateFittingAndUnfittingDocument()
        {
            var schema = Infer("<cfg version='2'><item on='true'>5</item><item on='false'>7</item></cfg>");

            Assert.Empty(Validate(schema, "<cfg version='3'><item on='false'>1</item></cfg>"));

            var events = Validate(schema, "<cfg><item on='maybe'>x</item><extra/></cfg>");
            Assert.Contains(events, e => e.Severity == ValidationSeverity.Error && e.Message.Contains("missing required attribute 'version'"));
            Assert.Contains(events, e => e.Severity == ValidationSeverity.Error && e.Message.Contains("Expected either 'true' or 'false'"));
            Assert.Contains(events, e => e.Severity == ValidationSeverity.Error && e.Message.Contains("Expected value of data type Int"));
            Assert.Contains(events, e => e.Severity == ValidationSeverity.Warning && e.Message.Contains("'extra'"));
        }

        [Fact]
        public void ValidateCdataEmptyAndSiblingValues()
        {
            var schema = Infer("<cfg><a>5</a><b>6</b><c>7</c></cfg>");

            Assert.Empty(Validate(schema, "<cfg><a><![CDATA[5]]></a><b>6</b><c>7</c></cfg>"));
            Assert.Contains(Validate(schema, "<cfg><a><![CDATA[x]]></a><b>6</b><c>7</c></cfg>"), e => e.Message.Contains("Expected value of data type Int"));
            var events = Validate(schema, "<cfg><a>5</a><b></b><c/></cfg>");
            Assert.Equal(2, events.Count(e => e.Severity == ValidationSeverity.Error && e.Message.Contains("missing required value")));

            const string cdataDoc = "<cfg><a><![CDATA[x]]></a></cfg>";
            Assert.Empty(Validate(Infer(cdataDoc), cdataDoc));
        }
    }
}
