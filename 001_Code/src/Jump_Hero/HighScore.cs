/*
 * Holds the high-score screen's state: flags for whether it is active and whether a new entry is
 * being entered, column layout values, an async keyboard result, ten display strings, and eighteen
 * ten-slot tables, one for each pairing of six named tracks with three modes (Normal, 3Lives,
 * SuddenDeath).
 */
using System;

namespace Jump_Hero
{
    class highscore
    {
        public bool Active, New, Entered;
        public float Step2, Step3, Step4;
        public float Column2Position, Column3Position, Column4Position;
        public IAsyncResult Keyboard_Result;
        public string[] Display = new string[10];

        public GameMode Mode;
        public track_name Track_Name;

        /// <summary>
        /// Each table's ten elements start null because score is a class, so a score object must be
        /// created before its Name or Score is read.
        /// </summary>
        public score[] Score_Perception_Normal = new score[10];
        public score[] Score_Perception_3Lives = new score[10];
        public score[] Score_Perception_SuddenDeath = new score[10];
        public score[] Score_PsyFi_Normal = new score[10];
        public score[] Score_PsyFi_3Lives = new score[10];
        public score[] Score_PsyFi_SuddenDeath = new score[10];
        public score[] Score_TechnikalSupport_Normal = new score[10];
        public score[] Score_TechnikalSupport_3Lives = new score[10];
        public score[] Score_TechnikalSupport_SuddenDeath = new score[10];
        public score[] Score_Pacemaker_Normal = new score[10];
        public score[] Score_Pacemaker_3Lives = new score[10];
        public score[] Score_Pacemaker_SuddenDeath = new score[10];
        public score[] Score_Overdrive_Normal = new score[10];
        public score[] Score_Overdrive_3Lives = new score[10];
        public score[] Score_Overdrive_SuddenDeath = new score[10];
        public score[] Score_Doomed_Normal = new score[10];
        public score[] Score_Doomed_3Lives = new score[10];
        public score[] Score_Doomed_SuddenDeath = new score[10];

        /// <summary>
        /// Sets only Active, and every other field keeps its default or its initializer.
        /// </summary>
        public highscore(bool active)
        {
            Active = active;
        }
    }
}
