/*
 * Base for query parameters: each one substitutes its tag in a SQL string and converts itself to
 * and from an XML node.
 */
using System;
using System.Xml;

namespace RallaTor.Utils
{
	public abstract class ParamBase
	{
		protected string tag;

		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public abstract string Replace(string pSql);

		public abstract XmlNode ToXML(XmlDocument docto);

		public abstract void FromXML(XmlNode node);
	}
}
