/*
 * Level setup shared by the three level classes. Their constructors set a block target and a tick
 * interval, and these setters copy both straight into Game's statics. SetDraw then places block
 * cells in From.Map. Start builds the level that matches a PassType, and Detect reports whether
 * any block is left.
 */
namespace ganme1
{
    public enum PassType
    {
        Pass1, Pass2, Pass3
    }

    public class CommonPass
    {
        private int maxcount;

        public int Maxcount
        {
            get { return maxcount; }
            set { maxcount = value;
            Game.Maxcount = maxcount;
            }
        }
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private int interval;

        public int Interval
        {
            get { return interval; }
            set {
                interval = value;
                Game.Interval = interval;
            
            
            }
        }


        /// <summary>
        /// Points added to Game.Score for each destroyed block.
        /// </summary>
        private static int score=1;

        public static int Score
        {
            get { return CommonPass.score; }
            set { CommonPass.score = value; }
        }

        /// <summary>
        /// Number of levels; Game ends the run once its pass index reaches this.
        /// </summary>
        public static int maxpass=3;


        public static  void Start(PassType type)
        {
            // Each level's constructor pushes its settings into Game before SetDraw fills the map.
            if (type == PassType.Pass1)
            {
                new Pass1().SetDraw();       
            }

            if (type == PassType.Pass2)
            {

                new Pass2().SetDraw();
            }

            if (type == PassType.Pass3)
            {
                new Pass3().SetDraw();
            }
        }

        public virtual void SetDraw()
        {
            
        }


        public static bool Detect()
        {
            int count=0;
            // Scans every row except the paddle row From.Height - 1 and returns true when no cell
            // holds a block (2).
            for (int j = 0; j < From.Height - 1; j++)
            {
                for (int i = 0; i < From.Width; i++)
                {
                    if (From.Map[i, j] == 2)
                        count++;
                  
                }
            }

            return count == 0;
        
        }


        
    }
}
