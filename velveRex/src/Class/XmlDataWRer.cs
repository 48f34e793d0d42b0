/*
 * Saves and loads the document of a private XmlRWClass through XmlDocument.Save and Load.
 */
namespace Class
{
    public class XmlDataWRer
    {
        private XmlRWClass Xml = new XmlRWClass();

        public virtual void Save(string FileName)
        {
            Xml.Doc.Save(FileName);
        }

        public virtual void Load(string FileName)
        {
            // Loading replaces the whole document, including the declaration the constructor
            // added.
            Xml.Doc.Load(FileName);
        }
    }
}
