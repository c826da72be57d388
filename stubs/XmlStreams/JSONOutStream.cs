// Stand-in for the JSON stream writer of the XmlParser plug-in (JSONOutStream): one flat object of
// string members. Content(key, value) adds a member (chained), End closes the object, Serialize gives the text.
using System.Text;
using System.Text.Json;

public class JSONOutStream
{
	readonly StringBuilder sb = new StringBuilder("{");
	bool first = true;

	public JSONOutStream Content(string key, string value)
	{
		if (!first) sb.Append(',');
		first = false;
		sb.Append(JsonSerializer.Serialize(key)).Append(':').Append(JsonSerializer.Serialize(value));
		return this;
	}

	public void End()
	{
		sb.Append('}');
	}

	public string Serialize()
	{
		return sb.ToString();
	}
}
