/*
 * Subobject whose value is a fixed number. One constructor reads it from a data row and shows its
 * own name. The other builds an entry of type -2 whose subtype and value are the given number,
 * named with the text at names[24] plus that number.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
	public class NamedSimpleSubobject : Subobject
	{
		public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count)
		{
			return this.value;
		}
		
		public NamedSimpleSubobject(GameData gd, List<string> val, Subobject owner, int ix, int lang_count):
			base(gd, val, owner, ix, lang_count, 4)
		{
			for(int i = 0; i < lang_count; i++)
			{
				full_name[i] = Name[i];
			}
		}

		public NamedSimpleSubobject(int val)
		{
			// The parameterless base has already filled name and full_name with one entry per
			// language, so indexing by language works here.
			this.type = -2;
			this.subtype = val;
			this.value = val;
			for(int i = 0; i < H3CalcGuardsForm.state.languages.Count; i++)
			{
				this.name[i] = H3CalcGuardsForm.names[24][i] + " (" + value + ")";
				this.full_name[i] = this.Name[i];
			}
		}
	}
}
