/*
 * Builds one map object from a parsed text row: it reads type, subtype, value, density and
 * per-language names from fixed columns, then fills a subobject list from the section named in
 * column 2, unless that column holds the no-section marker. The section type decides which
 * subobject kind is built, and rows marked for Pandora or Seer Hut creatures expand into one
 * subobject per creature with a positive count. An object that ends up with no subobjects is
 * marked simple.
 */
using System;
using System.Collections.Generic;

namespace H3CalcGuards {
    /// <summary>
    /// Selects the subobject class in SetSubobjects; only subobj, named_sub and dwelling sections
    /// produce subobjects there, so other types leave the list empty.
    /// </summary>
    public enum SecType {
        creature,
        obj,
        subobj,
        named_sub,
        dwelling,
        form,
        guard_s,
        town
    }

    public class Object : Subobject {
        protected const string PANDORA_MONSTERS = "pac";
        protected const string SEERHUT_MONSTERS = "shc";

        public bool IsSimple {
            get {
                return is_simple;
            }
        }

        public List<Subobject> Subobjects {
            get {
                return subobjects;
            }
        }

        public string SubsectionName {
            get {
                return subsection_name;
            }
        }

        private bool is_simple;
        private List<Subobject> subobjects;
        private string subsection_name;

        /// <summary>
        /// Returns the value parsed from column 3 unchanged; the game data and town counts are not
        /// used.
        /// </summary>
        public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count) {
            return value;
        }

        /// <summary>
        /// Column 4 of row i decides the expansion; on false the caller builds an ordinary
        /// subobject instead.
        /// </summary>
        public bool SubobjectsSpecAdd(GameData gd, Txt txt, string sec_name, int i, ref int k, int lang_count) {
            if (txt[sec_name].Data[i][4] == PANDORA_MONSTERS) {
                foreach (Creature m in gd.Creatures) {
                    PandoraCreatures pc = new PandoraCreatures(gd, txt[sec_name].Data[i], this, k, m, lang_count);
                    if (pc.CreaturesCount > 0) {
                        subobjects.Add(pc);
                        // k counts only kept creatures, so with three kept creatures starting at k
                        // = 0 it reaches 3, and the caller's increment then makes it 4.
                        k++;
                    }
                }
                return true;
            }
            if (txt[sec_name].Data[i][4] == SEERHUT_MONSTERS) {
                foreach (Creature m in gd.Creatures) {
                    SeerHutCreatures sc = new SeerHutCreatures(gd, txt[sec_name].Data[i], this, k, m, lang_count);
                    if(sc.CreaturesCount > 0) {
                        subobjects.Add(sc);
                        k++;
                    }
                }
                return true;
            }
            return false;
        }

        private void SetSubobjects(GameData gd, Txt txt, string sec_name, int lang_count) {
            // Clearing first keeps a repeated call from appending a second copy of every
            // subobject.
            subobjects.Clear();
            int subob_id = 0;
            if (txt[sec_name].Type == SecType.subobj) {
                for (int j = 0; j < txt[sec_name].Data.Count; j++) {
                    if (!SubobjectsSpecAdd(gd, txt, sec_name, j, ref subob_id, lang_count)) {
                        SimpleSubobject s = new SimpleSubobject(gd, txt[sec_name].Data[j], this, j, lang_count);
                        subobjects.Add(s);
                    }
                    subob_id++;
                }
            } else
                if (txt[sec_name].Type == SecType.named_sub) {
                for (int j = 0; j < txt[sec_name].Data.Count; j++) {
                    if (!SubobjectsSpecAdd(gd, txt, sec_name, j, ref subob_id, lang_count)) {
                        NamedSimpleSubobject ns = new NamedSimpleSubobject(gd, txt[sec_name].Data[j], this, j, lang_count);
                        subobjects.Add(ns);
                    }
                    subob_id++;
                }
            } else
                if (txt[sec_name].Type == SecType.dwelling) {
                for (int j = 0; j < txt[sec_name].Data.Count; j++) {
                    if (!SubobjectsSpecAdd(gd, txt, sec_name, j, ref subob_id, lang_count)) {
                        Dwelling dw = new Dwelling(gd, txt[sec_name].Data[j], this, j, lang_count);
                        subobjects.Add(dw);
                    }
                    subob_id++;
                }
            }
        }

        public Object(GameData gd,
                      List<string> val,
                      int ix,
                      Txt txt,
                      int lang_count) {
            item_id = ix;
            subobjects = new List<Subobject>();
            // An unparsable field leaves TryParse's output at 0, so bad input yields zeros rather
            // than an exception.
            int.TryParse(val[0], out type);
            int.TryParse(val[1], out subtype);
            int.TryParse(val[3], out value);
            int.TryParse(val[4], out density);
            // Names start at column 5 with one column per language, so val needs at least 5 +
            // lang_count entries.
            for (int j = 0; j < lang_count; j++) {
                name[j] = val[5 + j];
                full_name[j] = name[j];
            }
            subsection_name = val[2];
            if (SubsectionName == Txt.NO_SEC_NAME) {
                is_simple = true;
                return;
            } 
            is_simple = false;
            SetSubobjects(gd, txt, SubsectionName, lang_count);
            // A section of an unhandled type, or creature rows where no creature has a positive
            // count, leaves the list empty and the object falls back to simple.
            if (subobjects.Count == 0) {
                is_simple = true;
            }
        }
    }
}
