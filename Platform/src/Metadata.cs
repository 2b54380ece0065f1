namespace Platform
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents a list of <see cref="Program"/>s, which can be serialized/deserialized to/from XML.
    /// </summary>
    public class Metadata : List<Program>, IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Metadata"/> class.
        /// </summary>
        public Metadata()
        { 
        }

        /// <summary>
        /// Gets the schema of this serializable class.
        /// </summary>
        /// <returns>Returns <c>null</c>.</returns>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable expects null here; no schema is provided.
            return null;
        }

        /// <summary>
        /// Deserializes the XML-serialized form of <see cref="Metadata"/> from the given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader">The reader to load the XML file with. Should be positioned on the <c>Metadata</c> element.</param>
        public void ReadXml(XmlReader reader)
        {
            // The reader must be on a Metadata start element, or this throws. The call moves the
            // reader to the first child.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement("Metadata");
            if (isEmpty)
            {
                return;
            }

            // Reads consecutive Program elements only. Program.ReadXml must move the reader past
            // its own element, or this loop never ends. Any other element name ends the loop.
            while (reader.Name == "Program")
            {
                Program program = new Program();
                program.ReadXml(reader);
                this.Add(program);
            }

            // Consumes the closing Metadata tag. This throws if something other than that tag
            // follows the last Program.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Serializes this <see cref="Metadata"/> instance into the given <see cref="XmlWriter"/>
        /// </summary>
        /// <param name="writer">The writer to save the XML file to. The element for this instance should already be started.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes only the Program children. The caller writes the Metadata wrapper, which
            // ReadXml then expects to find.
            foreach (Program program in this)
            {
                program.WriteXml(writer);
            }
        }

        /// <summary>
        /// Gets all programs with the given <paramref name="programName"/>. There should be at most one, but in cases
        /// of invalid/duplicate metadata, there can be multiple.
        /// </summary>
        /// <param name="programName">Name of the program to return.</param>
        /// <returns>All programs with the given name.</returns>
        public IEnumerable<Program> GetProgram(string programName)
        {
            // The query is deferred, so it is evaluated on enumeration and reflects later changes
            // to the list.
            return this.Where(program => program.Name == programName);
        }

        /// <summary>
        /// Gets the last program, if any, with the given <paramref name="programName"/>
        /// and <paramref name="moduleName"/>. The module name may change, so it should not be used as the unique identifier.
        /// There should be no more than 1 program per name.
        /// </summary>
        /// <param name="programName">Name of the program to return.</param>
        /// <param name="moduleName">Name of the module the program belongs to.</param>
        /// <returns>The program, or <c>null</c> if there is no matching program.</returns>
        public Program GetProgram(string programName, string moduleName)
        {
            // Null entries are skipped. The last match wins, so an entry added later overrides an
            // earlier duplicate.
            return this.Where(
                program => program != null && program.Name == programName && program.Module == moduleName).LastOrDefault();
        }

        /// <summary>
        /// Gets the last program, if any, with the given <paramref name="program"/>'s name and module name. The
        /// module name may change, so it should not be used as the unique identifier. There should be no more than one 
        /// <see cref="Program"/> per name and module name.
        /// </summary>
        /// <param name="program">The program to find a match for.</param>
        /// <returns>The program, or <c>null</c> if there is no matching program.</returns>
        public Program GetProgram(Program program)
        {
            // program must not be null; only its Name and Module are compared.
            return this.GetProgram(program.Name, program.Module);
        }
    }
}
