/*
 * Flattens a particle tree into a list of SSElements by recursion. Elements convert directly;
 * sequences, choices and alls recurse into their items; group references become placeholder
 * SSElementGroupRef entries; and wildcards only set the out flag. Each container's occurrence
 * rules are pushed down onto every element beneath it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaParticle type, the base class for XML schema elements,
    /// into one or more SSElements. This is where much of the tree structure is built for the
    /// triple nested classes.
    /// </summary>
    internal static class XmlSchemaParticleConverter
    {
        internal static IEnumerable<SSElement> GetSSElements(this XmlSchemaParticle particle, out bool anyChildElementsAllowed, XmlQualifiedName? parentGroupRefName = null)
        {
            if (particle == null) throw new ArgumentNullException(nameof(particle));
            anyChildElementsAllowed = false;
            IEnumerable<XmlSchemaParticle> particles = Enumerable.Empty<XmlSchemaParticle>();
            List<SSElement> ssElements = new List<SSElement>();

            if (particle is XmlSchemaElement)
            {
                var element = particle as XmlSchemaElement;
                ssElements.Add(element.ToSSElement(parentGroupRefName));
            }
            else if (particle is XmlSchemaSequence)
            {
                particles = (particle as XmlSchemaSequence).Items.Cast<XmlSchemaParticle>();
            }
            else if (particle is XmlSchemaChoice)
            {
                particles = (particle as XmlSchemaChoice).Items.Cast<XmlSchemaParticle>();
            }
            else if (particle is XmlSchemaAll)
            {
                particles = (particle as XmlSchemaAll).Items.Cast<XmlSchemaParticle>();
            }
            else if (particle is XmlSchemaAny)
            {
                anyChildElementsAllowed = true;
            }
            else if (particle is XmlSchemaGroupRef)
            {
                // The placeholder keeps the group's own occurrence, and outer containers add
                // theirs through the loop below.
                var groupRef = particle as XmlSchemaGroupRef;
                var ssElementGroupRef = new SSElementGroupRef(groupRef.RefName)
                {
                    IsOptional = groupRef.MinOccurs == 0,
                    IsMultiple = groupRef.MaxOccurs > 1
                };
                ssElements.Add(ssElementGroupRef);
            }
            else if (particle.Parent != null)
            {
                throw new NotSupportedException("XmlSchemaParticle type is not supported. Type: " + particle.GetType().Name);
            }

            // parentGroupRefName passes down unchanged, so nested elements keep the same
            // qualifier.
            foreach (var childParticle in particles)
            {
                bool childElementsAllowed;
                foreach (var ssElement in childParticle.GetSSElements(out childElementsAllowed, parentGroupRefName))
                {
                    // Children become optional if the container may be absent or is a choice, and
                    // multiple if it repeats; OR-ing only adds flags. For example, a choice of a
                    // and b inside a sequence with maxOccurs unbounded makes both optional and
                    // multiple, with the flags applied again at each level as the recursion
                    // unwinds.
                    ssElement.IsOptional |= particle.MinOccurs == 0 || particle is XmlSchemaChoice;
                    ssElement.IsMultiple |= particle.MaxOccurs > 1;
                    ssElements.Add(ssElement);
                }
                // A wildcard at any depth sets the flag for the whole tree.
                anyChildElementsAllowed |= childElementsAllowed;
            }
            return ssElements;;
        }
    }
}
