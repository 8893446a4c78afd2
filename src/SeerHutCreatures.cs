/*
 * Seer hut creature prize. Its base value and town bonus work as for Pandora boxes, then the
 * result is mapped by (2*res - 4000)/3.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
    public class SeerHutCreatures : MonstersPrize
    {
        public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count)
        {
            int res = 0;
            if (creature != null)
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
                    res += res * town_count / main_towns_count;
                }
                // For example, res 5000 gives (10000 - 4000)/3 = 2000, and res 2000 gives 0.
                res = (2 * res - 4000) / 3;
            }

            return res;
        }

        public SeerHutCreatures(GameData gd, List<string> val, Subobject owner, int ix, Creature cr, int lang_count)
            : base(gd, val, owner, ix, cr, lang_count)
        {
        }
    }
}
