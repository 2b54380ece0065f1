/*
 * Holds a named program with a module name and a set of parameters keyed by parameter name, and
 * reads and writes it as a "Program" XML element with one child "Parameter" element per parameter.
 * ReadXml reads the two attributes, then hands each Parameter element to Parameter.ReadXml and
 * keeps only those with a non-empty name. WriteXml writes the same layout back. Add keeps the
 * first parameter stored under a name, while Merge overwrites the value of an existing one.
 * TryGetValue looks a parameter up and converts its string value according to its declared type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Platform
{
    [XmlType("Program")]
    public class Program : IXmlSerializable
    {
        /// <summary>
        /// Keyed by Parameter.Name. Parameters returns this same instance, so callers can change it
        /// directly and bypass the duplicate check in Add.
        /// </summary>
        Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        public Program() { }

        public Program(string name, string module)
        {
            Name = name;
            Module = module;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Module { get; set; }

        public Dictionary<string, Parameter> Parameters { get { return _parameters; } }

        public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Read xml
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Name = reader.GetAttribute("Name");
            Module = reader.GetAttribute("Module");

            // IsEmptyElement must be read before ReadStartElement moves past the start tag. An
            // empty <Program/> has no end tag, so calling ReadEndElement on it would fail.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement("Program");
            if (isEmpty)
            {
                return;
            }

            // The loop stops at the first child not named "Parameter", after which ReadEndElement
            // expects the closing Program tag.
            while (reader.Name == "Parameter")
            {
                Parameter parameter = new Parameter();
                parameter.ReadXml(reader);
                // A nameless parameter is dropped because the name is the dictionary key, and a
                // null key would throw inside Add.
                if (!string.IsNullOrEmpty(parameter.Name))
                {
                    Add(parameter);
                }
                // Moves past the Parameter start tag. This step relies on the reader still sitting
                // on that element after Parameter.ReadXml returns.
                reader.ReadStartElement("Parameter");
                
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Program");

            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("Module", Module);

            foreach (Parameter parameter in _parameters.Values)
                parameter.WriteXml(writer);

            writer.WriteEndElement();
        }

        public void Add(Parameter item)
        {
            // A duplicate name is ignored, so the first parameter stored under a name wins. A
            // parameter with a null Name makes ContainsKey throw.
            if (item != null && !_parameters.ContainsKey(item.Name))
                _parameters.Add(item.Name, item);
        }

        /// <summary>
        /// Removes by name, so a different instance with the same name is removed too.
        /// </summary>
        public bool Remove(Parameter item) { return _parameters.Remove(item.Name); }

        public void Clear() { _parameters.Clear(); }

        /// <summary>
        /// For an existing name, only Value is copied onto the stored object, and its Type stays as
        /// it was. For a new name, the passed instance itself is stored.
        /// </summary>
        public void Merge(Parameter param)
        {
            if (param != null)
            {
                if (_parameters.ContainsKey(param.Name))
                    _parameters[param.Name].Value = param.Value;
                else
                    _parameters.Add(param.Name, param);
            }
        }

        public Parameter GetParameter(string paramName)
        {
            Parameter result = null;
            // An unknown or null name throws inside the indexer. The empty catch turns that into a
            // null result.
            try
            {
                result = Parameters[paramName];
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Returns false when the parameter is missing or its value fails to parse. On a parse
        /// failure, result still holds the boxed default. For example, an Integer parameter with
        /// the value "12a" gives false and 0.
        /// </summary>
        public bool TryGetValue(string paramName, out object result)
        {
            bool success = false;
            Parameter prm = GetParameter(paramName);

            if (prm != null)
            {
                switch (prm.Type)
                {
                    case Parameter.ParameterType.String:
                        result = prm.Value;
                        success = true;
                        break;

                    case Parameter.ParameterType.Boolean:
                        {
                            bool v = false;
                            success = bool.TryParse(prm.Value, out v);
                            result = v;
                        }
                        break;

                    case Parameter.ParameterType.Integer:
                        {
                            int v = 0;
                            success = int.TryParse(prm.Value, out v);
                            result = v;
                        }
                        break;

                    case Parameter.ParameterType.Double:
                        {
                            double v = 0;
                            // Parsing uses the current culture with NumberStyles.Number, as the
                            // Parameter operators write and read the value.
                            success = double.TryParse(prm.Value, NumberStyles.Number, CultureInfo.CurrentCulture, out v);
                            result = v;
                        }
                        break;
                    // Any other type yields the raw string and counts as success.
                    default:
                        result = prm.Value;
                        success = true;
                        break;
                }
            }
            else
            {
                result = null;
            }

            return success;
        }
    }
}
