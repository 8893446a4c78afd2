/*
 * A named section of the text data file, with a type taken from a one-letter code and rows of
 * string values. Static tables map letters to types and back, and give the expected row width per
 * type. GetText writes the header and rows back in the format Txt parses.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace H3CalcGuards
{
	public class Section
	{
		/// <summary>
		/// Must stay the inverse of SEC_SYMB. Otherwise a written header letter would read back as
		/// a different type.
		/// </summary>
		public static Dictionary<string, SecType> SEC_TYPE = new Dictionary<string, SecType>
        {
            {"s", SecType.subobj}, 
            {"n", SecType.named_sub}, 
            {"c", SecType.creature},
            {"d", SecType.dwelling},
            {"o", SecType.obj},
            {"f", SecType.form},
            {"g", SecType.guard_s},
            {"t", SecType.town},
        };
		public static Dictionary<SecType, string> SEC_SYMB = new Dictionary<SecType, string>
        {
            {SecType.subobj , "s"}, 
            {SecType.named_sub, "n"}, 
            {SecType.creature, "c"}, 
            {SecType.dwelling, "d"},
            {SecType.obj, "o"},
            {SecType.form, "f"},
            {SecType.guard_s, "g"},
            {SecType.town, "t"},
        };
		/// <summary>
		/// Expected values per row for each type. Txt.SetData looks this up for each row.
		/// </summary>
		public static Dictionary<SecType, int> SEC_TYPE_WORDS_COUNT = new Dictionary<SecType, int>
        {
            {SecType.subobj , 5}, 
            {SecType.named_sub, 5}, 
            {SecType.creature, 8}, 
            {SecType.dwelling, 9},
            {SecType.obj, 6},
            {SecType.form, 1},
            {SecType.guard_s, 6},
            {SecType.town, 2},
        };

		SecType type;
		string name;
		List<List<string>> data;

		public List<List<string>> Data
		{
			get { return this.data; }
		}
		public SecType Type
		{
			get { return this.type; }
		}
		public string Name
		{
			get { return this.name; }
		}
		public void Add(List<string> val)
		{
			data.Add(val);
		}

		public List<string> this[int key]
		{
			get { return data[key]; }
		}
		 

		public string GetText()
		{			   
		    string text = "";
		    // For example, a section named towns of type town starts with "{towns:t}".
		    text += Txt.SEC_START + Name + Txt.SEC_HEAD + Section.SEC_SYMB[this.Type] + Txt.SEC_END + "\n";
		    foreach(List<string> sec_str in Data)
		    {
				foreach(string val in sec_str)
				{
					// Words matches whitespace, so values that contain spaces are quoted to stay
					// whole when read back.
					if (Txt.Words.Match(val).Success)
					{
					    text += Txt.TEXT_SEP + val + Txt.TEXT_SEP + "\t";
					}
					else
					{
					    text += val + "\t";
					}
				}
				// Replaces the trailing tab with the row's newline.
				text = (text.Substring(0, text.Length - 1)) + "\n";
		    }
		    // A blank line separates sections. Txt.WriteToFile trims the very last character of
		    // the file.
		    text += "\n";

		    return text;
		}

        public Section(string name, SecType type)
		{
			this.name = name;
			this.type = type;
			this.data = new List<List<string>>();
			data.Clear();
		}
	}

}
