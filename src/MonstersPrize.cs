/*
 * Base for subobjects that grant a group of one creature type. The constructor links its single
 * town to the creature's town, sizes the group from GameData's per-level prize value and labels it
 * with the owner name, creature name and count.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
    public abstract class MonstersPrize : Subobject
    {
        protected Creature creature;
        protected int creatures_count;
        public int CreaturesCount
        {
            get { return this.creatures_count; }
        }
        private int GetCrCount(GameData gd)
        {
            // The level's prize value is divided by the creature's AI value, then rounded to a
            // tidy number. Above 50 it goes to the nearest 10 (57 gives 60), above 12 to the
            // nearest 5 (13 gives 15), and above 5 to the nearest even number (7 gives 8). Values
            // of 5 or less stay as they are.
            int value = gd.MonsterPrizeValues[creature.Level] / creature.AI_Value;
            if (value > 50)
            {
                value = 10 * ((value + 5) / 10);
            }
            else if (value > 12)
            {
                value = 5 * ((value + 2) / 5);
            }
            else if (value > 5)
            {
                value = 2 * ((value + 1) / 2);
            }

            return value;
        }
        public MonstersPrize(GameData gd, List<string> val, Subobject owner, int ix, Creature cr, int lang_count)
            : base(gd, val, owner, ix, lang_count, 4)
        {
            creature = cr;
            // Names start at column 4. owner must be non-null, both here and in the base
            // constructor.
            this.towns = new List<Town>();
            towns.Clear();
            this.towns.Add(creature.Town);

            this.creatures_count = GetCrCount(gd);
            for (int i = 0; i < lang_count; i++)
            {
                full_name[i] = owner.Name[i] + " (" + creature.Name[i] + ": " + creatures_count + ")";
            }
        }
    }
}
