/*
 * Holds the details of one XML validation error, copied once by the constructor into public
 * fields.
 */
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace WindowsFormsApplication1
{
	/// <summary>
	///   Сведения об ошибке валидации xml-файла
	/// </summary>
	internal class clcXmlErrinfo
	{
		public string msDescription;

		public string msURI;

		public string msNodeName;

		public int miLine;

		public int miPos;

		/// <summary>
		/// The node name is the third argument, before line and position.
		/// </summary>
		public clcXmlErrinfo (string nsDescription, string nsURI, string nsNodeName, int niLine, int niPos)
		{
			msDescription = nsDescription;
			msURI = nsURI;
			miLine = niLine;
			miPos = niPos;
			msNodeName = nsNodeName;
		}
	}

}
