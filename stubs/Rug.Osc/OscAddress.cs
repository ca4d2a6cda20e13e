// Replacement for Rug.Osc's OscAddress: checks OSC 1.0 address patterns.
namespace Rug.Osc;

public static class OscAddress
{
	/// <summary>
	/// An address pattern starts with '/', and each '/'-separated part is non-empty printable
	/// ASCII without spaces or '#'. The pattern characters '?', '*', '[...]' and '{a,b}' are allowed
	/// (',' only inside braces); brackets and braces must close within their part and may not nest.
	/// </summary>
	public static bool IsValidAddressPattern(string address)
	{
		if (string.IsNullOrEmpty(address) || address[0] != '/' || address.Length == 1)
		{
			return false;
		}
		char open = '\0';
		bool emptyPart = true;
		for (int i = 1; i < address.Length; i++)
		{
			char c = address[i];
			if (c <= ' ' || c >= 0x7F || c == '#' || (c == ',' && open != '{'))
			{
				return false;
			}
			if (c == '/')
			{
				if (emptyPart || open != '\0')
				{
					return false;
				}
				emptyPart = true;
				continue;
			}
			emptyPart = false;
			switch (c)
			{
				case '[':
				case '{':
					if (open != '\0')
					{
						return false;
					}
					open = c;
					break;
				case ']':
				case '}':
					if (open != (c == ']' ? '[' : '{'))
					{
						return false;
					}
					open = '\0';
					break;
			}
		}
		return !emptyPart && open == '\0';
	}
}
