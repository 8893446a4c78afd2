/*
 * Abstract base for parts of map objects. It holds type, subtype, value, density, owner index,
 * per-language names and display names, and related towns. The data-row constructor takes every
 * field still at its default from the owner, so a row need only give what differs. Subclasses fill
 * full_name and implement Value.
 */
using System;
using System.Collections.Generic;

namespace H3CalcGuards
{
    public abstract class Subobject : GameDataItem
    {
        public const string DEFAULT_NAME = "No named";

        protected const int DEFAULT_TYPE = -1;
        protected const int DEFAULT_SUBTYPE = -1;
        protected const int DEFAULT_VALUE = 0;
        protected const int DEFAULT_DENSITY = 0;
        protected const int DEFAULT_OWNER = -1;
        protected List<string> name;

        protected int type;
        protected int subtype;
        protected int value;
        protected int density;
        protected int owner_ix;
        protected List<string> full_name;

        public List<string> Name
        {
            get { return name; }
        }
        protected List<Town> towns;
        public List<Town> Towns
        {
            get { return towns; }
        }
        public int Type
        {
            get { return type; }
        }
        public int Subtype
        {
            get { return subtype; }
        }

        /// <summary>
        /// Subclasses use the number of main towns and the player's towns per Town to scale the
        /// result.
        /// </summary>
        public abstract int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count);
        public override string ToString()
        {
            // full_name needs an entry for the selected language index.
            return this.full_name[H3CalcGuardsForm.state.selected_language_ix];
        }
        public Subobject()
        {
            towns = null;
            item_id = -1;
            name = new List<string>();
            full_name = new List<string>();
            // Sizes the name lists from the form's shared state, so that state must exist before
            // this runs.
            for (int i = 0; i < H3CalcGuardsForm.state.languages.Count; i++)
            {
                name.Add(DEFAULT_NAME);
                full_name.Add(DEFAULT_NAME);
            }
            type = DEFAULT_TYPE;
            subtype = DEFAULT_SUBTYPE;
            value = DEFAULT_VALUE;
            density = DEFAULT_DENSITY;
            owner_ix = DEFAULT_OWNER;
        }
        public Subobject(GameData gd, List<string> val, Subobject owner, int ix, int lang_count, int names_shift)
        {
            towns = null;
            item_id = ix;
            name = new List<string>();
            full_name = new List<string>();
            for (int i = 0; i < lang_count; i++)
            {
                // Columns 0-3 hold type, subtype, value and density. Names start at names_shift.
                name.Add(val[names_shift + i]);
                full_name.Add(DEFAULT_NAME);
            }
            // "-1" or unparsable text takes the owner's type. A row with type -1 and subtype 3
            // keeps the owner's type and uses subtype 3.
            if (!Int32.TryParse(val[0], out type) || type == DEFAULT_TYPE)
            {
                type = owner.type;
            }
            if (!Int32.TryParse(val[1], out subtype) || subtype == DEFAULT_SUBTYPE)
            {
                subtype = owner.subtype;
            }
            Int32.TryParse(val[2], out value);
            // A value of 0 is treated as unset, so a row cannot give itself value 0 when its
            // owner's value differs. The same holds for density.
            if (value == DEFAULT_VALUE)
            {
                value = owner.value;
            }
            Int32.TryParse(val[3], out density);
            if (density == DEFAULT_DENSITY)
            {
                density = owner.density;
            }

            owner_ix = owner.item_id;
        }
    }
}
