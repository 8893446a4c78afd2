/*
 * Holds every user selection of the calculator and moves it to and from a settings Txt. The
 * constructor only reads the settings file. SetupFromSettings must run next: it loads the chosen
 * game data and fills every other field, checking each saved entry against that data and falling
 * back to a default when the entry is missing or invalid. SaveSettings writes the current
 * selections into a fresh Txt, using negative numbers as markers, such as -2 for no selected town
 * and -1 for no creature. GetResult and ObjGroupSummValue feed the selections into Result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace H3CalcGuards
{
	public class State
	{
		public const string
			SEC_VERSION = "Version";
		const string
			SEC_LANG = "Language",
			SEC_SEL_VERSION = "SelVersion",
			SEC_SEL_LANG = "SelLang",
			SEC_SEL_OBJ = "SelObject",
			SEC_SEL_CR = "SelCreature",
			SEC_SEL_GUARD_STRENGTH = "SelGuardStrength",
			SEC_RES_TYPE = "ResultType",
			SEC_SEL_TOWN = "SelTown",
			SEC_TOWNS_SUMM = "TownsSummCount",
			SEC_CURR_WEEK = "CurrWeek",
			SEC_SEL_GR_OBJ = "SelGroupObject",
			SEC_SEL_VAL = "SelValue",
			SEC_SEL_SUBS = "SelSubobjects",
			SEC_OBJ_GROUP = "ObjGroup",
			SEC_TOWNS_COUNT = "TownsCount";

		/// <summary>
		/// Each entry holds a data file path first, plus a second field that is saved alongside it.
		/// </summary>
		public List<string[]>		versions;
		/// <summary>
		/// Positions in versions whose data file exists; after loading, selected_version_ix is one
		/// of them.
		/// </summary>
		public List<int>		act_versions_ix;
		public int			selected_version_ix;
		public List<string>		languages;
		public int			selected_language_ix;
		public Txt			settings;
		public Txt			txt;
		public GameData			gd;
		public int			curr_obj_ix;
		public Subobject		curr_subobj;
		/// <summary>
		/// Index of the creature picked in the list, or -1 for none. Result computes counts only
		/// when it is non-negative.
		/// </summary>
		public int			curr_list_cr;
		public Creature			curr_creature;
		public Town			curr_town;
		public int			curr_guard_strength_ix;
		public bool			full_result;

		/// <summary>
		/// Keyed by object item_id: null for simple objects, the chosen subobject for the others.
		/// </summary>
		Dictionary<int, Subobject>
						objs_selected_subs;
		public List<Subobject>   obj_group; // object and quantity of objects
		/// <summary>
		/// Per-town object counts. Loading never stores the empty town with ID -1 here.
		/// </summary>
		public Dictionary<Town, int>	towns_counts;
		public int			towns_summ_count,
					current_week,
					selected_object_in_group_ix,
					selected_value;
		/// <summary>
		/// The town with ID -1 is the empty choice: it always reads as 0, and writing stores 0 for
		/// it. With no current town, a write does nothing.
		/// </summary>
		public int CurrTownsCount
		{
			set
			{
				if (curr_town == null)
					return;
				// empty - not town
				if (curr_town.ID == -1)
				{
					towns_counts[curr_town] = 0;
					return;
				}

				towns_counts[curr_town] = value;
			}
			get
			{
				if (curr_town == null)
					return 0;

				// hasn't town object
				if (curr_town.ID == -1)
					return 0;

				if (towns_counts.ContainsKey(curr_town))
					return towns_counts[curr_town];
				return 0;
			}
		}
		
		/// <summary>
		/// Indexed by curr_obj_ix, but SetupFromSettings keys the map by item_id. So item_id must
		/// equal the object's position in gd.Objects, and SaveSettings relies on this too.
		/// </summary>
		public Subobject CurrObjSelSub
		{
			set { objs_selected_subs[curr_obj_ix] = value; }
			get { return objs_selected_subs[curr_obj_ix]; }
		}

		/// <summary>
		/// Sums the value of every object in the group. With no current town, each object gets a
		/// town sum of 1 and no per-town counts.
		/// </summary>
		public int ObjGroupSummValue
		{
			get
			{
				int value = 0;
				// summ guard potential
				foreach(Subobject sub in obj_group)
					value += sub.Value(gd, curr_town == null ? 1 : towns_summ_count, curr_town == null ? null : towns_counts);
				return value;
			}
		}

		/// <summary>
		/// cr_count is only checked to be non-negative. A result needs a creature, a guard strength
		/// and at least one object in the group; otherwise the text is empty.
		/// </summary>
		public string GetResult(int cr_count)
		{
			if (cr_count >= 0 && curr_creature != null &&
				curr_guard_strength_ix >= 0 &&
				obj_group.Count > 0)
			{
				Result result = new Result(this);
				return result.Text;
			}

			// empty result
			return "";
		}

		/// <summary>
		/// Builds a new Txt on each call, so any section not written here is not kept in the
		/// settings. Needs curr_obj_ix to point at an existing object.
		/// </summary>
		public void SaveSettings()
		{
			settings = new Txt();

			// Game versions
			settings.Add(SEC_VERSION, new Section(SEC_VERSION, SecType.form));
			foreach (String[] ver in versions)
				settings[SEC_VERSION].Add(new List<string> { ver[0], ver[1] });

			// Selected game version
			settings.Add(SEC_SEL_VERSION, new Section(SEC_SEL_VERSION, SecType.form));
			settings[SEC_SEL_VERSION].Add(new List<string> { selected_version_ix.ToString() });

			// Selected language
			settings.Add(SEC_SEL_LANG, new Section(SEC_SEL_LANG, SecType.form));
			settings[SEC_SEL_LANG].Add(new List<string> { languages[selected_language_ix] });

			// Selected object
			settings.Add(SEC_SEL_OBJ, new Section(SEC_SEL_OBJ, SecType.form));
			settings[SEC_SEL_OBJ].Add(new List<string> { gd.Objects[curr_obj_ix].Type.ToString(), gd.Objects[curr_obj_ix].Subtype.ToString(), gd.Objects[curr_obj_ix].SubsectionName });

			// Selected creature
			settings.Add(SEC_SEL_CR, new Section(SEC_SEL_CR, SecType.form));
			settings[SEC_SEL_CR].Add(new List<string> { curr_creature == null ? (-1).ToString() : curr_creature.Id.ToString() });

			// Selected guards strength
			settings.Add(SEC_SEL_GUARD_STRENGTH, new Section(SEC_SEL_GUARD_STRENGTH, SecType.form));
			settings[SEC_SEL_GUARD_STRENGTH].Add(new List<string> { curr_guard_strength_ix.ToString() });

			// Result type (0 - light; 1 - full)
			settings.Add(SEC_RES_TYPE, new Section(SEC_RES_TYPE, SecType.form));
			settings[SEC_RES_TYPE].Add(new List<string> { (full_result ? 1 : 0).ToString() });

			// Selected town
			settings.Add(SEC_SEL_TOWN, new Section(SEC_SEL_TOWN, SecType.form));
			settings[SEC_SEL_TOWN].Add(new List<string> { (curr_town == null ? -2 : curr_town.ID).ToString() });

			// Needed towns summ
			settings.Add(SEC_TOWNS_SUMM, new Section(SEC_TOWNS_SUMM, SecType.form));
			settings[SEC_TOWNS_SUMM].Add(new List<string> { towns_summ_count.ToString() });

			// Current week
			settings.Add(SEC_CURR_WEEK, new Section(SEC_CURR_WEEK, SecType.form));
			settings[SEC_CURR_WEEK].Add(new List<string> { current_week.ToString() });

			// Selected object in group and quantity of this object
			int ix = 0;
			// The group can hold the same object more than once, so the entry is saved as its
			// type, subtype and text plus an offset, which is the number of earlier equal entries.
			// For group A, B, A with index 2 selected, the offset is 1, and SetupFromSettings
			// walks forward that many matches to find it again. Index 0 always has offset 0, so it
			// is skipped.
			if (selected_object_in_group_ix > 0 && selected_object_in_group_ix < obj_group.Count)
			{
				for (int i = 0; i < obj_group.Count; i++)
				{
					if (obj_group[i].Type == obj_group[selected_object_in_group_ix].Type && obj_group[i].Subtype == obj_group[selected_object_in_group_ix].Subtype &&
							obj_group[i].ToString() == obj_group[selected_object_in_group_ix].ToString())
					{
						if (selected_object_in_group_ix == i)
							break;

						ix ++;
					}
				}
			}

			settings.Add(SEC_SEL_GR_OBJ, new Section(SEC_SEL_GR_OBJ, SecType.form));
			// -3 marks that no group entry is selected; SetupFromSettings reads it back as index
			// -1.
			settings[SEC_SEL_GR_OBJ].Add(new List<string> { (selected_object_in_group_ix < 0 || selected_object_in_group_ix >= obj_group.Count ? -3 : obj_group[selected_object_in_group_ix].Type).ToString(), // Type
							(selected_object_in_group_ix < 0 || selected_object_in_group_ix >= obj_group.Count ? -1 : obj_group[selected_object_in_group_ix].Subtype).ToString(), // Subtype
							(selected_object_in_group_ix < 0 || selected_object_in_group_ix >= obj_group.Count ? "No named" : obj_group[selected_object_in_group_ix].ToString()), // value
							ix.ToString()}); // Offset

			// Selected value
			settings.Add(SEC_SEL_VAL, new Section(SEC_SEL_VAL, SecType.form));
			int curr_val = 0;
			if (gd.Objects[curr_obj_ix].IsSimple)
				curr_val = gd.Objects[curr_obj_ix].Value(gd, curr_town == null ? 1 : towns_summ_count, curr_town == null ? null : towns_counts);
			else
				curr_val = curr_subobj.Value(gd, curr_town == null ? 1 : towns_summ_count, curr_town == null ? null : towns_counts);

			// Stores -1 when the chosen value equals the computed one, so the next load recomputes
			// it from the data instead of keeping a fixed number.
			settings[SEC_SEL_VAL].Add(new List<string> { selected_value == curr_val ? (-1).ToString() : selected_value.ToString() });

			// Selected subobjects for object
			settings.Add(SEC_SEL_SUBS, new Section(SEC_SEL_SUBS, SecType.form));
			// Objects are saved by type, subtype and subsection name rather than by index, so
			// loading can find them by these fields instead of by position.
			foreach (KeyValuePair<int, Subobject> kv in objs_selected_subs)
				settings[SEC_SEL_SUBS].Add(new List<string> { gd.Objects[kv.Key].Type.ToString(), gd.Objects[kv.Key].Subtype.ToString(), gd.Objects[kv.Key].SubsectionName, // Object parameters
								(kv.Value == null ? -3 : kv.Value.Type).ToString(), (kv.Value == null ? -1 : kv.Value.Subtype).ToString(), (kv.Value == null ? "No named" : kv.Value.ToString()) });

			// Object group
			settings.Add(SEC_OBJ_GROUP, new Section(SEC_OBJ_GROUP, SecType.form));
			foreach (Subobject sub in obj_group)
				settings[SEC_OBJ_GROUP].Add(new List<string> { sub.Type.ToString(), sub.Subtype.ToString(), sub.ToString() });

			// Towns count
			settings.Add(SEC_TOWNS_COUNT, new Section(SEC_TOWNS_COUNT, SecType.form));
			// The empty town (ID -1) is left out; loading would reject it anyway.
			foreach (KeyValuePair<Town, int> kv in towns_counts)
				if (kv.Key.ID != -1)
					settings[SEC_TOWNS_COUNT].Add(new List<string> { kv.Key.ID.ToString(), kv.Value.ToString() });
		}

		/// <summary>
		/// Needs settings set by the constructor. The steps must run in this order, because later
		/// defaults depend on gd, the town fields and curr_obj_ix filled by earlier steps.
		/// </summary>
		public void SetupFromSettings()
		{
			// Game versions
			versions = new List<string[]>();
			if (settings.ContainsKey(SEC_VERSION))
				foreach (List<string> ss in settings[SEC_VERSION].Data)
					versions.Add(new string[2] { ss[0], ss[1] });

			// Without any version entry there is no data file to load, so the program shows a
			// message and exits. It does the same when none of the listed files exists.
			if (versions.Count < 1)
			{
				MessageBox.Show("Incorrect file \"" + settings.Name + "\"", "Incorrect file");
				Environment.Exit(1);
			}

			// Actual game versions
			act_versions_ix = new List<int>();
			// Only versions whose data file exists can be selected; a saved selection outside them
			// falls back to the first existing one.
			for (int i = 0; i < versions.Count; i++)
				if (File.Exists(versions[i][0]))
					act_versions_ix.Add(i);

			if (act_versions_ix.Count < 1)
			{
				MessageBox.Show("Data files not found", "Not found");
				Environment.Exit(1);
			}

			// Selected game version
			if (!settings.ContainsKey(SEC_SEL_VERSION) || settings[SEC_SEL_VERSION].Data.Count < 1 || settings[SEC_SEL_VERSION][0].Count < 1 ||
					!int.TryParse(settings[SEC_SEL_VERSION][0][0], out selected_version_ix) ||
					!act_versions_ix.Contains(selected_version_ix))
				selected_version_ix = act_versions_ix[0];

			txt = new Txt(versions[selected_version_ix][0]);

			// Languages
			languages = new List<string>();
			// Each row of the language section names one language. The saved language is matched
			// by that name and defaults to index 0 when it is not found.
			foreach (List<string> ss in txt[SEC_LANG].Data)
				languages.Add(ss[0]);

			// Selected language
			if (!settings.ContainsKey(SEC_SEL_LANG) || settings[SEC_SEL_LANG].Data.Count < 1 || settings[SEC_SEL_LANG][0].Count < 1 ||
					(selected_language_ix = languages.IndexOf(settings[SEC_SEL_LANG][0][0])) < 0)
				selected_language_ix = 0;

			// Set data in languages
			H3CalcGuardsForm.names = new List<List<string>>();
			// Each row of the form section holds one text per language, in language order, so
			// every row needs at least as many fields as there are languages. names is indexed as
			// [text][language].
			foreach (List<string> ss in txt[H3CalcGuardsForm.SEC_FORM].Data)
			{
				H3CalcGuardsForm.names.Add(new List<string>());
				for (int i = 0; i < languages.Count; i++)
					H3CalcGuardsForm.names[H3CalcGuardsForm.names.Count - 1].Add(ss[i]);
			}

			// Setup GameData
			gd = new GameData(txt, languages.Count);

			// Selected simple subobjects
			objs_selected_subs = new Dictionary<int, Subobject>();
			objs_selected_subs.Clear();
			// Every object gets a key here, with null for simple ones. A complex object takes the
			// saved subobject that matches its type, subtype and text, and otherwise its first
			// subobject, so its subobject list must not be empty.
			foreach (Object o in gd.Objects)
			{
				// if simple object then no subobject
				if (o.IsSimple)
				{
					objs_selected_subs[o.item_id] = null;
					continue;
				}

				List<string> lst = null;
				if (settings.ContainsKey(SEC_SEL_SUBS))
					lst = settings[SEC_SEL_SUBS].Data.Find(l => l.Count >= 6 && l[0] == o.Type.ToString() && l[1] == o.Subtype.ToString() && l[2] == o.SubsectionName);
				// A saved subobject type of -3 or -2 means no subobject was chosen, so the first
				// one is used.
				if (lst != null && lst[3] != (-3).ToString() && lst[3] != (-2).ToString())
					objs_selected_subs[o.item_id] = o.Subobjects.Find(sub => lst != null && lst[3] == sub.Type.ToString() && lst[4] == sub.Subtype.ToString() && lst[5] == sub.ToString());
				else
					objs_selected_subs[o.item_id] = null;

				// No setup selected subobject
				if (objs_selected_subs[o.item_id] == null)
					// Automatical setup first subobject
					objs_selected_subs[o.item_id] = o.Subobjects[0];
			}

			// Object group
			obj_group = new List<Subobject>();
			obj_group.Clear();
			// Rows marked -3 are skipped, and rows marked -2 recreate a named simple subobject
			// from their subtype. Other rows are matched against simple objects themselves and
			// against the subobjects of complex ones. The first match stops the search, and a row
			// with no match is dropped.
			if (settings.ContainsKey(SEC_OBJ_GROUP))
				foreach (List<string> lst in settings[SEC_OBJ_GROUP].Data)
				{
					if (lst.Count < 3 || lst[0] == (-3).ToString())
						continue;

					if (lst[0] == (-2).ToString())
					{
						int stype;
						if (int.TryParse(lst[1], out stype))
							obj_group.Add(new NamedSimpleSubobject(stype));

						continue;
					}

					Subobject subobj = null;
					// search in all objects and subobjects
					foreach (Object obj in gd.Objects)
					{
						if (obj.IsSimple)
						{
							if (lst[0] == obj.Type.ToString() && lst[1] == obj.Subtype.ToString() && lst[2] == obj.ToString())
								subobj = obj;
						}
						else
							foreach (Subobject sub in obj.Subobjects)
								if (lst[0] == sub.Type.ToString() && lst[1] == sub.Subtype.ToString() && lst[2] == sub.ToString())
								{
									subobj = sub;
									break;
								}

						if (subobj != null)
							break;
					}
					if (subobj != null)
						obj_group.Add(subobj);
				}

			// Towns summ count
			if (!settings.ContainsKey(SEC_TOWNS_SUMM) || settings[SEC_TOWNS_SUMM].Data.Count < 1 || settings[SEC_TOWNS_SUMM][0].Count < 1 ||
					!int.TryParse(settings[SEC_TOWNS_SUMM][0][0], out towns_summ_count) || towns_summ_count <= 0)
				towns_summ_count = 1;

			// Towns counts
			towns_counts = new Dictionary<Town, int>();
			towns_counts.Clear();
			// A count is kept only for a known, non-empty town and only within 0 to
			// towns_summ_count, which is why the sum is read first.
			if (settings.ContainsKey(SEC_TOWNS_COUNT))
				foreach (List<string> lst in settings[SEC_TOWNS_COUNT].Data)
				{
					int count;
					if (lst.Count >= 2 && lst[0] != (-2).ToString())
					{
						Town town = gd.Towns.Find(t => t.ID.ToString() == lst[0]);
						if (town != null && town.ID != -1 &&
								int.TryParse(lst[1], out count) && count >= 0 && count <= towns_summ_count)
							towns_counts.Add(town, count);
					}
				}

			// Selected creature
			if (!settings.ContainsKey(SEC_SEL_CR) || settings[SEC_SEL_CR].Data.Count < 1 || settings[SEC_SEL_CR][0].Count < 1 ||
					settings[SEC_SEL_CR][0][0] == (-1).ToString() ||
					(curr_creature = gd.Creatures.Find(cr => settings[SEC_SEL_CR][0][0] == cr.Id.ToString())) == null)
				curr_creature = null;

			// ListView not selected creature
			curr_list_cr = -1;

			// Selected object
			if (!settings.ContainsKey(SEC_SEL_OBJ) || settings[SEC_SEL_OBJ].Data.Count < 1 || settings[SEC_SEL_OBJ][0].Count < 3 ||
					settings[SEC_SEL_OBJ][0][0] == (-3).ToString() || settings[SEC_SEL_OBJ][0][0] == (-2).ToString() ||
					(curr_obj_ix = gd.Objects.FindIndex(o => settings[SEC_SEL_OBJ][0][0] == o.Type.ToString() &&
						settings[SEC_SEL_OBJ][0][1] == o.Subtype.ToString() && settings[SEC_SEL_OBJ][0][2] == o.SubsectionName)) < 0)
				curr_obj_ix = gd.Objects.Count > 0 ? 0 : -1;

			// Current subobject (if exist this object) else null
			curr_subobj = CurrObjSelSub;

			// Selected guards strength
			if (!settings.ContainsKey(SEC_SEL_GUARD_STRENGTH) || settings[SEC_SEL_GUARD_STRENGTH].Data.Count < 1 || settings[SEC_SEL_GUARD_STRENGTH][0].Count < 1 ||
					!int.TryParse(settings[SEC_SEL_GUARD_STRENGTH][0][0], out curr_guard_strength_ix) || curr_guard_strength_ix < 0 ||
					curr_guard_strength_ix >= gd.GuardsStrengths.Count)
				curr_guard_strength_ix = gd.GuardsStrengths.Count > 0 ? 0 : -1;

			// Selected result type
			int val;
			// Only a saved value of exactly 1 gives the full result. Anything else, including a
			// missing entry, gives the light one.
			if (!settings.ContainsKey(SEC_RES_TYPE) || settings[SEC_RES_TYPE].Data.Count < 1 || settings[SEC_RES_TYPE][0].Count < 1 ||
					!int.TryParse(settings[SEC_RES_TYPE][0][0], out val) || val < 0 || val > 1 || val == 0)
				full_result = false;
			else
				full_result = true;

			// Select current town for Town object
			if (!settings.ContainsKey(SEC_SEL_TOWN) || settings[SEC_SEL_TOWN].Data.Count < 1 || settings[SEC_SEL_TOWN][0].Count < 1 ||
					settings[SEC_SEL_TOWN][0][0] == (-2).ToString() ||
					(curr_town = gd.Towns.Find(t => settings[SEC_SEL_TOWN][0][0] == t.ID.ToString())) == null)
				curr_town = null;

			// Select current week
			if (!settings.ContainsKey(SEC_CURR_WEEK) || settings[SEC_CURR_WEEK].Data.Count < 1 || settings[SEC_CURR_WEEK][0].Count < 1 ||
					!int.TryParse(settings[SEC_CURR_WEEK][0][0], out current_week) || current_week < 0 || current_week > 400)
				current_week = 1;

			// Select object in group and selected QL
			int ix_obj = -1,
				ix_obj1;
			// Finds the first group entry with the saved type, subtype and text, then skips ahead
			// by the offset to later matches. With group A, B, A and offset 1, the search goes to
			// 0, then 2. If there are fewer matches than the offset, or the offset is unreadable
			// or negative, the first match is kept.
			if (!settings.ContainsKey(SEC_SEL_GR_OBJ) || settings[SEC_SEL_GR_OBJ].Data.Count < 1 || settings[SEC_SEL_GR_OBJ][0].Count < 4 ||
					settings[SEC_SEL_GR_OBJ][0][0] == (-3).ToString() ||
					(ix_obj = obj_group.FindIndex(s => settings[SEC_SEL_GR_OBJ][0][0] == s.Type.ToString() && settings[SEC_SEL_GR_OBJ][0][1] == s.Subtype.ToString() && settings[SEC_SEL_GR_OBJ][0][2] == s.ToString())) < 0)
				selected_object_in_group_ix = -1;
			else
			{
				ix_obj1 = ix_obj;
				if (int.TryParse(settings[SEC_SEL_GR_OBJ][0][3], out val) && val >= 0)
				{
					for (int i = 0; i < val; i++)
					{
						ix_obj = obj_group.FindIndex(ix_obj + 1, s => settings[SEC_SEL_GR_OBJ][0][0] == s.Type.ToString() && settings[SEC_SEL_GR_OBJ][0][1] == s.Subtype.ToString() && settings[SEC_SEL_GR_OBJ][0][2] == s.ToString());
						if (ix_obj < 0)
							break;
					}

					selected_object_in_group_ix = ix_obj < 0 ? ix_obj1 : ix_obj;
				}
				else
					selected_object_in_group_ix = ix_obj;
			}

			// Select value
			if (!settings.ContainsKey(SEC_SEL_VAL) || settings[SEC_SEL_VAL].Data.Count < 1 || settings[SEC_SEL_VAL][0].Count < 1 ||
					!int.TryParse(settings[SEC_SEL_VAL][0][0], out selected_value) || selected_value < 0)
			{
				// A missing or negative saved value, including the -1 written by SaveSettings,
				// means the current object's computed value. This needs curr_obj_ix, curr_subobj,
				// curr_town and the town counts set above.
				if (gd.Objects[curr_obj_ix].IsSimple)
					selected_value = gd.Objects[curr_obj_ix].Value(gd, curr_town == null ? 1 : towns_summ_count, curr_town == null ? null : towns_counts);
				else
					selected_value = curr_subobj.Value(gd, curr_town == null ? 1 : towns_summ_count, curr_town == null ? null : towns_counts);
			}
		}

		/// <summary>
		/// Only reads the settings file; the other fields stay unset until SetupFromSettings runs.
		/// </summary>
		public State(string filename)
		{
			settings = new Txt(filename);
		}
	}
}
