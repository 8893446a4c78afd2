/*
 * Tests how objects and their variants get their values: plain objects, variant rows that fall
 * back to the object's own cells, dwellings, reward rows expanded per creature, group sums with
 * custom entries, guard value, and town bonuses. Each test loads fresh data, and one of them also
 * rewrites a data file in a second copy and reloads it.
 */
using System.IO;
using H3CalcGuards;
using Xunit;

namespace H3CalcGuards.Tests
{
	public class ObjectTests
	{
		[Fact]
		public void SimpleObjectsAndVariantsTakeTheirOwnOrTheObjectsValue()
		{
			var st = Data.Fresh();
			Assert.True(st.Obj("Coin Heap").IsSimple);
			Assert.Equal(5000, st.Obj("Coin Heap").Value(st.gd, 1, null));
			// -1 and 0 in a variant row take the object's own
			Assert.Equal(6000, st.Sub("Wonder Crate (Gold)").Value(st.gd, 1, null));
			Assert.Equal(12000, st.Sub("Wonder Crate (Gold hoard)").Value(st.gd, 1, null));
			Assert.Equal(2500, st.Sub("Errand").Value(st.gd, 1, null));
			// unreadable type and subtype cells take the object's too
			Data.EnterCopy();
			// The edits set the Crate object's subtype cell to 7 and put "x" into the Gold
			// variant's type and subtype cells, so the reload shows those cells taking the
			// object's 2 and 7.
			File.WriteAllText("H3CG_Data1.txt", File.ReadAllText("H3CG_Data1.txt").Replace("2\t0\tCrate", "2\t7\tCrate").Replace("-1\t1\t0\t0\tGold", "x\tx\t0\t0\tGold"));
			var gold = Data.Load().Sub("Wonder Crate (Gold)");
			Assert.Equal(2, gold.Type);
			Assert.Equal(7, gold.Subtype);
		}

		[Fact]
		public void DwellingsAreDampedBySquareRootOfTheirCreaturesAndScaledByCoeff()
		{
			var st = Data.Fresh();
			Assert.Equal(1120, st.Sub("Dwelling (Squire)").Value(st.gd, 1, null));
			// (1120 + 780 + 1200) / sqrt(3) = 1789, times 1.5
			Assert.Equal(2683, st.Sub("Mixed camp").Value(st.gd, 1, null));
		}

		[Fact]
		public void RewardRowsExpandPerCreatureWithRoundedCounts()
		{
			var st = Data.Fresh();
			// Wonder Crate has one reward row per creature on top of its two gold variants.
			Assert.Equal(2 + st.gd.Creatures.Count, st.Obj("Wonder Crate").Subobjects.Count);
			// 3000 / 52 = 57 goes to tens, 6000 / 450 = 13 to fives, 8000 / 1100 = 7 to even
			Assert.NotNull(st.Sub("Wonder Crate (Bog Imp: 60)"));
			Assert.NotNull(st.Sub("Wonder Crate (Cinder Knight: 8)"));
			// 15 Lancers at 450 each give 6750.
			Assert.Equal(6750, st.Sub("Wonder Crate (Lancer: 15)").Value(st.gd, 1, null));
			// a quest reward is worth (2 * 35 * 80 - 4000) / 3
			Assert.Equal(533, st.Sub("Hermit's Hut (Squire: 35)").Value(st.gd, 1, null));
		}

		[Fact]
		public void GroupSumsItsEntriesWithCustomValues()
		{
			var st = Data.Fresh();
			st.obj_group.Add(st.Obj("Coin Heap"));
			st.obj_group.Add(st.Sub("Wonder Crate (Gold hoard)"));
			var custom = new NamedSimpleSubobject(777);
			st.obj_group.Add(custom);
			Assert.Equal("Value (777)", custom.ToString());
			// 5000 + 12000 + 777.
			Assert.Equal(17777, st.ObjGroupSummValue);
		}

		[Fact]
		public void GuardValueAddsTwoPiecesAndIsZeroBelow2000()
		{
			var weak = Data.Fresh().gd.GuardsStrengths[0]; // 2500 0.5 7500 0.5
			// 7000 passes only the first threshold: (7000 - 2500) * 0.5 = 2250.
			Assert.Equal(2250, weak.GetGuardValue(7000));
			// 15000 passes both thresholds: (15000 - 2500) * 0.5 + (15000 - 7500) * 0.5 = 6250 +
			// 3750.
			Assert.Equal(10000, weak.GetGuardValue(15000));
			// (6000 - 2500) * 0.5 = 1750 is below 2000, so the value drops to 0.
			Assert.Equal(0, weak.GetGuardValue(6000));
		}

		[Fact]
		public void OwnTownsRaiseDwellingsAndRewardsOfTheirTown()
		{
			var st = Data.Fresh();
			st.obj_group.Add(st.Sub("Dwelling (Squire)"));
			st.obj_group.Add(st.Sub("Mixed camp"));
			st.obj_group.Add(st.Sub("Wonder Crate (Lancer: 15)"));
			st.obj_group.Add(st.Sub("Hermit's Hut (Lancer: 15)"));
			// 1120 + 2683 + 6750 + 3166
			Assert.Equal(13719, st.ObjGroupSummValue);
			// Owning one of two towns of this kind raises each of the four entries tied to it.
			st.curr_town = st.Town("Highkeep");
			st.towns_summ_count = 2;
			st.CurrTownsCount = 1;
			// 1720 + 3204 + 10125 + 5416
			Assert.Equal(20465, st.ObjGroupSummValue);
		}

		[Fact]
		public void NeutralTownAddsNothing()
		{
			var st = Data.Fresh();
			st.obj_group.Add(st.Sub("Dwelling (Wandering Shade)"));
			st.curr_town = st.Town("Neutral");
			st.towns_summ_count = 2;
			st.CurrTownsCount = 2;
			// The setter leaves the count of the Neutral town at 0.
			Assert.Equal(0, st.CurrTownsCount);
			// Even a count written straight into the dictionary gives no bonus, so the sum stays
			// at the dwelling's plain value.
			st.towns_counts[st.curr_town] = 2;
			Assert.Equal(2800, st.ObjGroupSummValue);
		}
	}
}
