/*
 * Tests the guard arithmetic: which creatures may guard a value, how each creature is labelled in
 * the guard list, the weekly growth of counts, and the short and full result texts. Each test
 * builds its own state through Data.Fresh, and Picked adds one custom-value group entry and a
 * picked creature before the result tests change the week, strength or output mode.
 */
using System;
using H3CalcGuards;
using Xunit;

namespace H3CalcGuards.Tests
{
	public class GuardTests
	{
		/// <summary>
		/// A group of one custom value, with a creature picked in the guard list.
		/// </summary>
		static State Picked(int value, string creature)
		{
			// Data.Fresh replaces the form's static state with a new one, so each test starts with
			// an empty group and default choices.
			var st = Data.Fresh();
			st.obj_group.Add(new NamedSimpleSubobject(value));
			st.curr_creature = st.Cr(creature);
			// Index 0 marks the creature as picked in the list; -1 means none is picked, as the
			// no-guards test shows.
			st.curr_list_cr = 0;
			return st;
		}

		[Fact]
		public void CanGuardFromTheMeanAdvisedStackUpTo100Creatures()
		{
			var st = Data.Fresh();
			var lancer = st.Cr("Lancer"); // 450, advised 4 to 10
			// 3150 is 450 times 7, the mean of 4 and 10, and 45000 is 450 times 100, so each edge
			// is checked one below and one above.
			Assert.False(lancer.CanBeGuard(3149));
			Assert.True(lancer.CanBeGuard(3150));
			Assert.True(lancer.CanBeGuard(45000));
			Assert.False(lancer.CanBeGuard(45001));
			// (2 + 5) / 2 = 3 whole creatures of 1200
			Assert.True(st.Cr("Warden").CanBeGuard(3600));
		}

		[Fact]
		public void GuardListShowsRangeWithBaseOrSingleCountOrNoGuards()
		{
			var st = Data.Fresh();
			Assert.Equal("No guards        : Lancer", st.Cr("Lancer").ToString());
			// The label depends on the group's value, so it changes once the group holds an entry.
			st.obj_group.Add(new NamedSimpleSubobject(15000)); // weak guard 10000
			Assert.Equal("17-27 --- (22)   : Lancer", st.Cr("Lancer").ToString());
			// A count with no spread is shown alone, padded so that its creature name lines up
			// with the ranges.
			Assert.Equal("           3     : Dune Wyrm", st.Cr("Dune Wyrm").ToString());
		}

		[Fact]
		public void ShortResultGivesRangeAndAverage()
		{
			var st = Picked(15000, "Lancer");
			Assert.Equal("Lancer: 17-27" + Environment.NewLine + "Average: 22", st.GetResult(1));
		}

		[Fact]
		public void ShortResultOfOneToThreeCreaturesGrowsWithTheWeek()
		{
			var st = Picked(15000, "Dune Wyrm");
			// The count 3 that this creature gets in week 1 becomes 5 by week 8.
			st.current_week = 8;
			Assert.Equal("Dune Wyrm: 5", st.GetResult(1));
		}

		[Fact]
		public void FullResultGivesEachCountWithTriangleChances()
		{
			var st = Picked(4600, "Lancer");
			st.curr_guard_strength_ix = 2; // strong: 3600, 8 creatures give or take 2
			st.full_result = true;
			string expected = "";
			int[] weights = { 1, 2, 3, 2, 1 };
			// Counts 6 to 10 lie around 8, with triangle weights 1, 2, 3, 2, 1 over their total of
			// 9, formatted as percentages with two decimals.
			for (int i = 0; i < 5; i++)
				expected += (i > 0 ? Environment.NewLine : "") + (weights[i] / 9m).ToString("p2") + ":\tLancer: " + (6 + i);
			Assert.Equal(expected, st.GetResult(1));
		}

		[Fact]
		public void ResultSaysNoGuardsWithNoCreaturePickedAndNothingWithEmptyGroup()
		{
			var st = Picked(15000, "Lancer");
			st.curr_list_cr = -1;
			Assert.Equal("No guards", st.GetResult(0));
			st.full_result = true;
			Assert.Equal("No guards", st.GetResult(0));
			// An empty group gives an empty text rather than "No guards".
			st.obj_group.Clear();
			Assert.Equal("", st.GetResult(0));
		}

		[Fact]
		public void WeeklyGrowthAddsATenthInSixteenthsUpTo4000()
		{
			Assert.Equal(10, Creature.GetWeekCount(10, 1));
			// Week 1 keeps the base count; by week 3, 10 has grown to 12.
			Assert.Equal(12, Creature.GetWeekCount(10, 3));
			// 3900 would grow past the cap, so the result stops at 4000.
			Assert.Equal(4000, Creature.GetWeekCount(3900, 5));
		}
	}
}
