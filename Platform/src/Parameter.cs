/*
 * Wraps a named, grouped string value tagged with a ParameterType, so it can be written to and
 * read from XML as one Parameter element. Implicit operators convert int, double, string and bool
 * into a parameter by storing their text with the matching tag. The reverse operators parse the
 * text only when the tag matches and otherwise return a fixed default. GetValue instead returns a
 * boxed value chosen by the tag, falling back to 0, false or the raw string.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;

namespace Platform
{
	/// <summary>
	/// Custom wrapper for values that can occur in a document
	/// </summary>
    public class Parameter : IXmlSerializable
    {
		/// <summary>
		/// Copies Name, Value, Group and Type but not ListElementName. A null argument throws
		/// NullReferenceException.
		/// </summary>
		public Parameter(Parameter param)
		{
			this.Name = param.Name;
			this.Value = param.Value;
			this.Group = param.Group;
			this.Type = param.Type;
		}

		public Parameter()
		{
			
		}

        /// <summary>
        /// Defaults to String, the enum's first member. This is also what a failed Enum.TryParse
        /// leaves in ReadXml.
        /// </summary>
        private ParameterType _type = ParameterType.String;

		/// <summary>
		/// Type of parameter
		/// </summary>
		[XmlAttribute()]
		public ParameterType Type
		{
			get { return _type; }
			set { _type = value; }
		}
			
		/// <summary>
		/// Parameter name(key)
		/// </summary>
		[XmlAttribute()]
		public String Name
		{
			get;
			set;
		}

		/// <summary>
		/// Element name if this parameter is a member of a list
		/// </summary>
		[XmlAttribute()]
		public String ListElementName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Parameter group
		/// </summary>
		[XmlAttribute()]
		public String Group
		{
			get;
			set;
		}
		
		/// <summary>
		/// Parameter value
		/// </summary>
		[XmlAttribute()]
		public String Value
		{
			get;
			set;
		}

		public static implicit operator Parameter(Int32 parameter)
		{
			return new Parameter()
			{
				Value = parameter.ToString(),
				Type = ParameterType.Integer
			};
		}

		/// <summary>
		/// ToString uses the current culture, so 1.5 is stored as "1,5" under a comma-decimal
		/// culture. The Double operator and GetValue parse with the current culture as well.
		/// </summary>
		public static implicit operator Parameter(Double parameter)
		{
			return new Parameter()
			{
				Value = parameter.ToString(),
				Type = ParameterType.Double
			};
		}

		public static implicit operator Parameter(String parameter)
		{
			return new Parameter()
			{
				Value = parameter,
				Type = ParameterType.String
			};
		}
		
		public static implicit operator Parameter(Boolean parameter)
		{
			return new Parameter()
			{
				Value = parameter.ToString(),
				Type = ParameterType.Boolean
			};
		}

		/// <summary>
		/// Gives false when the tag is not Boolean or the text does not parse. A null parameter
		/// throws NullReferenceException.
		/// </summary>
		public static implicit operator Boolean(Parameter parameter)
		{
			Boolean retVal = false;
			if(parameter._type == ParameterType.Boolean)
				Boolean.TryParse(parameter.Value, out retVal);
			return retVal;
		}

		/// <summary>
		/// A tag other than Integer gives -1. With a matching tag and unparsable text, TryParse
		/// writes 0, so Value "abc" yields 0, not -1.
		/// </summary>
		public static implicit operator Int32(Parameter parameter)
		{
			Int32 retVal = -1;
			if(parameter._type == ParameterType.Integer)
				Int32.TryParse(parameter.Value, out retVal);
			return retVal;
		}

		/// <summary>
		/// Returns the raw text whatever the tag. A null parameter throws rather than giving null.
		/// </summary>
		public static implicit operator String(Parameter parameter)
		{
			return parameter.Value;
		}

		/// <summary>
		/// Same pattern as the Int32 operator: -1 for a wrong tag, 0 when a Double-tagged value
		/// fails to parse.
		/// </summary>
		public static implicit operator Double(Parameter parameter)
		{
			Double retVal = -1;
			if(parameter._type == ParameterType.Double)
				Double.TryParse(parameter.Value, out retVal);
			return retVal;
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads only Name, Value, ListElementName and Type. WriteXml never writes Group, so after
		/// reading it stays null.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			if(reader.HasAttributes)
			{
				this.Name = reader.GetAttribute("Name");
				this.Value = reader.GetAttribute("Value");
				this.ListElementName = reader.GetAttribute("ListElementName");
				ParameterType paramType =ParameterType.String;
				// A missing or unknown Type attribute makes TryParse assign the default, String.
				Enum.TryParse(reader.GetAttribute("Type"), out paramType);
                this.Type = paramType;
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Writes its own Parameter element inside whatever element the caller has already
			// opened.
			writer.WriteStartElement("Parameter");
			
			writer.WriteAttributeString("Name", this.Name);
			writer.WriteAttributeString("Value", this.Value);
			
			// An empty or null ListElementName is left out, and ReadXml then gets null for it.
			if (!string.IsNullOrEmpty(this.ListElementName))
			{
				writer.WriteAttributeString("ListElementName", this.ListElementName);
			}

			writer.WriteAttributeString("Type", this.Type.ToString());
			
			writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// Tries to cast parameter value to correct type
		/// </summary>
		public object GetValue()
		{
			try
			{
				// Unlike the implicit operators, a failed parse here gives 0 or false rather than
				// -1.
				switch (Type)
				{
					case ParameterType.Boolean:
						Boolean booleanVal = false;
						Boolean.TryParse(Value, out booleanVal);
						return booleanVal;
						
					case ParameterType.Integer:
						Int32 intVal = 0;
						Int32.TryParse(Value, out intVal);
						return intVal;
						
					case ParameterType.Double:
						Double doubleVal = 0;
						// Current culture with NumberStyles.Number, as the implicit operators use,
						// and exponent forms fail to 0.
						Double.TryParse(Value, NumberStyles.Number, CultureInfo.CurrentCulture, out doubleVal);
						return doubleVal;
						
					case ParameterType.String:
					default:
						return Value;
				}
			}
			catch
			{
				return null;
			}
		}

		#region Nested types

		public enum ParameterType
		{
			String,
			Double,
			Integer,
			Boolean
		}
		#endregion
	}
}
