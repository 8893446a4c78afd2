/*
 * Reads and writes the program's text data format. After comments from '#' to line end are
 * removed, the text is split into "{name:letter}" headers and the body text after each one. Each
 * body line becomes a row of whitespace-separated values, and double-quoted pieces stay whole.
 * Sections are keyed by name. WriteToFile puts the version section first and then the rest through
 * Section.GetText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace H3CalcGuards
{
	public class Txt
	{
		public const char SEC_START = '{';
		public const char SEC_END = '}';
		public const char SEC_HEAD = ':';
		private const char COMM_START = '#';
		public const char TEXT_SEP = '\"'; 
		public const string NO_SEC_NAME = "n";

		/// <summary>
		/// Multiline lets $ stop the match at each line end. The pattern ignores quotes, so a '#'
		/// inside quoted text also cuts off the rest of its line.
		/// </summary>
		static Regex Comments = new Regex(COMM_START + ".*?$",
			RegexOptions.Multiline | RegexOptions.Singleline |
			RegexOptions.CultureInvariant | RegexOptions.Compiled);

		/// <summary>
		/// The capturing group makes Split return the headers alongside the body text between them.
		/// </summary>
		static Regex Sections = new Regex("(" + SEC_START + ".*?" + SEC_END + ")",
			RegexOptions.Multiline | RegexOptions.Singleline |
			RegexOptions.CultureInvariant | RegexOptions.Compiled);

		static Regex SecHead = new Regex(SEC_START + "|" + SEC_HEAD + "|" + SEC_END,
			RegexOptions.Multiline | RegexOptions.Singleline |
			RegexOptions.CultureInvariant | RegexOptions.Compiled);

		/// <summary>
		/// Matches before each newline, so every piece after the first still starts with its
		/// newline. Words splitting and empty-string removal discard it later.
		/// </summary>
		static Regex Lines = new Regex("$",
			RegexOptions.Multiline |
			RegexOptions.CultureInvariant |
			RegexOptions.Compiled);

		/// <summary>
		/// The capture keeps quoted values in Split's output so they can be told apart from plain
		/// text.
		/// </summary>
		static Regex Texts = new Regex("(" + TEXT_SEP + ".*?" + TEXT_SEP + ")",
			RegexOptions.Multiline | RegexOptions.Singleline |
			RegexOptions.CultureInvariant | RegexOptions.Compiled);

		public static Regex Words = new Regex(@"\s+",
			RegexOptions.Multiline | RegexOptions.Singleline |
			RegexOptions.CultureInvariant | RegexOptions.Compiled);

		Dictionary<string, Section> sections;

		StreamReader file;
		string name;

		public string Name
		{
			get { return this.name; }
		}
		public void Add(string key, Section val)
		{
			sections.Add(key, val);
		}
		public bool ContainsKey(string key)
		{
			return sections.ContainsKey(key);
		}
		void SetData()
		{
			sections.Clear();

			// Tracks the current section. Body text before any valid header, or after an unknown,
			// nameless or "n" header, is dropped.
			string header = "";
			// Comments must be removed before splitting, or braces inside comments would start
			// sections.
			foreach (string section in Sections.Split(Comments.Replace(file.ReadToEnd(), "")))
			{
				if (section.Length >= 2 && section[0] == SEC_START && section[section.Length - 1] == SEC_END)
				{
					// Splitting on "{", ":" and "}" leaves the name at 0 and the type letter at 1;
					// a header without a name or a type letter is skipped like an unknown type.
					List<string> heading = new List<string>(SecHead.Split(section)).FindAll(str => str != "");
					header = heading.Count > 0 ? heading[0] : "";
					// A section name that appears twice makes Dictionary.Add throw
					// ArgumentException.
					if (header != "" && header != NO_SEC_NAME && heading.Count > 1 && Section.SEC_TYPE.ContainsKey(heading[1]))
					{
						sections.Add(header, new Section(header, Section.SEC_TYPE[heading[1]]));
					}
					else
					{
						header = "";
					}
				}
				else if (header != "" && header != NO_SEC_NAME)
				{
					foreach (string row in Lines.Split(section))
					{
						List<string> row_res = new List<string>();
						foreach (string val in Texts.Split(row))
						{
							if (val.Length >= 2 && val[0] == TEXT_SEP && val[val.Length - 1] == TEXT_SEP)
							{
								// Strips the quotes but keeps inner whitespace, so a quoted value
								// stays one column.
								row_res.Add(val.Substring(1, val.Length - 2));
							}
							else
							{
								row_res.AddRange(Words.Split(val));
							}
						}
						row_res = row_res.FindAll(str => str != "");
						// The second test lets any non-empty row in, whatever its expected width.
						if (row_res.Count == Section.SEC_TYPE_WORDS_COUNT[sections[header].Type] || row_res.Count > 0)
						{
							sections[header].Add(row_res);
						}
					}
				}
			}
		}
		public void WriteToFile(string filename)
		{
			StreamWriter writer = null;
			try
			{
				// If the file cannot be opened, the method returns without writing or reporting
				// anything.
				writer = new StreamWriter(filename);
			}
			catch
			{
				return;
			}

			string to_write = "";
			// Needs a section named State.SEC_VERSION, or the indexer throws KeyNotFoundException.
			// The loop skips that section so it is not written twice.
			to_write += this[State.SEC_VERSION].GetText();
			foreach (Section x in sections.Values)
			{
				if (x.Name == State.SEC_VERSION) continue;
				to_write += x.GetText();
			}
			// Trims the last blank line, so the file ends with a single newline.
			to_write = to_write.Substring(0, to_write.Length - 1);

			writer.Write(to_write);
			writer.Close();
		}

		public Txt()
		{
			// Creates an empty instance with no source file, for building sections in code.
			sections = new Dictionary<string, Section>();
			file = null;
		}
		public Txt(string file_name)
		{
			try
			{
				file = new StreamReader(file_name);
			}
			catch
			{
				// A file that cannot be opened shows a message and ends the whole process with
				// exit code 1.
				MessageBox.Show("Cannot open file \""+file_name+"\"", "Cannot open file");
				System.Environment.Exit(1);
			}

			this.name = file_name;
			this.sections = new Dictionary<string, Section>();

			// SetData reads the whole stream at once, so the file can be closed right after.
			SetData();

			file.Close();
		}
		
		public Section this[string key]
		{
			get
			{
				// Throws KeyNotFoundException for an unknown section name. Check with ContainsKey
				// first.
				return sections[key];
			}
		}
	}
}
