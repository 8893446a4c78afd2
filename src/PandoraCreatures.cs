/*
 * Pandora creature prize worth AI_Value times the group count, raised by the share of main towns
 * owned of the creature's town. Without a creature the value is 0.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
    public class PandoraCreatures : MonstersPrize
	{
		public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count)
		{
			int res = 0;
			if(creature != null)
			{
				res += creature.AI_Value * creatures_count;
				int town_count = 0;
				if (own_towns_count != null)
				{
					if (own_towns_count.ContainsKey(this.creature.Town))
					{
						town_count = (creature.Town.ID == -1 ? 0 : own_towns_count[this.creature.Town]);
					}	
				}

				if (main_towns_count > 0)
				{
					// AI 500 and count 8 give 4000. Owning 1 of 4 main towns adds 1000, for 5000.
					res += res * town_count / main_towns_count;
				}
			}

            return res;
		}
        
        public PandoraCreatures(GameData gd, List<string> val, Subobject owner, int ix, Creature cr, int lang_count)
			: base(gd,val, owner, ix, cr, lang_count)
        {
        }
    }
}
