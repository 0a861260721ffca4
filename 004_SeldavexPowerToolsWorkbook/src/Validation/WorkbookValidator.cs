/*
 * Validates a workbook's serialized XML against the schema set for a product version and collects
 * every schema warning and error as a result. When no schema set exists for that version, an empty
 * sequence is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal class WorkbookValidator
    {
        public static IEnumerable<TableauValidationResult> Validate(Seldavex.PowerTools.Workbook.Physical.Workbook workbook, TableauProductVersion productVersion)
        {
            XmlSchemaSet xmlSchemaSet = SeldavexXmlSchemaFactory.GetXmlSchemaSet(productVersion);
            if (xmlSchemaSet == null)
                return Enumerable.Empty<TableauValidationResult>();

            List<TableauValidationResult> results = new List<TableauValidationResult>();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(xmlSchemaSet);
            settings.ValidationType = ValidationType.Schema;
            // Because a handler is attached, schema problems are reported here instead of being
            // thrown, and reading continues; XmlSeverityType.Error maps to Error, anything else to
            // Warning.
            settings.ValidationEventHandler += (s, e) =>
                {
                    TableauValidationSeverity severity = TableauValidationSeverity.Warning;
                    if (e.Severity == XmlSeverityType.Error)
                        severity = TableauValidationSeverity.Error;

                    results.Add(new TableauValidationResult(severity, e.Message, e.Exception));

                    // ignore errors. ex. say one is expecting <X> but the schema expects <Y>, <X> will be skipped,
                    // but the reader will carry on as if <X> didn't exist
                };

            // The workbook is serialized to text and read back, so the schema check runs over the
            // whole document.
            using (var stringReader = new System.IO.StringReader(workbook.ToString()))
            using (XmlReader reader = XmlReader.Create(stringReader, settings))
            {
                // Reading to the end drives validation: each node is checked as it is read, so the
                // loop needs no body.
                while (reader.Read())
                {
                    // continue
                }
            }

            // The handler has filled the list during the read loop, so the results are complete by
            // now.
            return results;
        }
    }
}
