/*
 * Drives a calculator window for guard creatures: the user builds a group of objects, picks a
 * guard strength, optional town, town counts and game date, and the form lists the creatures that
 * can guard the group and shows a result text. Every handler first writes the user's change into
 * the shared static State, then calls RefreshForm to push State back into the controls, then
 * usually RecreateCreatureList and State.GetResult. Two dirty flags tell RefreshForm when to
 * rebuild the sub-object list or the group list. Setup runs once on Load through
 * CreateFormComponents, and SetVersion repeats the same setup after saving and reloading settings.
 * Settings are saved when the form closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace H3CalcGuards
{
    public partial class H3CalcGuardsForm : Form
    {
        /// <summary>
        /// Public key, so other types can refer to this form's settings section by name.
        /// </summary>
        public const string SEC_FORM = "Form";
        /// <summary>
        /// Relative path, so the settings file is read and written in the process's current
        /// directory, both at startup and on version change or close.
        /// </summary>
        private const string GAME_SETTINGS_FILE = "H3CG_Settings.txt";
        private const string SEC_LANG = "Language";
        /// <summary>
        /// Blocks the date handlers while the date controls are set in code. It starts true, so the
        /// values written during CreateFormComponents do not run the week and month logic. The week
        /// handler also sets it while it writes both date controls.
        /// </summary>
        private bool NUD_Date_Week_NotCh = true;
        /// <summary>
        /// Dirty flag that RefreshForm reads and clears: it rebuilds LB_ObjGroup from
        /// state.obj_group, relabels L_ObjGroup and rebuilds the creature list. Set it after
        /// changing obj_group outside AddObjectToGroup and RemoveObjectFromGroup.
        /// </summary>
        private bool ObjGroupHasChanged;
        /// <summary>
        /// Dirty flag that RefreshForm reads and clears: it refills CB_Subobj for the current
        /// object and town. Set it whenever the object or the town changes.
        /// </summary>
        private bool ObjectHasChanged;
        /// <summary>
        /// Shared with the rest of the program through static access; every handler reads and
        /// writes this one instance, and it exists only after CreateFormComponents has run.
        /// </summary>
        public static State state;
        /// <summary>
        /// Localised text table indexed as names[textId][languageIndex]; the form reads ids 0 to
        /// 27, always with state.selected_language_ix as the second index.
        /// </summary>
        public static List<List<string>> names;

        /// <summary>
        /// The mouse handlers and FormClosing are wired here in code, next to the handlers that
        /// InitializeComponent wires.
        /// </summary>
        public H3CalcGuardsForm()
        {
            InitializeComponent();
            NUD_CustomVal.MouseDown += NUD_CustomVal_MouseDown;
            NUD_CustomVal.MouseUp += NUD_CustomVal_MouseUp;
            FormClosing += H3CalcGuardsForm_FormClosing;
        }

        /// <summary>
        /// Brings the controls in line with State. Each selection is written only when it differs,
        /// because writing SelectedIndex or Value raises the matching handler, which calls
        /// RefreshForm again; without these checks the calls would not stop. BeginUpdate and
        /// EndUpdate keep the lists from redrawing while they change.
        /// </summary>
        private void RefreshForm()
        {
            LB_GuardsType.BeginUpdate();
            CB_Object.BeginUpdate();
            CB_MonStrength.BeginUpdate();
            CB_Subobj.BeginUpdate();
            LB_ObjGroup.BeginUpdate();
            CB_Lang.BeginUpdate();


            // The Items.Count checks skip the assignment while a list is still empty, since any
            // index other than -1 is out of range there.
            if (CB_Lang.SelectedIndex != state.selected_language_ix && CB_Lang.Items.Count > 0)
                CB_Lang.SelectedIndex = state.selected_language_ix;
            if (LB_GuardsType.SelectedIndex != state.curr_list_cr && LB_GuardsType.Items.Count > 0)
                LB_GuardsType.SelectedIndex = state.curr_list_cr;
            // Assumes curr_list_cr is a valid index whenever the guard list has items;
            // RecreateCreatureList keeps it at 0 or higher in that case.
            if (LB_GuardsType.Items.Count > 0)
                state.curr_creature = (Creature)LB_GuardsType.Items[state.curr_list_cr];
            if (CB_Object.SelectedIndex != state.curr_obj_ix && CB_Object.Items.Count > 0)
                CB_Object.SelectedIndex = state.curr_obj_ix;
            if (CB_MonStrength.SelectedIndex != state.curr_guard_strength_ix && CB_MonStrength.Items.Count > 0)
                CB_MonStrength.SelectedIndex = state.curr_guard_strength_ix;

            if (NUD_TownsCountAll.Value != state.towns_summ_count) NUD_TownsCountAll.Value = state.towns_summ_count;
            // The per-town count can never exceed the total. The maximum is set before the value,
            // and the value is clamped to it: with a total of 3 and a stored count of 5, the
            // control shows 3.
            NUD_TownsCount.Maximum = state.towns_summ_count;
            if (NUD_TownsCount.Value != state.CurrTownsCount) NUD_TownsCount.Value = state.CurrTownsCount <= NUD_TownsCount.Maximum ? state.CurrTownsCount : NUD_TownsCount.Maximum;
            if (state.curr_town != null) L_TownsCount.Text = names[16][state.selected_language_ix] + ": " + state.curr_town.Name[state.selected_language_ix];
            
            // NUD_CustomVal accepts only 0 to 1,000,000,000 (designer limits), and NumericUpDown
            // throws when given a value outside its range, so selected_value must stay in that
            // range.
            if (state.selected_value != (int)NUD_CustomVal.Value) NUD_CustomVal.Value = state.selected_value;
            
            if (ObjectHasChanged)
            {
                // Cleared first, because the selected-index writes further down can re-enter
                // RefreshForm, and a flag still set would rebuild the list again.
                ObjectHasChanged = false;
                CB_Subobj.Items.Clear();
                if (state.gd.Objects[state.curr_obj_ix].IsSimple) P_Subobj.Visible = false;
                else
                {
                    P_Subobj.Visible = true;
                    // A sub-object is listed when no town is chosen, when it has no town
                    // restriction (Towns is null), or when its towns include the chosen town.
                    foreach (var sbj in state.gd.Objects[state.curr_obj_ix].Subobjects)
                        if (state.curr_town == null || sbj.Towns == null || sbj.Towns.Contains(state.curr_town))
                            CB_Subobj.Items.Add(sbj);
                }

                // Keeps the sub-object the user picked last if the new filter still shows it;
                // otherwise falls back to the first listed one, or to null when nothing passes the
                // filter.
                if (state.CurrObjSelSub != null && CB_Subobj.Items.Contains(state.CurrObjSelSub))
                    state.curr_subobj = state.CurrObjSelSub;
                else
                {
                    state.curr_subobj = CB_Subobj.Items.Count == 0 ? null : (Subobject)CB_Subobj.Items[0];
                    state.CurrObjSelSub = state.curr_subobj;
                }
            }
            else
                state.CurrObjSelSub = state.curr_subobj;

            if (ObjGroupHasChanged)
            {
                ObjGroupHasChanged = false;
                var old_selected_ix = state.selected_object_in_group_ix;
                var old_count = LB_ObjGroup.Items.Count;
                LB_ObjGroup.Items.Clear();
                LB_ObjGroup.Items.AddRange(state.obj_group.ToArray());

                // The new index depends on how the group changed. If it shrank but is not empty,
                // or the list was empty before, the old index is kept and clamped to the last item
                // (3 items with index 2 selected, shrinking to 2, gives index 1). Otherwise the
                // last item is selected (growing 3 to 4 gives index 3), and an emptied group gives
                // -1.
                if ((state.obj_group.Count > 0 && state.obj_group.Count < old_count) || old_count == 0)
                    state.selected_object_in_group_ix = old_selected_ix >= state.obj_group.Count ? state.obj_group.Count - 1 : old_selected_ix;
                else
                    state.selected_object_in_group_ix = state.obj_group.Count - 1;

                // The header shows the group's total value only when it is positive, for example
                // the group title followed by the total label and 1500 in parentheses.
                if (state.ObjGroupSummValue > 0)
                    L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
                else L_ObjGroup.Text = names[5][state.selected_language_ix];
                LB_ObjGroup.Focus();
                RecreateCreatureList();
            }

            // These read LB_ObjGroup.SelectedIndex before the sync below, so they reflect the
            // selection as the list had it on entry.
            B_Remove.Enabled = (LB_ObjGroup.SelectedIndex >= 0);
            B_RemoveAll.Enabled = (LB_ObjGroup.SelectedIndex >= 0);

            if (state.selected_object_in_group_ix != LB_ObjGroup.SelectedIndex)
            {
                if (state.selected_object_in_group_ix >= 0) LB_ObjGroup.SelectedIndex = state.selected_object_in_group_ix;
                else LB_ObjGroup.SelectedIndex = -1;
            }
            if (CB_Subobj.SelectedItem != state.curr_subobj) CB_Subobj.SelectedItem = state.curr_subobj;
            // The radio buttons are rewritten only when either one disagrees with full_result, so
            // Light is always the inverse of Full.
            if (state.full_result == RB_FullRes_Light.Checked || state.full_result != RB_FullRes_Full.Checked)
            {
                RB_FullRes_Light.Checked = !state.full_result;
                RB_FullRes_Full.Checked = state.full_result;
            }

            MakeCommand();
            CB_Lang.EndUpdate();
            LB_GuardsType.EndUpdate();
            CB_Object.EndUpdate();
            CB_MonStrength.EndUpdate();
            CB_Subobj.EndUpdate();
            LB_ObjGroup.EndUpdate();
        }

        /// <summary>
        /// Keeps state.obj_group and LB_ObjGroup in the same order, so a list index is also an
        /// index into obj_group. Selecting the new last item raises
        /// LB_ObjGroup_SelectedIndexChanged, which stores that index and refreshes. The header
        /// total and the creature list are recomputed because the group value has changed.
        /// </summary>
        private void AddObjectToGroup(Subobject obj)
        {
            state.obj_group.Add(obj);
            LB_ObjGroup.BeginUpdate();
            var curr_sel_ix = LB_ObjGroup.SelectedIndex;
            LB_ObjGroup.Items.Add(obj);
            LB_ObjGroup.SelectedIndex = state.obj_group.Count - 1;
            if (state.ObjGroupSummValue > 0)
                L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
            else L_ObjGroup.Text = names[5][state.selected_language_ix];
            LB_ObjGroup.Focus();
            LB_ObjGroup.EndUpdate();
            RecreateCreatureList();
        }

        /// <summary>
        /// Precondition: an item in LB_ObjGroup is selected, because RemoveAt(-1) throws. The
        /// Delete key checks this, and B_Remove is enabled only while there is a selection. The
        /// item is removed from state first; the list still holds the same selection at that point,
        /// so old_selected_ix refers to the removed position.
        /// </summary>
        private void RemoveObjectFromGroup()
        {
            state.obj_group.RemoveAt(LB_ObjGroup.SelectedIndex);
            LB_ObjGroup.BeginUpdate();
            var old_selected_ix = LB_ObjGroup.SelectedIndex;
            LB_ObjGroup.Items.RemoveAt(LB_ObjGroup.SelectedIndex);
            // The selection stays at the same position, or moves to the new last item when the
            // last one was removed; an emptied group keeps no selection.
            if (state.obj_group.Count > 0) LB_ObjGroup.SelectedIndex = old_selected_ix >= state.obj_group.Count ? state.obj_group.Count - 1 : old_selected_ix;
            if (state.ObjGroupSummValue > 0)
                L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
            else L_ObjGroup.Text = names[5][state.selected_language_ix];
            LB_ObjGroup.Focus();
            LB_ObjGroup.EndUpdate();
            RecreateCreatureList();
        }

        /// <summary>
        /// Fills the guard list with the creatures that can guard the current group value at the
        /// chosen guard strength. A guard value of 0 or less gives an empty list. Afterwards
        /// curr_list_cr is 0 or higher if there are creatures, and -1 otherwise.
        /// </summary>
        private void RecreateCreatureList()
        {
            LB_GuardsType.BeginUpdate();
            var guard_value = state.gd.GuardsStrengths[state.curr_guard_strength_ix].GetGuardValue(state.ObjGroupSummValue);

            LB_GuardsType.Items.Clear();
            if (guard_value > 0)
                foreach (var t in state.gd.Creatures)
                    if (t.CanBeGuard(guard_value)) LB_GuardsType.Items.Add(t);

            if (LB_GuardsType.Items.Count > 0)
            {
                // The assignment inside the condition both looks up the previous creature's new
                // position and stores it; when that creature is missing (-1), or none was chosen,
                // the first creature is selected.
                if (state.curr_creature == null || (state.curr_list_cr = LB_GuardsType.Items.IndexOf(state.curr_creature)) == -1) state.curr_list_cr = 0;
                if (LB_GuardsType.SelectedIndex != state.curr_list_cr && LB_GuardsType.Items.Count > 0)
                    LB_GuardsType.SelectedIndex = state.curr_list_cr;
                P_GuardsType.Enabled = true;
            }
            else
            {
                state.curr_list_cr = -1;
                // The panel is disabled when no creature qualifies, so the user cannot select in
                // an empty list.
                P_GuardsType.Enabled = false;
            }

            LB_GuardsType.EndUpdate();
        }

        private void MakeCommand()
        {
            // Always blank; the focus handlers call it only to clear the label.
            L_Command.Text = "";
        }

        /// <summary>
        /// Writes the texts for a language index into every label and button, then replaces combo
        /// items in place by index. Replacing instead of rebuilding keeps every selected index
        /// unchanged, so no selection handler runs with a new index. This assumes the combo lists
        /// already hold one item per object, strength and town, as CreateFormComponents fills them.
        /// </summary>
        private void SetLang(int lang_id)
        {
            state.selected_language_ix = lang_id;

            Text = names[0][state.selected_language_ix];
            L_GuardsType.Text = names[1][state.selected_language_ix];
            L_MonStrength.Text = names[2][state.selected_language_ix];
            L_Object.Text = names[3][state.selected_language_ix];
            L_Subobj.Text = names[4][state.selected_language_ix];
            B_Add.Text = names[6][state.selected_language_ix];
            B_Remove.Text = names[7][state.selected_language_ix];
            B_RemoveAll.Text = names[8][state.selected_language_ix];
            L_Result.Text = names[9][state.selected_language_ix];
            RB_FullRes_Light.Text = names[12][state.selected_language_ix];
            RB_FullRes_Full.Text = names[13][state.selected_language_ix];
            L_SelTown.Text = names[14][state.selected_language_ix];
            L_TownsCountAll.Text = names[17][state.selected_language_ix];
            L_Date.Text = names[18][state.selected_language_ix];
            L_CustomVal.Text = names[22][state.selected_language_ix];
            B_AddCustom.Text = names[23][state.selected_language_ix];
            L_Lang.Text = names[26][state.selected_language_ix];
            L_Version.Text = names[27][state.selected_language_ix];

            CB_Object.BeginUpdate();
            CB_Subobj.BeginUpdate();
            CB_MonStrength.BeginUpdate();
            CB_SelTown.BeginUpdate();
            for (var i = 0; i < state.gd.Objects.Count; i++)
                CB_Object.Items[i] = state.gd.Objects[i].Name[state.selected_language_ix];
            for (var i = 0; i < state.gd.GuardsStrengths.Count; i++)
                CB_MonStrength.Items[i] = state.gd.GuardsStrengths[i].Name[state.selected_language_ix];
            // Slot 0 of the town combo is always the localised "no town" entry, so town i sits at
            // index i + 1; CB_SelTown_SelectedIndexChanged relies on this layout.
            CB_SelTown.Items[0] = names[15][state.selected_language_ix];
            for (var i = 0; i < state.gd.Towns.Count; i++) CB_SelTown.Items[i + 1] = state.gd.Towns[i];

            // L_ObjGroup is not relabelled directly here; setting this flag makes RefreshForm
            // rebuild the group list and write its header in the new language.
            ObjGroupHasChanged = true;

            RefreshForm();

            CB_SelTown.EndUpdate();
            CB_MonStrength.EndUpdate();
            CB_Subobj.EndUpdate();
            CB_Object.EndUpdate();

            RecreateCreatureList();
        }

        /// <summary>
        /// Empties every list the setup code fills, so that SetVersion can add items again without
        /// duplicates. Selections fall back to -1, which the language and version handlers ignore.
        /// </summary>
        private void ResetForm()
        {
            CB_Version.Items.Clear();
            CB_Lang.Items.Clear();
            CB_Object.Items.Clear();
            CB_Subobj.Items.Clear();
            CB_MonStrength.Items.Clear();
            CB_SelTown.Items.Clear();
            LB_GuardsType.Items.Clear();
            LB_ObjGroup.Items.Clear();
        }

        /// <summary>
        /// Switching version saves the current settings with the new version index, writes them to
        /// disk, and rebuilds State from them; the game data, names and lists may all change. The
        /// steps after ResetForm repeat CreateFormComponents, because the combo lists must be
        /// filled again from the new data.
        /// </summary>
        private void SetVersion(int new_version_ix)
        {
            state.selected_version_ix = new_version_ix;
            state.SaveSettings();
            state.settings.WriteToFile(GAME_SETTINGS_FILE);
            state.SetupFromSettings();
            ResetForm();

            // selected_value is captured here and restored near the end, because the selection
            // writes below raise handlers that overwrite it with values computed from the current
            // object.
            var val = state.selected_value;
            foreach (var ver_ix in state.act_versions_ix) CB_Version.Items.Add(state.versions[ver_ix][1]);
            // This raises CB_Version_SelectedIndexChanged, which does nothing because the version
            // at that index equals selected_version_ix; that check stops recursion into
            // SetVersion.
            CB_Version.SelectedIndex = state.act_versions_ix.IndexOf(state.selected_version_ix);
            // With only one version available there is nothing to choose, so the picker is hidden.
            if (state.act_versions_ix.Count == 1) P_Version.Visible = false;

            ObjectHasChanged = true;
            ObjGroupHasChanged = true;

            Text = names[0][state.selected_language_ix];
            L_GuardsType.Text = names[1][state.selected_language_ix];
            L_MonStrength.Text = names[2][state.selected_language_ix];
            L_Object.Text = names[3][state.selected_language_ix];
            L_Subobj.Text = names[4][state.selected_language_ix];
            L_ObjGroup.Text = names[5][state.selected_language_ix];
            B_Add.Text = names[6][state.selected_language_ix];
            B_Remove.Text = names[7][state.selected_language_ix];
            B_RemoveAll.Text = names[8][state.selected_language_ix];
            L_Result.Text = names[9][state.selected_language_ix];
            RB_FullRes_Light.Text = names[12][state.selected_language_ix];
            RB_FullRes_Full.Text = names[13][state.selected_language_ix];
            L_SelTown.Text = names[14][state.selected_language_ix];
            L_TownsCountAll.Text = names[17][state.selected_language_ix];
            L_Date.Text = names[18][state.selected_language_ix];
            L_CustomVal.Text = names[22][state.selected_language_ix];
            B_AddCustom.Text = names[23][state.selected_language_ix];
            L_Lang.Text = names[26][state.selected_language_ix];
            L_Version.Text = names[27][state.selected_language_ix];

            foreach (var t in state.languages) CB_Lang.Items.Add(t);
            foreach (var t in state.gd.Objects) CB_Object.Items.Add(t.Name[state.selected_language_ix]);
            foreach (var t in state.gd.GuardsStrengths) CB_MonStrength.Items.Add(t.Name[state.selected_language_ix]);
            CB_SelTown.Items.Add(names[15][state.selected_language_ix]);
            foreach (var t in state.gd.Towns) CB_SelTown.Items.Add(t);

            // Raises CB_Lang_SelectedIndexChanged, which runs SetLang. That needs CB_Object,
            // CB_MonStrength and CB_SelTown filled first, since SetLang overwrites their items by
            // index.
            CB_Lang.SelectedIndex = state.selected_language_ix;
            var i = state.curr_town == null ? 0 : CB_SelTown.Items.IndexOf(state.curr_town);
            CB_SelTown.SelectedIndex = i < 0 ? 0 : i;

            // current_week is 1-based with four weeks per month: week 6 gives week (5 % 4) + 1 = 2
            // and month 5 / 4 + 1 = 2.
            NUD_Date_Week.Value = (state.current_week - 1) % 4 + 1;
            NUD_Date_Month.Value = (state.current_week - 1) / 4 + 1;
            NUD_Date_Week_NotCh = false;
            state.selected_value = val;

            RefreshForm();
            RecreateCreatureList();
        }

        /// <summary>
        /// Startup setup, run once from Load: builds State from the settings file, fills every
        /// list, localises every text, sets the date, and finally syncs the controls and the guard
        /// list. The order matters. The lists must be full before CB_Lang is selected, because
        /// SetLang overwrites their items by index, and the date flag must stay true until both
        /// date controls hold their first values.
        /// </summary>
        private void CreateFormComponents()
        {
            state = new State(GAME_SETTINGS_FILE);
            state.SetupFromSettings();

            var val = state.selected_value;
            foreach (var ver_ix in state.act_versions_ix) CB_Version.Items.Add(state.versions[ver_ix][1]);
            CB_Version.SelectedIndex = state.act_versions_ix.IndexOf(state.selected_version_ix);
            if (state.act_versions_ix.Count == 1) P_Version.Visible = false;

            ObjectHasChanged = true;
            ObjGroupHasChanged = true;

            Text = names[0][state.selected_language_ix];
            L_GuardsType.Text = names[1][state.selected_language_ix];
            L_MonStrength.Text = names[2][state.selected_language_ix];
            L_Object.Text = names[3][state.selected_language_ix];
            L_Subobj.Text = names[4][state.selected_language_ix];
            L_ObjGroup.Text = names[5][state.selected_language_ix];
            B_Add.Text = names[6][state.selected_language_ix];
            B_Remove.Text = names[7][state.selected_language_ix];
            B_RemoveAll.Text = names[8][state.selected_language_ix];
            L_Result.Text = names[9][state.selected_language_ix];
            RB_FullRes_Light.Text = names[12][state.selected_language_ix];
            RB_FullRes_Full.Text = names[13][state.selected_language_ix];
            L_SelTown.Text = names[14][state.selected_language_ix];
            L_TownsCountAll.Text = names[17][state.selected_language_ix];
            L_Date.Text = names[18][state.selected_language_ix];
            L_CustomVal.Text = names[22][state.selected_language_ix];
            B_AddCustom.Text = names[23][state.selected_language_ix];
            L_Lang.Text = names[26][state.selected_language_ix];
            L_Version.Text = names[27][state.selected_language_ix];

            foreach (var t in state.languages) CB_Lang.Items.Add(t);
            foreach (var t in state.gd.Objects) CB_Object.Items.Add(t.Name[state.selected_language_ix]);
            foreach (var t in state.gd.GuardsStrengths) CB_MonStrength.Items.Add(t.Name[state.selected_language_ix]);
            CB_SelTown.Items.Add(names[15][state.selected_language_ix]);
            foreach (var t in state.gd.Towns) CB_SelTown.Items.Add(t);

            CB_Lang.SelectedIndex = state.selected_language_ix;
            var i = state.curr_town == null ? 0 : CB_SelTown.Items.IndexOf(state.curr_town);
            // IndexOf gives -1 for a saved town not in the list, so that case falls back to the
            // "no town" entry at index 0.
            CB_SelTown.SelectedIndex = i < 0 ? 0 : i;

            NUD_Date_Week.Value = (state.current_week - 1) % 4 + 1;
            NUD_Date_Month.Value = (state.current_week - 1) / 4 + 1;
            // From here on, user changes to the week or month controls update current_week.
            NUD_Date_Week_NotCh = false;
            state.selected_value = val;

            RefreshForm();
            RecreateCreatureList();
        }

        private void H3CalcGuards_Load(object sender, System.EventArgs e)
        {
            CreateFormComponents();
        }

        private void LB_GuardsType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The result text receives the number of listed creatures as an argument, so it
            // follows whatever RecreateCreatureList left in LB_GuardsType.
            state.curr_list_cr = LB_GuardsType.SelectedIndex;
            RefreshForm();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        private void CB_Object_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            state.curr_obj_ix = CB_Object.SelectedIndex;
            // RefreshForm must run before the value is computed, because it rebuilds the
            // sub-object list and sets curr_subobj for the new object. Simple objects supply their
            // own value; other objects take the value of their chosen sub-object. With no town
            // chosen, the value uses 1 town and null counts. Writing NUD_CustomVal raises its
            // ValueChanged handler, which stores the value again and refreshes.
            ObjectHasChanged = true;
            RefreshForm();
            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
            {
                state.selected_value = state.gd.Objects[state.curr_obj_ix].Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
            else
            {
                state.selected_value = state.curr_subobj.Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
        }

        private void CB_Subobj_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is null while the list is empty, so curr_subobj may be null after this
            // line.
            state.curr_subobj = (Subobject)CB_Subobj.SelectedItem;
            RefreshForm();
            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
            {
                state.selected_value = state.gd.Objects[state.curr_obj_ix].Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
            else
            {
                state.selected_value = state.curr_subobj.Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
        }

        /// <summary>
        /// A simple object is added as itself; otherwise the chosen sub-object is added. A group
        /// entry is therefore always a Subobject.
        /// </summary>
        private void B_Add_Click(object sender, System.EventArgs e)
        {
            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
                AddObjectToGroup(state.gd.Objects[state.curr_obj_ix]);
            else
                AddObjectToGroup(state.curr_subobj);
            RefreshForm();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        private void B_Remove_Click(object sender, System.EventArgs e)
        {
            RemoveObjectFromGroup();
            RefreshForm();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        /// <summary>
        /// Keyboard shortcuts on the group list. Enter adds the object currently chosen in the
        /// combos. Space adds another copy of the selected group entry. Delete removes the selected
        /// entry. Space and Delete do nothing without a selection.
        /// </summary>
        private void LB_ObjGroup_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return: //add same object
                    e.Handled = true;
                    if (state.gd.Objects[state.curr_obj_ix].IsSimple)
                        AddObjectToGroup(state.gd.Objects[state.curr_obj_ix]);
                    else
                        AddObjectToGroup(state.curr_subobj);
                    RefreshForm();
                    TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
                    break;
                case Keys.Space: //add object on current position
                    if (LB_ObjGroup.SelectedIndex < 0) break;
                    e.Handled = true;
                    AddObjectToGroup(state.obj_group[LB_ObjGroup.SelectedIndex]);
                    RefreshForm();
                    TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
                    break;
                case Keys.Delete: //remove object at current position
                    if (LB_ObjGroup.SelectedIndex < 0) break;

                    e.Handled = true;
                    RemoveObjectFromGroup();
                    RefreshForm();
                    TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
                    break;
            }
        }

        /// <summary>
        /// Enter adds a custom entry holding the typed value, but only when it is positive;
        /// SuppressKeyPress stops the control from also handling the key.
        /// </summary>
        private void NUD_CustomVal_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Return):
                    if ((int)NUD_CustomVal.Value > 0)
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        AddObjectToGroup(new NamedSimpleSubobject((int)NUD_CustomVal.Value));
                        RefreshForm();
                        TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
                    }
                    break;
            }
        }

        /// <summary>
        /// Enter is swallowed here and has no other effect; the same applies to the other numeric
        /// boxes below.
        /// </summary>
        private void NUD_TownsCountAll_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Return):
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void NUD_TownsCount_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Return):
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void NUD_Date_Week_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Return):
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void NUD_Date_Month_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Return):
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void LB_ObjGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also raised by selection writes made in code, such as those in AddObjectToGroup and
            // RefreshForm; RefreshForm does not write the index again because the stored index
            // already matches.
            state.selected_object_in_group_ix = LB_ObjGroup.SelectedIndex;
            RefreshForm();
        }

        private void CB_MonStrength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            state.curr_guard_strength_ix = CB_MonStrength.SelectedIndex;
            // RefreshForm runs first and RecreateCreatureList after it, because the guard value
            // depends on the newly chosen strength.
            RefreshForm();

            RecreateCreatureList();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        private void B_RemoveAll_Click(object sender, System.EventArgs e)
        {
            state.obj_group.Clear();
            // The flag makes RefreshForm rebuild the emptied list, which selects -1 and disables
            // the remove buttons. The rebuild also recreates the creature list.
            ObjGroupHasChanged = true;
            RefreshForm();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        private void RB_FullRes_Light_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the Light button is wired. Both buttons share P_FullRes, so checking Full
            // unchecks Light and raises this handler as well.
            state.full_result = !RB_FullRes_Light.Checked;
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
        }

        private void CB_SelTown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the "no town" entry. A town whose ID is -1 shows the counts panel but
            // disables the per-town count.
            if (CB_SelTown.SelectedIndex == 0)
            {
                state.curr_town = null;
                P_TownsCount.Visible = false;
            }
            else
            {
                state.curr_town = (Town)CB_SelTown.SelectedItem;
                P_TownsCount.Visible = true;
                NUD_TownsCount.Enabled = (state.curr_town.ID != -1);
            }
            // The sub-objects are filtered again for the new town, and the header total is
            // rewritten after the refresh, because the group value may depend on the town.
            ObjectHasChanged = true;
            RefreshForm();
            RecreateCreatureList();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);

            if (state.ObjGroupSummValue > 0)
                L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
            else L_ObjGroup.Text = names[5][state.selected_language_ix];

            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
            {
                state.selected_value = state.gd.Objects[state.curr_obj_ix].Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
            else
            {
                state.selected_value = state.curr_subobj.Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
        }

        private void NUD_TownsCount_ValueChanged(object sender, System.EventArgs e)
        {
            // The header is rewritten before RefreshForm so that it shows the group total for the
            // new count.
            state.CurrTownsCount = (int)NUD_TownsCount.Value;
            if (state.ObjGroupSummValue > 0)
                L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
            else L_ObjGroup.Text = names[5][state.selected_language_ix];
            RefreshForm();

            RecreateCreatureList();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);

            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
            {
                state.selected_value = state.gd.Objects[state.curr_obj_ix].Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
            else
            {
                state.selected_value = state.curr_subobj.Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
        }

        private void NUD_TownsCountAll_ValueChanged(object sender, System.EventArgs e)
        {
            // RefreshForm then lowers NUD_TownsCount.Maximum to the new total, which may clamp the
            // per-town count and raise its handler.
            state.towns_summ_count = (int)NUD_TownsCountAll.Value;
            if (state.ObjGroupSummValue > 0)
                L_ObjGroup.Text = names[5][state.selected_language_ix] + " (" + names[25][state.selected_language_ix] + ": " + state.ObjGroupSummValue + ")";
            else L_ObjGroup.Text = names[5][state.selected_language_ix];
            RefreshForm();

            RecreateCreatureList();
            TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);

            if (state.gd.Objects[state.curr_obj_ix].IsSimple)
            {
                state.selected_value = state.gd.Objects[state.curr_obj_ix].Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
            else
            {
                state.selected_value = state.curr_subobj.Value(state.gd, state.curr_town == null ? 1 : state.towns_summ_count, state.curr_town == null ? null : state.towns_counts);
                NUD_CustomVal.Value = state.selected_value;
            }
        }

        private void NUD_Date_Month_ValueChanged(object sender, System.EventArgs e)
        {
            if (!NUD_Date_Week_NotCh)
            {
                // Keeps the week within the month and replaces the month: at week 6, choosing
                // month 3 gives (5 % 4) + 4 * 2 + 1 = 10, which is month 3, week 2.
                state.current_week = ((state.current_week - 1) % 4) + 4 * ((int)NUD_Date_Month.Value - 1) + 1;
                RefreshForm();
                RecreateCreatureList();
                TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
            }
        }

        private void NUD_Date_Week_ValueChanged(object sender, System.EventArgs e)
        {
            if (!NUD_Date_Week_NotCh)
            {
                // Set before writing both date controls, so that neither this handler nor the
                // month handler runs again while they are written.
                NUD_Date_Week_NotCh = true;

                // The week control allows 0 to 5, so a choice can spill into another month. At
                // week 6, choosing 5 gives 4 + 4 + 1 = 9, which shows as month 3, week 1. At week
                // 2, choosing 0 gives 0, which Max raises to 1.
                state.current_week = System.Math.Max(4 * ((state.current_week - 1) / 4) + ((int)NUD_Date_Week.Value - 1) + 1, 1);
                // The month is clamped to the month control's maximum so that the write stays in
                // range.
                NUD_Date_Month.Value = System.Math.Min(((state.current_week - 1) / 4 + 1), NUD_Date_Month.Maximum);
                NUD_Date_Week.Value = ((state.current_week - 1) % 4 + 1);
                RefreshForm();
                RecreateCreatureList();
                TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
                NUD_Date_Week_NotCh = false;
            }
        }

        private void LB_ObjGroup_GotFocus(object sender, System.EventArgs e)
        {
            MakeCommand();
        }

        private void LB_ObjGroup_LostFocus(object sender, System.EventArgs e)
        {
            MakeCommand();
        }

        /// <summary>
        /// Same as Enter in the custom value box: adds a custom entry with the current value, but
        /// only when it is positive.
        /// </summary>
        private void B_AddCustom_Click(object sender, System.EventArgs e)
        {
            if (state.selected_value > 0)
            {
                AddObjectToGroup(new NamedSimpleSubobject(state.selected_value));
                RefreshForm();
                TB_Result.Text = state.GetResult(LB_GuardsType.Items.Count);
            }
        }

        private void NUD_CustomVal_GotFocus(object sender, System.EventArgs e)
        {
            // Selects the whole text on focus and on each mouse press and release, so that typing
            // replaces the value; the release handler keeps it selected after the click ends.
            NUD_CustomVal.Select(0, NUD_CustomVal.Text.Length);
        }

        private void NUD_CustomVal_MouseDown(object sender, System.EventArgs e)
        {
            NUD_CustomVal.Select(0, NUD_CustomVal.Text.Length);
        }

        private void NUD_CustomVal_MouseUp(object sender, System.EventArgs e)
        {
            NUD_CustomVal.Select(0, NUD_CustomVal.Text.Length);
        }

        private void CB_Lang_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignores index -1, which the combo reports while it is empty or has no selection.
            if (CB_Lang.SelectedIndex >= 0)
            {
                SetLang(CB_Lang.SelectedIndex);
                RefreshForm();
            }
        }

        private void NUD_CustomVal_ValueChanged(object sender, System.EventArgs e)
        {
            // NumericUpDown holds a decimal; the cast to int drops any fraction.
            state.selected_value = (int)NUD_CustomVal.Value;
            RefreshForm();
        }

        private void H3CalcGuardsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves settings when the form closes, so the next start restores this state from the
            // same file.
            state.SaveSettings();
            state.settings.WriteToFile(GAME_SETTINGS_FILE);
        }

        private void CB_Version_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Switches only for an index inside act_versions_ix that names a different version;
            // this also ignores the selection write that SetVersion makes itself.
            if (CB_Version.SelectedIndex >= 0
                && CB_Version.SelectedIndex < state.act_versions_ix.Count
                && state.act_versions_ix[CB_Version.SelectedIndex] != state.selected_version_ix)
                SetVersion(state.act_versions_ix[CB_Version.SelectedIndex]);
        }
    }
}
