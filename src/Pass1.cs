/*
 * First level: a 90-block target at a 70 ms tick, filling the top three rows across all 30
 * columns, so 3 × 30 = 90 blocks.
 */
namespace ganme1
{
    public class Pass1 : CommonPass
    {
        public Pass1()
        {
            this.Maxcount = 90;
            this.Interval = 70;
           
        }

       
        
      

        /// <summary>
        /// 设置地图格子位置
        /// </summary>
        public override void SetDraw()
        {
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < From.Width; i++)
                {
                    From.Map[i, j] = 2;
                   
                }
            }
        }
        
    }
}
