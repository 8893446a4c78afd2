/*
 * Fixed-value subobject read from a data row, with names from column 4. It is shown as the owner's
 * name with its own name in parentheses, so owner must be non-null.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
	public class SimpleSubobject : Subobject
	{
		public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count)
		{
			return this.value;
		}
		
		public SimpleSubobject(GameData gd, List<string> val, Subobject owner, int ix, int lang_count)
			: base(gd, val, owner, ix, lang_count, 4)
		{
			for(int i = 0; i < lang_count; i++)
			{ 
				full_name[i] = owner.Name[i] + " (" + Name[i] + ")";
			}
		}
	}
}
