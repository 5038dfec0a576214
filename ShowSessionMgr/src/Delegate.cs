/*
 * A serializable item holding one delegate's name as an XML element.
 */
namespace ShowSessionMgr
{
	using System;
	using System.Xml.Serialization;


	public class Delegate
	{
        private String name;
		

        [XmlElement]
        public String Name
		{
            get
			{
                return name;
			}
            set
			{
                name = value;
			}
		}


	}

}
