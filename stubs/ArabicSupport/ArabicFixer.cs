// Small stand-in replacement for the Arabic text fixer library used by the Unity scripts,
// written for this project. It shapes Arabic letters into their presentation forms
// (isolated, initial, medial, final, lam-alef ligatures) and reorders each line into
// visual order, because Unity's TextMesh/GUIText render strictly left-to-right.
using System;
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		private const char Lam = '\u0644';
		private const char Tatweel = '\u0640';

		// Arabic letter -> isolated presentation form; forms follow as final, initial, medial.
		private static readonly Dictionary<char, char> isolated = new Dictionary<char, char>();
		// Arabic letter -> number of presentation forms (1 = no joining, 2 = joins previous only, 4 = both).
		private static readonly Dictionary<char, int> formCount = new Dictionary<char, int>();

		static ArabicFixer()
		{
			// U+0621..U+063A and U+0641..U+064A map in order onto U+FE80..U+FEF4.
			const string counts = "12222424244444222244444444" + "4444444224";
			char form = '\uFE80';
			for (int i = 0; i < counts.Length; i++)
			{
				char letter = (char)(i < 26 ? 0x0621 + i : 0x0641 + i - 26);
				int count = counts[i] - '0';
				isolated[letter] = form;
				formCount[letter] = count;
				form = (char)(form + count);
			}
		}

		public static string Fix(string str)
		{
			return Fix(str, true, true);
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(str) || !HasArabicLetter(str))
			{
				return str;
			}
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				bool cr = line.EndsWith("\r", StringComparison.Ordinal);
				if (cr)
				{
					line = line.Substring(0, line.Length - 1);
				}
				line = FixLine(line, showTashkeel, useHinduNumbers);
				lines[i] = cr ? line + "\r" : line;
			}
			return string.Join("\n", lines);
		}

		private static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			StringBuilder sb = new StringBuilder(line.Length);
			foreach (char c in line)
			{
				if (!showTashkeel && IsMark(c))
				{
					continue;
				}
				sb.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
			}
			string text = sb.ToString();
			if (!HasArabicLetter(text))
			{
				return text;
			}
			return Reorder(Shape(text));
		}

		private static bool HasArabicLetter(string s)
		{
			foreach (char c in s)
			{
				if (isolated.ContainsKey(c))
				{
					return true;
				}
			}
			return false;
		}

		private static bool IsMark(char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		private static bool IsLetter(char c)
		{
			return c == Tatweel || isolated.ContainsKey(c);
		}

		private static bool JoinsNext(char c)
		{
			return c == Tatweel || (isolated.ContainsKey(c) && formCount[c] == 4);
		}

		private static bool JoinsPrevious(char c)
		{
			return c == Tatweel || (isolated.ContainsKey(c) && formCount[c] >= 2);
		}

		private static char LamAlef(char c)
		{
			switch (c)
			{
				case '\u0622': return '\uFEF5';
				case '\u0623': return '\uFEF7';
				case '\u0625': return '\uFEF9';
				case '\u0627': return '\uFEFB';
				default: return '\0';
			}
		}

		// Replaces letters by presentation forms; harakat are skipped when looking for neighbours.
		private static string Shape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!IsLetter(c))
				{
					sb.Append(c);
					continue;
				}
				int p = i - 1;
				while (p >= 0 && IsMark(s[p]))
				{
					p--;
				}
				int n = i + 1;
				while (n < s.Length && IsMark(s[n]))
				{
					n++;
				}
				bool joinPrevious = p >= 0 && JoinsNext(s[p]) && JoinsPrevious(c);
				char ligature = c == Lam && n < s.Length ? LamAlef(s[n]) : '\0';
				if (ligature != '\0')
				{
					sb.Append(joinPrevious ? (char)(ligature + 1) : ligature);
					sb.Append(s, i + 1, n - i - 1);
					i = n;
					continue;
				}
				if (c == Tatweel)
				{
					sb.Append(c);
					continue;
				}
				bool joinNext = n < s.Length && JoinsNext(c) && JoinsPrevious(s[n]);
				int form = joinPrevious ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0);
				sb.Append((char)(isolated[c] + Math.Min(form, formCount[c] - 1)));
			}
			return sb.ToString();
		}

		private static bool IsArabic(char c)
		{
			if ((c >= '\u0660' && c <= '\u066C') || (c >= '\u06F0' && c <= '\u06F9'))
			{
				return false;
			}
			return (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F')
				|| (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
		}

		private static bool IsLeftToRight(char c)
		{
			return char.IsLetterOrDigit(c) && !IsArabic(c);
		}

		private static char Mirror(char c)
		{
			const string pairs = "()[]{}<>";
			int k = pairs.IndexOf(c);
			return k < 0 ? c : pairs[k ^ 1];
		}

		// Treats the line as right-to-left: reverses the order of runs and the characters of
		// Arabic/neutral runs, while Latin words and numbers keep their own order.
		private static string Reorder(string s)
		{
			List<string> runs = new List<string>();
			int i = 0;
			while (i < s.Length)
			{
				if (IsLeftToRight(s[i]))
				{
					int last = i;
					for (int k = i; k < s.Length && !IsArabic(s[k]); k++)
					{
						if (IsLeftToRight(s[k]))
						{
							last = k;
						}
					}
					runs.Add(s.Substring(i, last - i + 1));
					i = last + 1;
				}
				else
				{
					int start = i;
					while (i < s.Length && !IsLeftToRight(s[i]))
					{
						i++;
					}
					// Each letter is reversed together with the harakat after it, so a mark still
					// follows its letter.
					List<string> clusters = new List<string>();
					for (int k = start; k < i; k++)
					{
						if (IsMark(s[k]) && clusters.Count > 0)
						{
							clusters[clusters.Count - 1] += s[k];
						}
						else
						{
							clusters.Add(Mirror(s[k]).ToString());
						}
					}
					clusters.Reverse();
					runs.Add(string.Concat(clusters));
				}
			}
			runs.Reverse();
			return string.Concat(runs);
		}
	}
}
