/*
 * Ball movement and bouncing on the shared grid in From.Map, where 0 is empty, 1 the ball, 2 a
 * block and 3 the paddle. Each timer tick calls Move, which first calls Collision. Collision pulls
 * a position that left the grid back in and turns the ball at walls. It then looks one step ahead
 * and, on a block or the paddle, destroys the block and turns the ball. Direction holds per-tick
 * deltas added to X and Y, with Y growing downward. The four State helpers set both deltas by
 * comparing the ball with previousPoint, the last recorded bounce point.
 */
using System;

namespace ganme1
{
    /// <summary>
    /// 点
    /// </summary>
    public struct Point
    {
        private int x;

        public int X
        {
            get { return x; }
            set { x = value; }
        }
        private int y;

        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        public Point(int x, int y)
        {
            this.x = x;
            this.y = y;

        }
          
    }

    /// <summary>
    /// 方向
    /// </summary>
    public class Direction
    {
        public int VerticalState
        {
            get { return verticalState; }
            set { verticalState = value; }
        }
        private int verticalState;


        /// <summary>
        /// 水平状态
        /// </summary>
        public int HorizontalState
        {
            get { return horizontalState; }
            set { horizontalState = value; }
        }
        //水平状态
        private int horizontalState;

  
        /// <summary>
        /// Default deltas (0, 1): straight down, one row per tick.
        /// </summary>
        public Direction():this(0,1)
        {
            
            
        }

        public Direction(int horizontal, int vertical)
        {
            this.horizontalState = horizontal;
            this.verticalState = vertical;

        }
    }

    /// <summary>
    ///  移动类型
    /// </summary>
    public enum MoveType
    {
       Left,Right
     }



    public class Bullet
    {

        /// <summary>
        /// 子弹数量
        /// </summary>
        private int count=0;
        /// <summary>
        /// 球的最大数量
        /// </summary>
        private int  maxcount;
        /// <summary>
        /// 球的最大数量
        /// </summary>
        public int Maxcount
        {
            get { return maxcount; }
            set { maxcount = value; }
        }
        /// <summary>
        /// 子弹图样
        /// </summary>
        private string shape;

        /// <summary>
        /// 前一个位置
        /// </summary>
        private Point previousPoint;
        /// <summary>
        /// 点
        /// </summary>
        private Point point;


///<summary>
/// 最高数量
///</summary>
        private int maxIndex;
        /// <summary>
        /// 最高数量
        /// </summary>
        public int MaxIndex
        {
            get { return maxIndex; }
            set { maxIndex = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// 前一个位置
        /// </summary>
        public Point PreviousPoint
        {
            get { return previousPoint; }
            set { previousPoint = value; }
        }

        /// <summary>
        /// 方向
        /// </summary>
        private Direction direction;

        /// <summary>
        /// 方向
        /// </summary>
        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// 点
        /// </summary>
        public Point Point
        {
            // Point is a struct, so this returns a copy; Bullet changes its own point field in
            // place, while assigning this property replaces the whole value.
            get { return point; }
            set { point = value; }
        }
        /// <summary>
        /// 子弹图样
        /// </summary>
        public string Shape
        {
            get { return shape; }
            set { shape = value; }
        }
        
        
        public Bullet()
        {
            direction = new Direction();
            shape = "●";
            // maxIndex 4 makes ClearPath start erasing at row 5.
            maxIndex =4;

        }

       /// <summary>
       /// Erases the ball at its current cell; Bottom overrides this to wipe its whole row instead.
       /// </summary>
       public virtual void Clear()
        {
            Clear(point.X, point.Y);
        }


        /// <summary>
        /// 测试
        /// </summary>
        public void Clear(int x,int y)
        {
            // Uses the same cell-to-screen mapping as all other drawing: two columns per cell, one
            // line below the top border. x and y must lie inside the map, or the array write
            // throws.
            System.Console.SetCursorPosition(From.Left + 2 + 2 * (x), From.Top + 1 + y);
            System.Console.Write("  ");
            From.Map[x, y] = 0;
        
        
        }

        /// <summary>
        /// 设置左边状态
        /// </summary>
        /// <param name="type"></param>
        private void LeftState(bool type)
        {
            // After hitting the left wall the ball heads right. Because previousPoint is the last
            // bounce, Y tells which way it was going: last bounce at (10, 15) and ball now at (-1,
            // 5) gives 15 > 5, so VerticalState -1 keeps it rising.
            direction.HorizontalState = 1;
            ////由于点从左到右运动，如果碰到左边，那么垂直状态要根据前一个点设置
            if (previousPoint.Y <= point.Y)
                direction.VerticalState = 1;
            else
                direction.VerticalState = -1;

            // Pulls an X of -1 back to column 0 so later map lookups and Clear stay in range.
            point.X = point.X < 0 ? 0 : point.X;

            // True records this point as the bounce point; block bounces pass false here so the
            // Top or Bottom call that follows records it.
            if (type)
                previousPoint = point;
        }


        /// <summary>
        /// 设置右的状态
        /// </summary>

        private void RightState(bool type)
        {
        direction.HorizontalState=-1;

        if(previousPoint.Y<=point.Y)
        
         direction.VerticalState = 1;
        
        else
        
        direction.VerticalState=-1;
        // Pulls an X equal to From.Width back to the last column; the vertical choice works as in
        // LeftState.
        point.X = point.X > From.Width-1 ? From.Width-1 : point.X;

        if(type)
        previousPoint = point;

        }

        /// <summary>
        /// 设置上
        /// </summary>
        /// <param name="type"></param>

        private void TopState(bool type)
        {
            direction.VerticalState = 1;
            
            // At the top the ball turns down; the horizontal delta keeps the sign of X's change
            // since the last bounce.
            if (previousPoint.X <= point.X)

                direction.HorizontalState = 1;
                     else

                direction.HorizontalState = -1;
         point.Y = point.Y < 0 ? 0 : point.Y;

         if(type)
         previousPoint = point;
      }


        /// <summary>
        /// 设置下
        /// </summary>
        /// <param name="type"></param>
        private void BottomState(bool type)
        {
   direction.VerticalState =-1;
           
            if (previousPoint.X <= point.X)

                direction.HorizontalState = 1;
                     else

                direction.HorizontalState = -1;
            
         // Pulls a Y equal to From.Height back to the last row.
         point.Y = point.Y > From.Height-1 ? From.Height-1 : point.Y;

         if(type)
         previousPoint = point;
           
        }

       
        


        /// <summary>
        /// 碰撞
        /// </summary>
        public bool Collision()
        {
            bool inPlay = true;
            
            // The wall tests can fire together in a corner, and each clamps its own coordinate.
            if (point.X <= -1)
            {
                LeftState(true);
            }

            if (point.X == From.Width)
            {
                RightState(true);

            }

            if (point.Y == -1)
            {
                TopState(true);

            }

            // Reaching From.Height means the ball has passed the paddle row: it is lost, and Move
            // returns false.
            if (point.Y == From.Height)
            {
                BottomState(true);
                inPlay = false;
            }

            int x = point.X + direction.HorizontalState;
            int y = point.Y + direction.VerticalState;
            // The look-ahead is taken after the wall bounces, in the new direction; it is clamped
            // so the map lookup stays within bounds even at a wall.
            x = x < 0 ? 0 : x;
            x = x > From.Width - 1 ? From.Width - 1 : x;
            y = y < 0 ? 0 : y;
            y = y > From.Height - 1 ? From.Height - 1 : y;
          
            // A block (2) or the paddle (3) one step ahead turns the ball; only a block is erased.
            if (From.Map[x, y] == 2||From.Map[x,y]==3)
            {
               
               

                

                if (From.Map[x, y] == 2)
                {
                    
                    Clear(x, y);
                    count++;
                    // Game.Count's setter redraws the info panel, and StatisticsWinners may set
                    // the win flag.
                    Game.Count++;
                    Game.StatisticsWinners();
                }

                // Launch trace: paddle at 12, ball at (15, 18) moving (0, 1), last bounce (0, 0).
                // The look-ahead (15, 19) holds 3. RightState(false) runs, then BottomState(true),
                // which runs last and sets both deltas itself, giving (1, -1) and bounce point
                // (15, 18), so the ball heads up and to the right.
                if (previousPoint.X <= point.X)
                {

                    RightState(false);
                }


                else
                {

                    LeftState(false);
                }

                if (previousPoint.Y <= point.Y)
                {

                    BottomState(true);
                }

                else
                {
                    TopState(true);

                }
            }

            return inPlay;
        }


        /// <summary>
        /// 移动
        /// </summary>
        public bool Move()
        {
            int x, y;
           // A lost ball stops here without being erased or moved.
           if (!Collision())
               return false;
            
            x = point.X + direction.HorizontalState;
            y = point.Y + direction.VerticalState;
            // A block that a bounce turned the ball towards is met by the next Collision, not stepped
            // into; the cell is clamped as Collision's look-ahead is.
            if (From.Map[Math.Clamp(x, 0, From.Width - 1), Math.Clamp(y, 0, From.Height - 1)] == 2)
                return true;
            // Erases the old cell before the position changes; Collision has already clamped point
            // into the grid.
            Clear();
            point.X = x;
            point.Y = y;
            // A step off the grid is stored but neither drawn nor marked; the next Collision pulls
            // it back in at that wall.
            if (point.X >= 0 && point.X < From.Width && point.Y >= 0 && point.Y < From.Height)
            {
                From.Map[point.X, point.Y] = 1;
                System.Console.SetCursorPosition(From.Left + 2 + 2 * (x), From.Top + 1 + y);
                System.Console.Write(shape);
            }

            return true;
        }

        /// <summary>
        /// 清除轨迹
        /// </summary>
        public void ClearPath()
        {
            // Erases screen rows maxIndex + 1 through From.Height - 2, rows 5 to 18 with the
            // defaults, leaving the top rows and the paddle row; the map itself is not changed.
            for (int i = maxIndex + 1; i < From.Height - 1; i++)
            {
                for (int j = 0; j < From.Width; j++)
                {
                    System.Console.SetCursorPosition(From.Left + 2 + 2 * j, From.Top + 1 + i);
                    System.Console.Write("  ");
                    
                  
                }


            }
        
        
        }



        
    }
}
