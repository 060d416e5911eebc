/*
 * Keeps the play-field geometry and grid in static fields, so every class reads one shared map
 * through From. Creating a From sets a 30 by 20 grid and allocates a fresh map of zeros, which is
 * why a level must create it before placing blocks. DrawBorder frames the grid on screen, and
 * DrawMap paints the block cells; both place them using the Left and Top offsets.
 */
using System;

namespace ganme1
{
    public class From
    {
        /// <summary>
        /// 宽度
        /// </summary>
       private static int width;
        /// <summary>
        ///  长度
        /// </summary>
      private static int height;
      /// <summary>
      ///  x
      /// </summary>
      private static int left;
      /// <summary>
      /// y
      /// </summary>
      private static int top;



      /// <summary>
      /// 地图
      /// </summary>
      private static int[,] map;


          /// <summary>
          /// Indexed [column, row]. The input thread and the ball timer also use it as the lock
          /// object around drawing.
          /// </summary>
          public static int[,] Map
          {
              get { return From.map; }
              set { From.map = value; }
          }
        
          /// <summary>
          /// Screen offset of the frame's top-left corner; cell (i, j) appears at column Left + 2 +
          /// 2i, line Top + 1 + j.
          /// </summary>
          public static int Left
          {
              get { return From.left; }
              set { From.left = value; }
          }


          public static int Top
          {
              get { return From.top; }
              set { From.top = value; }
          }
         /// <summary>
          /// 宽度
         /// </summary>

        public static int Width
        {
            get { return From.width; }
            set { From.width = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
           public static int Height
        {
            get { return From.height; }
            set { From.height = value; }
        }


        public From()
        {

           width = 30;
           height = 20;
           // The static fields are reset here, so a new From discards the previous level's map.
           map = new int[width, height];
         
         
        }

       

        /// <summary>
        /// 画出边界
        /// </summary>
        public void DrawBorder()
        {
            // Also hides the cursor while the frame and the game are drawn.
            System.Console.ForegroundColor = ConsoleColor.Gray;
            //让其不可见
            
            System.Console.CursorVisible = false;
            //设置起始点
            System.Console.SetCursorPosition(Left, Top);
            
            System.Console.Write("┎" + new string('━', width) + "┒");

            // Runs height + 1 times: passes 0 to height - 1 draw the side walls on lines Top + 1
            // to Top + height, one per map row, and the last pass draws the bottom edge on line
            // Top + height + 1.
            for (int i = 0; i <= height;++i )
            {
                if (i != height)
                {
                    System.Console.SetCursorPosition(left, top + i + 1);
                    // Each side row blanks 2 * width columns between the walls, matching two
                    // console columns per cell.
                    System.Console.Write("┃" + new string(' ', 2*width ) + "┃");


                }
                else
                {
                    System.Console.SetCursorPosition(left, top + i + 1);
                    System.Console.Write("┗" + new string('━', width) + "┛");

                }


            }
          
        }


        /// <summary>
        /// 画出地图
        /// </summary>
        public  void DrawMap()
        {
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    // Paints only cells holding 2; the paddle and the ball draw themselves.
                    if (map[i, j] == 2)
                    {
                        System.Console.SetCursorPosition(left + 2 + 2 * i, top + 1 + j);
                        System.Console.Write('■');
                    }
                
                }
            
            }
        
        
        }


        


        }


        
    
}
