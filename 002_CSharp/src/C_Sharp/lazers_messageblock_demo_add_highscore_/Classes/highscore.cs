using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using System;

namespace The_Jump_Hero
{
    /// <summary>
    /// This Class is Used for the User(Jumper) Defining Their 5 Letter Name for Highscore List.
    /// There are 3 Lists(Game Modes...) for.
    /// </summary>
    public class score
    {
        public string Name;
        public int Score;
    }

    class highscore
    {
        public bool Active, New, Entered;
        public string[] Display = new string[10];
        public float Column2Position, Column3Position, Column4Position;
        public score[] 
                Score_Perception_Normal = new score[10],
                Score_Perception_3Lives = new score[10],
                Score_Perception_SuddenDeath = new score[10],
                Score_PsyFi_Normal = new score[10],
                Score_PsyFi_3Lives = new score[10],
                Score_PsyFi_SuddenDeath = new score[10],
                Score_TechnikalSupport_Normal = new score[10],
                Score_TechnikalSupport_3Lives = new score[10],
                Score_TechnikalSupport_SuddenDeath = new score[10],
                Score_Pacemaker_Normal = new score[10],
                Score_Pacemaker_3Lives = new score[10],
                Score_Pacemaker_SuddenDeath = new score[10],
                Score_Overdrive_Normal = new score[10],
                Score_Overdrive_3Lives = new score[10],
                Score_Overdrive_SuddenDeath = new score[10],
                Score_Doomed_Normal = new score[10],
                Score_Doomed_3Lives = new score[10],
                Score_Doomed_SuddenDeath = new score[10];
        public IAsyncResult Keyboard_Result;
        public mode Mode;
        public track_name Track_Name;

        public highscore(bool active)
        {
            Active = active;
        }
    }
}
