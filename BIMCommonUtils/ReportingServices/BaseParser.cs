using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BIMCommonUtils.ReportingServices
{
    /// <summary>
    /// Fills an HTML report template. In the template a value stands as {{key}}, an image as
    /// {{image:code}}, and a section as &lt;!--BEGIN code--&gt; ... &lt;!--END code--&gt;.
    /// Parse cuts the sections named in toRemoveSections, writes the images of imagesToReplace as
    /// PNG files into the destination folder and points their placeholders at them, puts in the
    /// values set through the indexer, writes the report there and returns its path.
    /// </summary>
    public abstract class BaseParser : IParserParameters
    {
        public List<string> toRemoveSections = new List<string>();

        public Dictionary<string, Stream> imagesToReplace = new Dictionary<string, Stream>();

        readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public string this[string key]
        {
            get
            {
                string value;
                return parameters.TryGetValue(key, out value) ? value : null;
            }
            set { parameters[key] = value; }
        }

        protected string Parse(Stream template, string destinationFolder)
        {
            string text;
            using (var reader = new StreamReader(template, Encoding.UTF8, true, 4096, true))
            {
                text = reader.ReadToEnd();
            }

            foreach (string section in toRemoveSections)
            {
                string code = Regex.Escape(section);
                text = Regex.Replace(text, "<!--\\s*BEGIN " + code + "\\s*-->.*?<!--\\s*END " + code + "\\s*-->", string.Empty, RegexOptions.Singleline);
            }

            CommonFileUtils.CreateFolder(destinationFolder);
            string reportName = Guid.NewGuid().ToString("N");
            int imageIndex = 0;
            foreach (KeyValuePair<string, Stream> image in imagesToReplace)
            {
                string fileName = reportName + "_" + (imageIndex++) + ".png";
                using (var file = File.Create(Path.Combine(destinationFolder, fileName)))
                {
                    if (image.Value.CanSeek)
                    {
                        image.Value.Position = 0;
                    }
                    image.Value.CopyTo(file);
                }
                text = text.Replace("{{image:" + image.Key + "}}", fileName);
            }

            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                text = text.Replace("{{" + parameter.Key + "}}", parameter.Value ?? string.Empty);
            }

            string path = Path.Combine(destinationFolder, reportName + ".html");
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }
    }
}
