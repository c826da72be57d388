// Stand-in for the XML stream reader of the XmlParser plug-in (XMLInStream), parsed with System.Xml.
// new XMLInStream(text) stands on the root element; List(name, cb) runs cb once per child element of that
// name, in document order, with a stream standing on the child; Content and Attribute read the text of a
// child element or an attribute of the current element. A missing one gives 0 or "". Numbers are read
// with the invariant culture.
using System;
using System.Globalization;
using System.Xml;

public class XMLInStream
{
	readonly XmlElement element;

	public XMLInStream(string text)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text.TrimStart('\uFEFF'));
		element = doc.DocumentElement;
	}

	XMLInStream(XmlElement element)
	{
		this.element = element;
	}

	public XMLInStream List(string name, Action<XMLInStream> callback)
	{
		foreach (XmlNode node in element.ChildNodes)
		{
			if (node is XmlElement child && child.Name == name)
				callback(new XMLInStream(child));
		}
		return this;
	}

	public XMLInStream Content(string name, out string value)
	{
		XmlElement child = element[name];
		value = child == null ? "" : child.InnerText;
		return this;
	}

	public XMLInStream Content(string name, out int value)
	{
		string text;
		Content(name, out text);
		value = ToInt(text);
		return this;
	}

	public XMLInStream Content(string name, out float value)
	{
		string text;
		Content(name, out text);
		value = ToFloat(text);
		return this;
	}

	public XMLInStream Attribute(string name, out string value)
	{
		value = element.GetAttribute(name);
		return this;
	}

	public XMLInStream Attribute(string name, out int value)
	{
		value = ToInt(element.GetAttribute(name));
		return this;
	}

	public XMLInStream Attribute(string name, out float value)
	{
		value = ToFloat(element.GetAttribute(name));
		return this;
	}

	static int ToInt(string text)
	{
		text = text.Trim();
		return text.Length == 0 ? 0 : int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
	}

	static float ToFloat(string text)
	{
		text = text.Trim();
		return text.Length == 0 ? 0f : float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
