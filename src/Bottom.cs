/*
 * Paddle on the bottom row of the play grid: it keeps its left cell and width, draws itself in red
 * while marking its cells as 3 in the shared map, and moves two cells per A or D press. StartInput
 * reads keys on the calling thread until a W press launches the ball or the level ends. Every
 * repaint is a full-row Clear followed by Draw. IsRun goes up on a launch and is lowered by Game
 * when the ball is lost, which lets W launch again.
 */
using System;

namespace ganme1
{
    /// <summary>
    /// 挡板
    /// </summary>
    public class Bottom:Bullet
    {

        /// <summary>
        /// True while a ball is in flight; while it is true, W is ignored.
        /// </summary>
        public bool IsRun
        {
            get { return isRun; }
            set { isRun = value; }
        }
        private bool isRun;
        /// <summary>
        /// 挡板宽度
        /// </summary>
        private int width;
        
        /// <summary>
        /// x
        /// </summary>
        private int x;
        
        /// <summary>
        /// 前左变量
        /// </summary>
        private int previousX;

        public int X
        {
            get { return this.x; }
            set { this.x = value; }
        }


        

        /// <summary>
        /// 挡板
        /// </summary>
         public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public Bottom()
        {
            width = 6;
            // From.Width must already be set, so a From has to exist first; with width 30 the
            // paddle starts at 30/2 - 6/2 = 12, covering cells 12 to 17.
            x = From.Width / 2 - width / 2;
            previousX = x;
        }

        public void Draw()
        { 
           System.Console.ForegroundColor = System.ConsoleColor.Red;
           
           // The ball's timer thread also draws and writes the map under this lock, so cursor
           // moves and writes from the two threads do not interleave.
           lock (From.Map)
           {
               for (int i = x; i < x + width; i++)
               {
                   // Each map cell spans two console columns; the paddle sits on map row
                   // From.Height - 1, the last one.
                   System.Console.SetCursorPosition(From.Left + 2 + 2 * i, From.Top + 1 + From.Height - 1);
                   System.Console.Write("▓");
                   From.Map[i, From.Height - 1] = 3;
               }
           }

           
        }

        /// <summary>
        /// Reads keys without end, handing each to HandleInput(key) and ignoring its result.
        /// </summary>
        public bool HandleInput()
        {
            while (true)
            { 
                //获取按键信息
                System.ConsoleKeyInfo key = System.Console.ReadKey(true);

              ///处理输入信号
                HandleInput(key);
                
            }
        
        }

        public bool StartInput()
        {
            // The end flags are tested only before each blocking key read. Returns false as soon
            // as a key launches the ball, and true once the level has been lost or won.
            while (!Game.IsMortality && !Game.IsWin)
            {
                //获取按键信息
                System.ConsoleKeyInfo key = System.Console.ReadKey(true);

                ///处理输入信号
                if (!HandleInput(key))
                {
                    return false;
                }
            }

            return true;
        }



        /// <summary>
        /// 处理输入信号
        /// </summary>
        /// <param name="key"></param>
        public bool HandleInput(System.ConsoleKeyInfo key)
        {
            
            bool keepWaiting=true;

            switch (key.Key)
            {

                case System.ConsoleKey.A:
                    // Steps two cells left unless x is 0 or 1; from 12 the paddle goes 10, 8, ...,
                    // 2, then 0 and stays there.
                    x = x <= 1 ? x : x - 2;
                    Move(MoveType.Left);

                    break;

                case System.ConsoleKey.D:
                    // Steps two cells right unless x is already 23 or more; from 12 it goes 14,
                    // ..., 22, 24 and stays, since 24 + 6 fills the 30-cell row exactly.
                    x = x >= From.Width - width - 1 ? x : x + 2;
                    Move(MoveType.Right);

                    break;
                case System.ConsoleKey.W:
                    // Only a W pressed while no ball is in flight ends the wait; a W during flight
                    // returns true like any other key.
                    if (!isRun)
                    {
                        keepWaiting = false;
                        
                        isRun = true;
                    }                    						        
                    
                    break;
                default:


                    break;
            
            
            }

            return keepWaiting;
        
        }


        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="type"></param>
        public void Move(MoveType type)
        {
            // The caller has already changed x, so the full-row Clear followed by Draw repaints
            // the paddle at its new place; both directions do the same.
            if (type == MoveType.Left)
            {
                Clear();
                Draw();
               
            }

            if (type==MoveType.Right)
            {
                Clear();
                Draw();
                
            }
          
        
        }


        /// <summary>
        /// 清楚
        /// </summary>
        public override void Clear()
        {
            // Wipes the whole bottom row, not just the paddle cells, and sets each of its map
            // cells to 0, so Draw must follow to bring the paddle back.
            lock (From.Map)
            {
                for (int i = 0; i < From.Width; i++)
                {
                    System.Console.SetCursorPosition(From.Left + 2 + 2 * i, From.Top + 1 + From.Height - 1);
                    System.Console.Write("  ");
                    From.Map[i, From.Height - 1] = 0;
                }
            }
        
        }

    }
}
