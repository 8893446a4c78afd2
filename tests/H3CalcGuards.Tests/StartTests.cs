/*
 * Opens the real form over fresh copies of the data files and checks what its load fills in: the
 * window title and the item counts of the combo boxes. It also checks the variant shown for an
 * object with none remembered, and that closing writes the settings file. The assembly attribute
 * turns off parallel runs, since all tests share the form's static state and the process's current
 * directory.
 */
using System.IO;
using System.Windows.Forms;
using H3CalcGuards;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace H3CalcGuards.Tests
{
	public class StartTests
	{
		[Fact]
		public void FormLoadFillsListsFromDataAndCloseWritesSettings()
		{
			Data.EnterCopy();
			var form = new H3CalcGuardsForm();
			form.Show();
			ComboBox Combo(string name) => (ComboBox)form.Controls.Find(name, true)[0];
			Assert.Equal("Guards calculator", form.Text);
			Assert.Equal("Coin Heap", Combo("CB_Object").Items[0]);
			Assert.Equal(5, Combo("CB_Object").Items.Count);
			Assert.Equal(5, Combo("CB_SelTown").Items.Count);
			Assert.Equal(3, Combo("CB_MonStrength").Items.Count);
			Assert.Equal(2, Combo("CB_Version").Items.Count);
			// an object with no remembered variant shows its first listed one
			Combo("CB_Object").SelectedIndex = 4;
			// Clearing the remembered variant and then leaving the object and coming back makes
			// the form choose one again.
			H3CalcGuardsForm.state.CurrObjSelSub = null;
			Combo("CB_Object").SelectedIndex = 0;
			Combo("CB_Object").SelectedIndex = 4;
			Assert.Equal("Dwelling (Squire)", Combo("CB_Subobj").SelectedItem.ToString());
			form.Close();
			// Closing the form saves the settings, including the selected language.
			Assert.Contains("{SelLang:f}\nEnglish", File.ReadAllText(Data.SETTINGS));
		}
	}
}
