/*
 * Turns an XML byte array into numbered choice texts with XmlSerializer, reading a choice root, an
 * items list and it elements whose Id attribute and inner text fill each Item.
 */
namespace Wellazo.Exams.DataAccess
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    [XmlRoot("choice")]
    public class ChoiceItem
    {
        public class Item
        {   
            [XmlAttribute("Id", DataType = "int")]
            public int Id { get; set; }
            [XmlText]
            public string Content { get; set; }
        }

        /// <summary>
        /// A null array gives null rather than an exception; a root element other than choice makes
        /// Deserialize throw.
        /// </summary>
        public static ChoiceItem ParseFrom(byte[] contents)
        {
            if (contents == null)
            {
                return null;
            }

            XmlSerializer xs = new XmlSerializer(typeof(ChoiceItem));
            // The stored choices are GBK (code page 936), whatever the machine's default code page.
            string value = Encoding.GetEncoding(936).GetString(contents);

            return xs.Deserialize(new StringReader(value)) as ChoiceItem;
        }

        [XmlArrayItem("it")]
        [XmlArray("items")]
        public List<Item> Items { get; set; } = new List<Item>();
    }

    

  
}
