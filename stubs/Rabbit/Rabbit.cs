// Stand-in for the Rabbit converter library: turns Unicode Myanmar text into Zawgyi, rule by rule.
using System.Text;

public static class Rabbit
{
	// Zawgyi subscript (stacked) forms of the consonants that can stand under another.
	const string stackable = "\u1000\u1001\u1002\u1003\u1005\u1006\u1007\u1008\u100B\u100C\u100F\u1010\u1011\u1012\u1013\u1014\u1015\u1016\u1017\u1018\u1019\u101C";
	const string subscript = "\u1060\u1061\u1062\u1063\u1065\u1066\u1068\u1069\u106C\u106D\u1070\u1071\u1073\u1075\u1076\u1077\u1078\u1079\u107A\u107B\u107C\u1085";
	// Consonants wide enough to take the wide medial ra.
	const string wide = "\u1000\u1003\u1006\u100F\u1010\u1011\u1018\u101A\u101C\u101E\u101F\u1021";

	static bool isConsonant(char c)
	{
		return (c >= '\u1000' && c <= '\u102A') || c == '\u103F';
	}

	public static string Uni2Zg(string text)
	{
		var zg = new StringBuilder();
		// Where the current syllable starts in the output: ra and the vowel sign e go there.
		int start = -1;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			bool next = i + 1 < text.Length;
			if (c == '\u1004' && i + 3 < text.Length && text[i + 1] == '\u103A' && text[i + 2] == '\u1039' && isConsonant(text[i + 3]))
			{
				// Kinzi: the consonant it sits on comes first, then Zawgyi's kinzi sign.
				start = zg.Length;
				zg.Append(text[i + 3]).Append('\u1064');
				i += 3;
			}
			else if (c == '\u1039' && next && stackable.IndexOf(text[i + 1]) >= 0)
			{
				zg.Append(subscript[stackable.IndexOf(text[i + 1])]);
				i++;
			}
			else if (c == '\u103C' && start >= 0)
			{
				zg.Insert(start, wide.IndexOf(zg[start]) >= 0 ? '\u107E' : '\u103B');
			}
			else if (c == '\u1031' && start >= 0)
			{
				zg.Insert(start, c);
			}
			else if (c >= '\u103A' && c <= '\u103E')
			{
				zg.Append("\u1039\u103A\u103B\u103C\u103D"[c - '\u103A']);
			}
			else
			{
				if (isConsonant(c))
				{
					start = zg.Length;
				}
				else if (c < '\u1000' || c > '\u109F')
				{
					start = -1;
				}
				zg.Append(c);
			}
		}
		return zg.ToString();
	}
}
