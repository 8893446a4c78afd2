using System;
using System.IO;
using H3CalcGuards;

namespace H3CalcGuards.Tests
{
	/// <summary>
	/// Works in a fresh copy of the shipped settings and data files, and builds the state as the
	/// form does.
	/// </summary>
	static class Data
	{
		public const string SETTINGS = "H3CG_Settings.txt";

		public static void EnterCopy()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h3cg_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "H3CG_*.txt"))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			Environment.CurrentDirectory = dir;
		}

		public static State Load()
		{
			H3CalcGuardsForm.state = new State(SETTINGS);
			H3CalcGuardsForm.state.SetupFromSettings();
			return H3CalcGuardsForm.state;
		}

		/// <summary>
		/// A fresh copy of the shipped files, with extra settings sections, loaded.
		/// </summary>
		public static State Fresh(string settings = "")
		{
			EnterCopy();
			File.AppendAllText(SETTINGS, "\n" + settings);
			return Load();
		}

		public static Object Obj(this State st, string name)
		{
			return st.gd.Objects.Find(o => o.ToString() == name);
		}

		public static Subobject Sub(this State st, string name)
		{
			foreach (Object o in st.gd.Objects)
				foreach (Subobject s in o.Subobjects)
					if (s.ToString() == name)
						return s;
			return null;
		}

		public static Creature Cr(this State st, string name)
		{
			return st.gd.Creatures.Find(c => c.Name[0] == name);
		}

		public static Town Town(this State st, string name)
		{
			return st.gd.Towns.Find(t => t.Name[0] == name);
		}
	}
}
