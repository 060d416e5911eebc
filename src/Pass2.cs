/*
 * Second level: a 50 ms tick with rows 0 and 2 filled, since only even rows pass the j % 2 test; 2
 * × 30 = 60 blocks, matching its target.
 */
namespace ganme1
{
    public class Pass2 : CommonPass
    {
        public Pass2()
        {
            this.Maxcount = 60;
            this.Interval = 50;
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
                    if (j % 2 == 0)
                    {
                        From.Map[i, j] = 2;
                    }
                }
            }
        }
    }
}
