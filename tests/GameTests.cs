/*
 * Tests for a console block-breaking game whose state sits in statics: constructing From resets
 * the map, CommonPass.Start lays out a level and sets Game.Maxcount and Game.Interval, Bottom
 * moves the paddle on key presses, and Bullet steps the ball while Game counts hits and scores.
 * Each test resets From and the Game fields it reads before acting, because earlier tests leave
 * those statics changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ganme1.Tests
{
    /// <summary>
    /// The game keeps its state in statics, so all its tests live in this one class and never run in
    /// parallel; each sets up what it reads.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Plain lowercase presses with no Shift, Alt or Ctrl; these three keys are the only input
        /// the tests feed to HandleInput.
        /// </summary>
        static readonly ConsoleKeyInfo A = new ConsoleKeyInfo('a', ConsoleKey.A, false, false, false);
        static readonly ConsoleKeyInfo D = new ConsoleKeyInfo('d', ConsoleKey.D, false, false, false);
        static readonly ConsoleKeyInfo W = new ConsoleKeyInfo('w', ConsoleKey.W, false, false, false);

        [Fact]
        public void EachLevelLaysOutItsBlocks()
        {
            // Each row gives a level, its expected Maxcount and Interval, and which cells hold a
            // block (2). With the 30-wide map, Maxcount equals the blocks laid: 3×30=90, 2×30=60
            // and 3×26=78.
            var levels = new (PassType type, int maxcount, int interval, Func<int, int, bool> block)[]
            {
                (PassType.Pass1, 90, 70, (i, j) => j < 3),
                (PassType.Pass2, 60, 50, (i, j) => j == 0 || j == 2),
                (PassType.Pass3, 78, 50, (i, j) => j < 3 && i >= 2 && i < 28),
            };
            foreach (var level in levels)
            {
                new From();
                CommonPass.Start(level.type);
                for (int i = 0; i < From.Width; i++)
                    for (int j = 0; j < From.Height; j++)
                        Assert.Equal(level.block(i, j) ? 2 : 0, From.Map[i, j]);
                Assert.Equal(level.maxcount, Game.Maxcount);
                Assert.Equal(level.interval, Game.Interval);
                // Detect stays false while blocks remain; it turns true once rows 0 to 2 are
                // emptied.
                Assert.False(CommonPass.Detect());

                for (int i = 0; i < From.Width; i++)
                    for (int j = 0; j < 3; j++)
                        From.Map[i, j] = 0;
                Assert.True(CommonPass.Detect());
            }
        }

        [Fact]
        public void PaddleMovesTwoCellsAPressAndStopsAtTheWalls()
        {
            // The 6-cell paddle starts centred at column 12, since (30-6)/2=12.
            new From();
            var bottom = new Bottom();
            bottom.Draw();
            AssertPaddleCells(12);

            Assert.True(bottom.HandleInput(A));
            AssertPaddleCells(10);
            // Ten more presses would reach -10, but the paddle stops at column 0.
            for (int n = 0; n < 10; n++)
                bottom.HandleInput(A);
            AssertPaddleCells(0);
            // Twenty presses would reach 40; it stops at 24, where its right end touches column
            // 29, and HandleInput still returns true against the wall.
            for (int n = 0; n < 20; n++)
                Assert.True(bottom.HandleInput(D));
            AssertPaddleCells(24);
        }

        /// <summary>
        /// The paddle's cells in the bottom row hold 3 and every other cell in that row holds 0.
        /// </summary>
        static void AssertPaddleCells(int x)
        {
            for (int i = 0; i < From.Width; i++)
                Assert.Equal(i >= x && i < x + 6 ? 3 : 0, From.Map[i, From.Height - 1]);
        }

        [Fact]
        public void WLaunchesOnlyWhileNoBallIsInPlay()
        {
            var bottom = new Bottom();
            // The first W returns false and sets IsRun; while IsRun holds, W returns true and
            // starts nothing.
            Assert.False(bottom.HandleInput(W));
            Assert.True(bottom.IsRun);
            Assert.True(bottom.HandleInput(W));

            // The ball fell: the timer hands the launch back.
            bottom.IsRun = false;
            Assert.False(bottom.HandleInput(W));
        }

        /// <summary>
        /// Launched from the middle of the paddle, as Game.Run does it.
        /// </summary>
        static Bullet Launch(Bottom bottom)
        {
            // Draw puts the paddle on the map before the ball is placed one row above it, at X +
            // Width/2, which is column 15 for the centred paddle.
            bottom.Draw();
            var ball = new Bullet();
            ball.Point = new Point(bottom.X + bottom.Width / 2, From.Height - 2);
            return ball;
        }

        [Fact]
        public void BallBouncesOffPaddleWallAndTopThenFalls()
        {
            new From();
            var ball = Launch(new Bottom());
            var path = new List<Point>();
            // The cap of 100 steps bounds the loop; it ends once Move returns false.
            while (path.Count < 100 && ball.Move())
                path.Add(ball.Point);

            // From (15,18) the first step goes one cell up and one cell right.
            Assert.Equal(new Point(16, 17), path[0]);   // up off the paddle
            Assert.Equal(new Point(28, 2), path[15]);   // back off the right wall
            Assert.Equal(new Point(24, 1), path[19]);   // down off the top
            Assert.Equal(new Point(5, 20), path[path.Count - 1]);   // below the paddle row: Move is false
            Assert.Equal(39, path.Count);
        }

        [Fact]
        public void BallDestroysTheBlockItMeetsAndTurnsBack()
        {
            new From();
            CommonPass.Start(PassType.Pass1);
            Game.Count = 0;
            Game.Score = 0;
            var bottom = new Bottom();
            // One A press moves the paddle to 10, so the ball leaves from column 13 and its first
            // block is (29,2) in the rightmost column.
            bottom.HandleInput(A);
            var ball = Launch(bottom);
            // Assert.True inside the loop makes the test fail if the ball falls before hitting a
            // block.
            for (int n = 0; n < 100 && Game.Count == 0; n++)
                Assert.True(ball.Move());

            Assert.Equal(0, From.Map[29, 2]);
            Assert.Equal(1, Game.Count);
            Assert.Equal(1, Game.Score);
            Assert.Equal(1, ball.Direction.VerticalState);
            Assert.Equal(new Point(29, 4), ball.Point);

            // Off the right wall the ball meets the block on its new way up-left; a block that a
            // bounce turns it towards is hit, never stepped into and lost.
            new From();
            CommonPass.Start(PassType.Pass1);
            Game.Count = 0;
            ball = Launch(new Bottom());
            while (Game.Count == 0)
                Assert.True(ball.Move());
            // Here the centred launch reaches the wall first, and the block it then meets is
            // (28,2), not (29,2).
            Assert.Equal(0, From.Map[28, 2]);
            Assert.Equal(2, From.Map[29, 2]);
            // Lets the ball run until it falls, with 1000 steps as a bound.
            for (int n = 0; n < 1000 && ball.Move(); n++) { }
            // Cast flattens the 2D map; remaining blocks plus hits must still be Pass1's 90, so no
            // block disappears uncounted.
            Assert.Equal(90, From.Map.Cast<int>().Count(c => c == 2) + Game.Count);
        }

        [Fact]
        public void ScoreCarriedIntoALevelKeepsGrowing()
        {
            new From();
            CommonPass.Start(PassType.Pass2);
            Game.Score = 8;
            Game.Count = 1;
            Game.StatisticsWinners();
            // StatisticsWinners adds the level's CommonPass.Score to the 8 already held instead of
            // replacing it.
            Assert.Equal(8 + CommonPass.Score, Game.Score);
        }

        [Fact]
        public void LevelIsWonAtMaxcountOrWhenNoBlockIsLeft()
        {
            new From();
            CommonPass.Start(PassType.Pass1);
            Game.Life = 3;
            Game.IsWin = false;
            // 89 hits out of 90 do not win; reaching Maxcount does.
            Game.Count = Game.Maxcount - 1;
            Game.StatisticsWinners();
            Assert.False(Game.IsWin);
            Game.Count = Game.Maxcount;
            Game.StatisticsWinners();
            Assert.True(Game.IsWin);

            // A fresh From leaves the map empty with no level laid, so even with Count at 0 the
            // no-blocks-left check wins.
            new From();
            Game.IsWin = false;
            Game.Count = 0;
            Game.StatisticsWinners();
            Assert.True(Game.IsWin);
        }
    }
}
