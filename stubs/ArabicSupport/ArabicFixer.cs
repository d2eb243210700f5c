// Stand-in for the outside ArabicSupport plug-in, written for this project so the game's
// scripts build without it. It does the real reshaping: it joins Arabic letters into their
// presentation forms (Unicode Arabic Presentation Forms-B) and lays each line out for
// left-to-right drawing.
using System;
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		const char Lam = '\u0644';
		const char Tatweel = '\u0640';
		const char ZeroWidthJoiner = '\u200D';

		// How a letter joins to its neighbours. In logical order, "previous" is the letter
		// before it (to its right on screen) and "next" is the letter after it.
		enum Joining { Dual, Right, None }

		struct Letter
		{
			public Joining Type;
			public char Isolated, Final, Initial, Medial;
		}

		// Unicode gives each letter's forms in a row in Forms-B: isolated, final, then
		// initial and medial for letters that join on both sides.
		static readonly Dictionary<char, Letter> Letters = BuildLetters();

		static Dictionary<char, Letter> BuildLetters()
		{
			var table = new Dictionary<char, Letter>();
			void Add(int letter, int isolated, Joining type)
			{
				char iso = (char)isolated;
				char fin = type == Joining.None ? iso : (char)(isolated + 1);
				char ini = type == Joining.Dual ? (char)(isolated + 2) : iso;
				char med = type == Joining.Dual ? (char)(isolated + 3) : fin;
				table[(char)letter] = new Letter { Type = type, Isolated = iso, Final = fin, Initial = ini, Medial = med };
			}
			Add(0x0621, 0xFE80, Joining.None);  // hamza
			Add(0x0622, 0xFE81, Joining.Right); // alef with madda above
			Add(0x0623, 0xFE83, Joining.Right); // alef with hamza above
			Add(0x0624, 0xFE85, Joining.Right); // waw with hamza above
			Add(0x0625, 0xFE87, Joining.Right); // alef with hamza below
			Add(0x0626, 0xFE89, Joining.Dual);  // yeh with hamza above
			Add(0x0627, 0xFE8D, Joining.Right); // alef
			Add(0x0628, 0xFE8F, Joining.Dual);  // beh
			Add(0x0629, 0xFE93, Joining.Right); // teh marbuta
			Add(0x062A, 0xFE95, Joining.Dual);  // teh
			Add(0x062B, 0xFE99, Joining.Dual);  // theh
			Add(0x062C, 0xFE9D, Joining.Dual);  // jeem
			Add(0x062D, 0xFEA1, Joining.Dual);  // hah
			Add(0x062E, 0xFEA5, Joining.Dual);  // khah
			Add(0x062F, 0xFEA9, Joining.Right); // dal
			Add(0x0630, 0xFEAB, Joining.Right); // thal
			Add(0x0631, 0xFEAD, Joining.Right); // reh
			Add(0x0632, 0xFEAF, Joining.Right); // zain
			Add(0x0633, 0xFEB1, Joining.Dual);  // seen
			Add(0x0634, 0xFEB5, Joining.Dual);  // sheen
			Add(0x0635, 0xFEB9, Joining.Dual);  // sad
			Add(0x0636, 0xFEBD, Joining.Dual);  // dad
			Add(0x0637, 0xFEC1, Joining.Dual);  // tah
			Add(0x0638, 0xFEC5, Joining.Dual);  // zah
			Add(0x0639, 0xFEC9, Joining.Dual);  // ain
			Add(0x063A, 0xFECD, Joining.Dual);  // ghain
			Add(0x0641, 0xFED1, Joining.Dual);  // feh
			Add(0x0642, 0xFED5, Joining.Dual);  // qaf
			Add(0x0643, 0xFED9, Joining.Dual);  // kaf
			Add(0x0644, 0xFEDD, Joining.Dual);  // lam
			Add(0x0645, 0xFEE1, Joining.Dual);  // meem
			Add(0x0646, 0xFEE5, Joining.Dual);  // noon
			Add(0x0647, 0xFEE9, Joining.Dual);  // heh
			Add(0x0648, 0xFEED, Joining.Right); // waw
			// Alef maksura only has isolated and final forms in Forms-B (it ends words), so it
			// is treated as right-joining here.
			Add(0x0649, 0xFEEF, Joining.Right); // alef maksura
			Add(0x064A, 0xFEF1, Joining.Dual);  // yeh
			return table;
		}

		// Lam followed by an alef variant: isolated ligature; the final form is the next code point.
		static char LamAlefIsolated(char alef)
		{
			switch (alef)
			{
				case '\u0622': return '\uFEF5';
				case '\u0623': return '\uFEF7';
				case '\u0625': return '\uFEF9';
				case '\u0627': return '\uFEFB';
				default: return '\0';
			}
		}

		/// <summary>
		/// Plain form used by the localisers: keeps tashkeel as written in the text and leaves
		/// digits as they are, so a purely English text comes back exactly unchanged.
		/// </summary>
		public static string Fix(string text)
		{
			return Fix(text, true, false);
		}

		/// <summary>
		/// Reshapes Arabic letters and orders every line for left-to-right drawing.
		/// A text with no Arabic letters is returned unchanged, even when useHinduNumbers is
		/// on; otherwise ASCII digits on every line become Arabic-Indic digits when asked.
		/// </summary>
		public static string Fix(string text, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(text) || !HasArabicLetter(text))
				return text;
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				bool cr = line.EndsWith("\r");
				if (cr)
					line = line.Substring(0, line.Length - 1);
				lines[i] = FixLine(line, showTashkeel, useHinduNumbers) + (cr ? "\r" : "");
			}
			return string.Join("\n", lines);
		}

		// Visual class of a unit: right-to-left letter, left-to-right letter, digit, or other.
		enum Kind { Rtl, Ltr, Digit, Neutral }

		// One base character (possibly a surrogate pair or a lam-alef ligature) plus the
		// marks that ride on it.
		class Unit
		{
			public string Text;
			public Kind Kind;
			public bool IsLtr;
		}

		static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			// Split the line into clusters: a base character and its trailing marks.
			var bases = new List<string>();
			var marks = new List<string>();
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (IsTashkeel(c) && !showTashkeel)
					continue;
				if (IsMark(c) && bases.Count > 0)
				{
					marks[marks.Count - 1] += c;
					continue;
				}
				if (char.IsHighSurrogate(c) && i + 1 < line.Length && char.IsLowSurrogate(line[i + 1]))
				{
					bases.Add(line.Substring(i, 2));
					i++;
				}
				else
					bases.Add(c.ToString());
				marks.Add("");
			}

			// Shape the clusters into units in logical order.
			var units = new List<Unit>();
			for (int k = 0; k < bases.Count; k++)
			{
				char c = bases[k][0];
				bool joinsPrev = k > 0 && JoinsNext(bases[k - 1][0]);
				string shaped = bases[k];
				string attached = marks[k];
				Letter letter;
				if (c == Lam && k + 1 < bases.Count && LamAlefIsolated(bases[k + 1][0]) != '\0')
				{
					char lig = LamAlefIsolated(bases[k + 1][0]);
					shaped = ((char)(joinsPrev ? lig + 1 : lig)).ToString();
					attached += marks[k + 1];
					k++;
				}
				else if (Letters.TryGetValue(c, out letter))
				{
					bool prev = joinsPrev && letter.Type != Joining.None;
					bool next = letter.Type == Joining.Dual && k + 1 < bases.Count && JoinsPrev(bases[k + 1][0]);
					char form = prev && next ? letter.Medial : prev ? letter.Final : next ? letter.Initial : letter.Isolated;
					shaped = form.ToString();
				}
				else if (useHinduNumbers && c >= '0' && c <= '9')
					shaped = ((char)('\u0660' + (c - '0'))).ToString();
				units.Add(new Unit { Text = shaped + attached, Kind = Classify(bases[k]) });
			}

			bool anyRtl = false;
			foreach (Unit u in units)
				anyRtl |= u.Kind == Kind.Rtl;
			var sb = new StringBuilder();
			if (!anyRtl)
			{
				foreach (Unit u in units)
					sb.Append(u.Text);
				return sb.ToString();
			}

			// The line is taken as right-to-left. Latin letters and digits stay left to right,
			// and so do neutrals (spaces, punctuation) lying between two of them, which keeps
			// "abc 123" or "12:30" together. Every other neutral follows the line's direction.
			// A bracket pair holding only left-to-right text goes with that text: "(abc)".
			var open = new Stack<int>();
			for (int k = 0; k < units.Count; k++)
			{
				int bracket = Brackets.IndexOf(units[k].Text[0]);
				if (bracket >= 0 && bracket % 2 == 0)
					open.Push(k);
				else if (bracket >= 0 && open.Count > 0 && Brackets[bracket - 1] == units[open.Peek()].Text[0])
				{
					int opening = open.Pop();
					bool ltr = false, rtl = false;
					for (int j = opening + 1; j < k; j++)
					{
						ltr |= units[j].Kind == Kind.Ltr || units[j].Kind == Kind.Digit;
						rtl |= units[j].Kind == Kind.Rtl;
					}
					if (ltr && !rtl)
						units[opening].Kind = units[k].Kind = Kind.Ltr;
				}
			}
			for (int k = 0; k < units.Count; k++)
			{
				if (units[k].Kind == Kind.Ltr || units[k].Kind == Kind.Digit)
					units[k].IsLtr = true;
				else if (units[k].Kind == Kind.Neutral)
				{
					int end = k;
					while (end < units.Count && units[end].Kind == Kind.Neutral)
						end++;
					bool ltr = k > 0 && units[k - 1].IsLtr && end < units.Count
						&& (units[end].Kind == Kind.Ltr || units[end].Kind == Kind.Digit);
					for (int j = k; j < end; j++)
						units[j].IsLtr = ltr;
					k = end - 1;
				}
			}

			// Lay out the runs from the end of the line to its start; a right-to-left run is
			// also reversed inside (with brackets mirrored), a left-to-right run is not.
			int runEnd = units.Count;
			while (runEnd > 0)
			{
				int runStart = runEnd - 1;
				while (runStart > 0 && units[runStart - 1].IsLtr == units[runEnd - 1].IsLtr)
					runStart--;
				if (units[runStart].IsLtr)
					for (int j = runStart; j < runEnd; j++)
						sb.Append(units[j].Text);
				else
					for (int j = runEnd - 1; j >= runStart; j--)
						sb.Append(Mirror(units[j].Text));
				runEnd = runStart;
			}
			return sb.ToString();
		}

		// True if this character connects to the letter that follows it.
		static bool JoinsNext(char c)
		{
			Letter letter;
			return c == Tatweel || c == ZeroWidthJoiner || (Letters.TryGetValue(c, out letter) && letter.Type == Joining.Dual);
		}

		// True if this character connects to the letter before it.
		static bool JoinsPrev(char c)
		{
			Letter letter;
			return c == Tatweel || c == ZeroWidthJoiner || (Letters.TryGetValue(c, out letter) && letter.Type != Joining.None);
		}

		// Harakat and the other Arabic marks written above or below letters.
		static bool IsTashkeel(char c)
		{
			return (c >= '\u0610' && c <= '\u061A') || (c >= '\u064B' && c <= '\u065F') || c == '\u0670'
				|| (c >= '\u06D6' && c <= '\u06DC') || (c >= '\u06DF' && c <= '\u06E4')
				|| c == '\u06E7' || c == '\u06E8' || (c >= '\u06EA' && c <= '\u06ED');
		}

		// Characters that are transparent for joining and stay on the preceding base.
		static bool IsMark(char c)
		{
			var cat = char.GetUnicodeCategory(c);
			return IsTashkeel(c) || cat == System.Globalization.UnicodeCategory.NonSpacingMark
				|| cat == System.Globalization.UnicodeCategory.EnclosingMark;
		}

		static bool IsArabicLetter(char c)
		{
			bool arabic = (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F')
				|| (c >= '\u08A0' && c <= '\u08FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
			return arabic && !IsMark(c) && !char.IsDigit(c) && c != '\uFEFF';
		}

		static bool HasArabicLetter(string text)
		{
			foreach (char c in text)
				if (IsArabicLetter(c))
					return true;
			return false;
		}

		static Kind Classify(string unit)
		{
			char c = unit[0];
			if (IsArabicLetter(c))
				return Kind.Rtl;
			if (char.IsDigit(unit, 0))
				return Kind.Digit;
			if (char.IsLetter(unit, 0))
				return Kind.Ltr;
			return Kind.Neutral;
		}

		// Opening and closing brackets, in pairs.
		const string Brackets = "()[]{}<>\u00AB\u00BB";

		// A bracket in a right-to-left run is drawn facing the other way.
		static string Mirror(string unit)
		{
			int i = Brackets.IndexOf(unit[0]);
			if (i < 0)
				return unit;
			return Brackets[i ^ 1] + unit.Substring(1);
		}
	}
}
