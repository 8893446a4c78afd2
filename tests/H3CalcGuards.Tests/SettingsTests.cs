/*
 * Tests the settings text format and what is kept across runs. Txt reads sections headed
 * "{Name:letter}" and writes them back with tab-separated rows. The save path used here is
 * SaveSettings filling st.settings, WriteToFile writing it to the settings file, and then
 * SetupFromSettings or Data.Load reading that file back into state.
 */
using System.Collections.Generic;
using System.IO;
using H3CalcGuards;
using Xunit;

namespace H3CalcGuards.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void ReaderDropsCommentsEmptyRowsAndUnknownSectionsAndKeepsQuotedValues()
		{
			Data.EnterCopy();
			File.WriteAllText("t.txt", "# {Fake:f}\n{Version:f}\na.txt \"Name  with spaces\" # note\n\n" +
				"{Junk:x}\n1 2\n{n:f}\n3\n{Tail:t}\nx");
			var txt = new Txt("t.txt");
			// The quoted value keeps its double space, the trailing "# note" is dropped, and the
			// empty row adds no row.
			Assert.Equal(new List<List<string>> { new List<string> { "a.txt", "Name  with spaces" } }, txt["Version"].Data);
			// A section inside a comment line is ignored, and so are sections with an unknown type
			// letter or an unknown name, together with their rows.
			Assert.False(txt.ContainsKey("Fake") || txt.ContainsKey("Junk") || txt.ContainsKey("n"));
			Assert.Equal(SecType.town, txt["Tail"].Type);
			Assert.Equal("x", txt["Tail"][0][0]);
		}

		[Fact]
		public void WrittenFileQuotesValuesWithSpacesAndReadsBackTheSame()
		{
			Data.EnterCopy();
			var txt = new Txt();
			txt.Add("Other", new Section("Other", SecType.town));
			txt["Other"].Add(new List<string> { "1", "two words" });
			txt.Add("Version", new Section("Version", SecType.form));
			txt["Version"].Add(new List<string> { "a.txt", "b" });
			txt.WriteToFile("w.txt");
			// Version is written before Other even though it was added second; rows are
			// tab-separated, each section ends with an empty line, and only a value containing a
			// space is quoted.
			Assert.Equal("{Version:f}\na.txt\tb\n\n{Other:t}\n1\t\"two words\"\n", File.ReadAllText("w.txt"));
			Assert.Equal(txt["Other"].Data, new Txt("w.txt")["Other"].Data);
		}

		[Fact]
		public void SavedLanguageSelectsTheNamesColumn()
		{
			// The saved language picks the column used for the window title and the object names.
			var st = Data.Fresh("{SelLang:f}\nРусский");
			Assert.Equal("Калькулятор охраны", H3CalcGuardsForm.names[0][st.selected_language_ix]);
			Assert.Equal("Груда монет", st.gd.Objects[0].ToString());
			// An unknown language name falls back to the English names.
			st = Data.Fresh("{SelLang:f}\nKlingon");
			Assert.Equal("Coin Heap", st.gd.Objects[0].ToString());
		}

		[Fact]
		public void VersionChangeLoadsTheOtherFileAndDropsGroupEntriesItLacks()
		{
			var st = Data.Fresh();
			st.obj_group.Add(st.Obj("Crystal Heap"));
			st.obj_group.Add(st.Obj("Coin Heap"));
			// Index 1 selects the other version, whose data file has Frost Drake but no Crystal
			// Heap.
			st.selected_version_ix = 1;
			st.SaveSettings();
			st.settings.WriteToFile(Data.SETTINGS);
			st.SetupFromSettings();
			Assert.NotNull(st.Cr("Frost Drake"));
			Assert.Null(st.Obj("Crystal Heap"));
			// Entries that the new data lacks are dropped from the group, and those it has are
			// kept in order.
			Assert.Equal(new[] { "Coin Heap" }, st.obj_group.ConvertAll(s => s.ToString()));
		}

		[Fact]
		public void VersionWhoseDataFileIsMissingIsNotOffered()
		{
			Data.EnterCopy();
			File.Delete("H3CG_Data2.txt");
			// The saved choice points to the version whose data file was deleted above.
			File.AppendAllText(Data.SETTINGS, "\n{SelVersion:f}\n1");
			var st = Data.Load();
			// Only versions whose data file exists are listed as active, and the saved choice
			// falls back to index 0.
			Assert.Equal(new List<int> { 0 }, st.act_versions_ix);
			Assert.Equal(0, st.selected_version_ix);
		}

		[Fact]
		public void SavedChoicesComeBackAtTheNextStart()
		{
			var st = Data.Fresh();
			st.obj_group.Add(st.Obj("Coin Heap"));
			st.obj_group.Add(st.Sub("Wonder Crate (Lancer: 15)"));
			st.obj_group.Add(new NamedSimpleSubobject(777));
			// The same variant added twice stays as two entries after the reload.
			st.obj_group.Add(st.Sub("Wonder Crate (Lancer: 15)"));
			st.selected_object_in_group_ix = 3;
			st.curr_obj_ix = 2;
			st.CurrObjSelSub = st.curr_subobj = st.Sub("Wonder Crate (Gold hoard)");
			st.selected_value = 4321;
			st.curr_creature = st.Cr("Lancer");
			st.curr_guard_strength_ix = 2;
			st.full_result = true;
			st.curr_town = st.Town("Highkeep");
			st.towns_summ_count = 3;
			st.CurrTownsCount = 2;
			st.current_week = 6;
			st.SaveSettings();
			st.settings.WriteToFile(Data.SETTINGS);

			var back = Data.Load();
			Assert.Equal(st.obj_group.ConvertAll(s => s.ToString()), back.obj_group.ConvertAll(s => s.ToString()));
			// A custom entry comes back with its number and not just its label.
			Assert.Equal(777, back.obj_group[2].Value(back.gd, 1, null));
			Assert.Equal(3, back.selected_object_in_group_ix);
			Assert.Equal(2, back.curr_obj_ix);
			Assert.Equal("Wonder Crate (Gold hoard)", back.curr_subobj.ToString());
			Assert.Equal(4321, back.selected_value);
			// Assert.Same checks that the restored creature and town are looked up again in the
			// reloaded data lists.
			Assert.Same(back.Cr("Lancer"), back.curr_creature);
			Assert.Equal(2, back.curr_guard_strength_ix);
			Assert.True(back.full_result);
			Assert.Same(back.Town("Highkeep"), back.curr_town);
			Assert.Equal(3, back.towns_summ_count);
			Assert.Equal(2, back.CurrTownsCount);
			Assert.Equal(6, back.current_week);
		}
	}
}
