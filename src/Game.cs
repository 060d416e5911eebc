/*
 * Runs the whole game from its constructor: one Game plays one level and, after a win, constructs
 * the next, so levels nest as constructor calls. Level state lives in statics shared with other
 * classes; the win and death flags end the input loop, and life and the block counts feed the info
 * panel. Two threads meet here. The constructor's thread reads keys for the paddle, while a
 * System.Timers.Timer moves the ball on thread-pool threads, and both take the lock on From.Map
 * when drawing. Start must create the map before the paddle is built and drawn.
 */
using System;
using System.Linq;
using System.Timers;
using System.Threading;


namespace ganme1
{
    public class Game
    {
        
        /// <summary>
        /// 球
        /// </summary>
        private static Bullet ball=new Bullet();
        /// <summary>
        /// 是否挂了
        /// </summary>
        static bool isMortality=false;
        /// <summary>
        /// 生命
        /// </summary>
        private static int life=3;

        /// <summary>
        /// 生命
        /// </summary>
        public static int Life
        {
            get { return Game.life; }
            set { Game.life = value; }
        }


        /// <summary>
        /// 关口
        /// </summary>
        private static int pass=0;


        /// <summary>
        /// 挡板
        /// </summary>
        private Bottom bottom;
        //时间
          private  System.Timers.Timer timer;
        //球的移动速度
            private static int interval=50;
           
    /// <summary>
    /// 是否赢了
    /// </summary>
       private static  bool  isWin=false;



       private static int maxcount = 0;

       /// <summary>
        /// 分数
        /// </summary>
       public static int Score = 0;

       /// <summary>
        /// 数量
        /// </summary>
       private static int count = 0;


       public static int PreviousScore = 0;

        public Game()
        {
            Start();

            this.bottom = new Bottom();
            bottom.Draw();

            DrawPassInfor();
            // Blocks until the level is won or every life is lost.
            Run();
            // The ball's timer must not outlive its level.
            timer.Dispose();
            if(!isWin)
            {
                
                System.Console.Clear();
                System.Console.SetCursorPosition(From.Left + 50, From.Top + 10);
                System.Console.WriteLine("Game over!!!!");
                Thread.Sleep(1000);
                System.Console.Clear();
            
            }

            else
            {

                ++Game.pass;
                // With three levels, the third win brings pass to 3 and ends the run.
                if (pass > CommonPass.maxpass - 1)
                {
                    System.Console.Clear();
                    System.Console.SetCursorPosition(From.Left + 40,From.Top +10);
                    System.Console.Write("恭喜你，你成功了");



                    Thread.Sleep(2000);
                }

                else
                {
                    System.Console.Clear();
                    // Resets the level statics before the next Game, which reads them at once.
                    Game.isMortality = false;
                    Game.count = 0;
                    Game.life = 3;
                    Game.isWin = false;
                    // The score doubles between levels: 90 becomes 180.
                    Game.PreviousScore = Game.Score;
                    Game.Score += Game.PreviousScore;
                    System.Console.SetCursorPosition(From.Left + 40, From.Top + 10);
                    System.Console.Write("成功了，进入下一关");
                    Thread.Sleep(2000);
                    // Life was just reset to 3, so the next level starts with 4.
                    ++Life;
                    // Plays the next level inside this constructor.
                    new Game();
                
                }
                
                 
            
            }
        }


        /// <summary>
        /// 运动
        /// </summary>
        private void Run()
        {
            while (!isMortality&&!isWin)
            {
                ///按了W进入状态 
                if (!(bottom.StartInput()||isWin))
                {
                    ///初始点
                    // The ball is launched from the middle of the paddle, one row above it.
                    ball.Point = new Point(bottom.X + bottom.Width / 2, From.Height - 2);

                   
                    BallMoveEvent();

                }
            
            
            
            }
        
        
        }

        /// <summary>
        /// 统计胜利者
        /// </summary>
        public static void StatisticsWinners()
        {
            // Each destroyed block adds to the score, so a score carried into the level keeps growing.
            Score += CommonPass.Score;
            
            // A win needs the level's block target reached with a life left, or no blocks
            // remaining on the map.
            if (Game.count >= maxcount&&Game.Life>=1)
                isWin = true;
            if (CommonPass.Detect())
                isWin = true;

            DrawPassInfor();
        
        }

        /// <summary>
        /// 打印关口信息
        /// </summary>
        public static void DrawPassInfor()
        {
            // The info panel sits to the right of the frame, on every second line from Top + 10 to
            // Top + 20; the level shown is pass + 1.
            System.Console.SetCursorPosition(From.Left + 64, From.Top + 10);
            System.Console.Write("作者：dallenix");
            System.Console.SetCursorPosition(From.Left + 64, From.Top + 12);
            System.Console.Write("关口名称："+"第"+(pass+1)+"关");
            System.Console.SetCursorPosition(From.Left + 64, From.Top + 14);
            System.Console.Write("您的分数:"+Score);

            System.Console.SetCursorPosition(From.Left + 64, From.Top + 16);
            System.Console.Write("您的命:"+Life);

            System.Console.SetCursorPosition(From.Left + 64, From.Top + 18);
            System.Console.Write("最大方块数量:"+maxcount);

            System.Console.SetCursorPosition(From.Left + 64, From.Top + 20);
            System.Console.Write("销毁方块数量:" + count);
        
        }


        public static int Count
        {
            get { return Game.count; }
            set { 
                Game.count = value;
                Game.DrawPassInfor();
            
            }
        }
        

        public void CheckMortality()
        {
            // Setting IsMortality ends both StartInput's loop and Run once the input thread checks
            // it again.
            if (Life <= 0)
                Game.IsMortality = true;
        
        }

        /// <summary>
        /// 球的时间  
        /// </summary>
        private void BallMoveEvent()
        {
            // A new timer for each launch, ticking every interval milliseconds, the value the
            // current level's Interval set.
            timer = new System.Timers.Timer();
            timer.Interval = interval;
            timer.Enabled = true;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        
        
        }

       
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The lock keeps a ball step from interleaving with paddle drawing on the input
            // thread.
            lock (From.Map)
            {
                if (!ball.Move())
                {
                    // When the ball is lost the timer stops, IsRun drops so W can launch again,
                    // and a life is taken.
                    timer.Dispose();
                    bottom.IsRun = false;
                    --Game.Life;
                    DrawPassInfor();
                    CheckMortality();
                    
                    
                   
                }

                

            }
        }


        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
          
            System.Console.Clear();
            // A new From replaces the map, so the old level's leftover blocks are gone before this
            // level fills it.
            From from = new From();
            // A zero horizontal delta makes the ball start out moving straight.
            ball.Direction.HorizontalState =0;
            // Pass 0, 1 and 2 map to Pass1, Pass2 and Pass3 by the enum's order.
            CommonPass.Start((PassType)Pass);
            from.DrawBorder();
            from.DrawMap();
        }

        public static int Interval
        {
            // Tick length in milliseconds for the ball timer; each level's constructor writes it.
            get { return Game.interval; }
            set { Game.interval = value; }
        }

        public static int Pass
        {
            get { return Game.pass; }
            set { Game.pass = value; }
        }

        public static bool IsWin
        {
            get { return isWin; }
            set { isWin = value; }
        }
        public static bool IsMortality
        {
            get { return isMortality; }
            set { isMortality = value; }
        
        
        }
        public static int Maxcount
        {
            get { return Game.maxcount; }
            set { Game.maxcount = value; }
        }
        public static Bullet Ball
        {
            get { return Game.ball; }
            set { Game.ball = value; }
        }
         
    }
}
