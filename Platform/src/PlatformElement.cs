using System.IO;

namespace Platform
{
    /// <summary>
    /// Class representing single file saved in database.
    /// </summary>
    public class PlatformElement
    {
        private string _unitId;

        public PlatformElement()
        {
        }

        public PlatformElement(string name, string calculationUnitId, string description, string contentType)
        {
            Name = name;
            CalculationUnitId = calculationUnitId;
            Description = description;
            ContentType = contentType;
        }

        /// <summary>
        /// The other constructors leave Metadata null. This one sets it after the other fields
        /// through InitMetadata.
        /// </summary>
        public PlatformElement(string name, string calculationUnitId, string description, string contentType, Metadata metadata)
            : this(name, calculationUnitId, description, contentType)
        {
            InitMetadata(metadata);
        }

        /// <summary>
        /// Name of document.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// User defined Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// ContentType of uploaded document.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Identifier of the element in database.
        /// </summary>
        public string CalculationUnitId
        {
            get
            {
                return _unitId;
            }
            set
            {
                _unitId = value;
            }
        }

        /// <summary>
        /// Content stream of this NorvaRo.
        /// </summary>
        public MemoryStream ContentStream
        {
            // Each element owns one MemoryStream created with the object. There is no setter, so
            // content is written into this instance rather than replaced.
            get
            {
                return _stream;
            }
        } MemoryStream _stream = new MemoryStream();
        
        /// <summary>
        /// Information about current NorvaRo. 
        /// </summary>
        /// <see cref="Metadata"/>
        public Metadata Metadata { get; private set; }
        
        /// <summary>
        /// Initializes metadata. 
        /// </summary>
        /// <param name="data"><see cref="Metadata"/></param>
        public void InitMetadata(Metadata data)
        {
            // Accepts null and replaces any earlier metadata.
            this.Metadata = data;
        }
    }
}
