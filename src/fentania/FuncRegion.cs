using System;
using System.Xml;

namespace fentania
{
    /// <summary>
    /// A kind of facility wanted on the city map: icol is its GeneralColor palette index and also
    /// its type id, and count objects of size cells each are placed.
    /// </summary>
    public class FuncRegion
    {
        public string name;
        public int icol;
        public int size;
        public int count;

        public FuncRegion()
        {
            name = "";
            icol = 0;
            size = 1;
            count = 0;
        }
        public FuncRegion( string name, int icol, int size, int count )
        {
            this.name = name;
            this.icol = icol;
            this.size = size;
            this.count = count;
        }

        public int Write( ref XmlTextWriter xwriter )
        {
            xwriter.WriteStartElement("FuncRegion");
            xwriter.WriteAttributeString("name", name );
            xwriter.WriteAttributeString("icol", icol.ToString() );
            xwriter.WriteAttributeString("size", size.ToString() );
            xwriter.WriteAttributeString("count", count.ToString() );
            xwriter.WriteEndElement();
            return 0;
        }

        public int Read( ref XmlTextReader xreader )
        {
            name = xreader.GetAttribute("name");
            icol = Convert.ToInt32( xreader.GetAttribute("icol") );
            size = Convert.ToInt32( xreader.GetAttribute("size") );
            count = Convert.ToInt32( xreader.GetAttribute("count") );
            return 0;
        }
    }
}
