/*
 * Town row: column 0 is the ID (0 if unparsable), then one name per language from column 1.
 * ToString shows the name in the selected language.
 */
using System;
using System.Collections.Generic;

namespace H3CalcGuards
{
	public class Town : GameDataItem
	{
		int id;
		List<string> name;

		public int ID
		{
			get { return id; }
		}
		public List<string> Name
		{
			get { return name; }
		}
		public override string ToString()
		{
			return this.Name[H3CalcGuardsForm.state.selected_language_ix];
		}
		public Town(GameData gd, List<string> val, int ix, int lang_count)
		{
			this.item_id = ix;
			Int32.TryParse(val[0], out this.id);
			name = new List<string>();
			for (int i = 0; i < lang_count; i++)
			{
				name.Add(val[1 + i]);
			}
		}
	}
}
