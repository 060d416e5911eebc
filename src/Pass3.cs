/*
 * Third level: three rows of blocks in columns 2 to 27, so 26 × 3 = 78 blocks, at a 50 ms tick.
 */
namespace ganme1
{
    public class Pass3 :CommonPass
    {

        public Pass3()
        {
            this.Maxcount = 78;
            this.Interval = 50;
        }
        public override void SetDraw()
        {
            for (int j = 0; j < 3; j++)
            {
                for (int i = 2; i < From.Width-2; i++)
                {

                    From.Map[i, j] = 2;
                }
            }
        }
    }
}
