using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Transplantation
{
    /// <summary>
    /// Writes objects to UTF-8 XML files and reads them back with XmlSerializer.
    /// </summary>
    public class XmlSaver
    {
        public string SerializeObject(object pObject, Type ty)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(ty).Serialize(writer, pObject);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Returns null when the text is not XML of the given type.
        /// </summary>
        public object DeserializeObject(string pXmlizedString, Type ty)
        {
            try
            {
                using (StringReader reader = new StringReader(pXmlizedString))
                {
                    return new XmlSerializer(ty).Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public void CreateXML(string fileName, string thisData)
        {
            File.WriteAllText(fileName, thisData, Encoding.UTF8);
        }

        public string LoadXML(string fileName)
        {
            return File.ReadAllText(fileName, Encoding.UTF8);
        }

        public bool hasFile(string fileName)
        {
            return File.Exists(fileName);
        }
    }
}
