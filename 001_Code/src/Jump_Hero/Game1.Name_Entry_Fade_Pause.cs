/*
 * Handles the end of a run and some shared screen plumbing: highscore and medal recording with
 * on-screen name entry, the running score text and its spoken milestones, slow-motion shutdown,
 * the fade that switches game states, pausing and resuming audio, and queued message boxes.
 * Highscores_Name_Entry and Error_Show open asynchronous Guide dialogs and keep their progress in
 * the Highscore and Error fields. They return early until the dialog's result reports IsCompleted,
 * so they must be called again on later updates. FadeTo only records a target; FadeScreen moves
 * Fade one step per call, swaps State and runs that state's init at the peak, then fades back
 * down. SaveGameRequested links these: name entry sets it to 30, and FadeScreen does nothing while
 * it is non-zero.
 */
#region Using Statements +
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

#endregion


namespace Jump_Hero
{    
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Decides whether the finished run's Score enters the table for the current Track_Num and
        /// Mode, then prompts for a name, inserts the entry, saves improved medals and leaves the
        /// screen. It works as a small state machine over Highscore.Keyboard_Result, Entered and
        /// New. With a qualifying score, the first call sets Entered and New and opens the
        /// keyboard. Later calls wait for it, the completing call inserts the score and clears
        /// Keyboard_Result, and the call after that saves and fades out. Without a qualifying
        /// score, the first call saves medals if they improved and fades out at once.
        /// </summary>
        private void Highscores_Name_Entry()
        {
            // New is recomputed only while no keyboard dialog is pending. Once a dialog is open,
            // New keeps its true value across calls, so the wait and insert branches below keep
            // running.
            if (Highscore.Keyboard_Result == null)
            {
                Highscore.New = false;

                // Entered stops the qualification test from running again after a score has been
                // accepted. Because of this, the call after name entry falls through to the save
                // branch instead of prompting a second time.
                if (Highscore.Entered == false)
                {
                    // Each table is kept in descending order, so its last element is the lowest
                    // score still listed, and beating it strictly is enough to enter. Example: if
                    // the Normal table for track 2 ends with 5000, a Score of 5001 qualifies and
                    // 5000 does not. Only track numbers 0 to 5 have tables here; any other
                    // Track_Num never qualifies.
                    if (

                    (Track_Num == 0 && Mode == GameMode.Normal && Score > Highscore.Score_Perception_Normal[Highscore.Score_Perception_Normal.Length - 1].Score) ||
                    (Track_Num == 0 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Perception_3Lives[Highscore.Score_Perception_3Lives.Length - 1].Score) ||
                    (Track_Num == 0 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Perception_SuddenDeath[Highscore.Score_Perception_SuddenDeath.Length - 1].Score) ||

                    (Track_Num == 1 && Mode == GameMode.Normal && Score > Highscore.Score_PsyFi_Normal[Highscore.Score_PsyFi_Normal.Length - 1].Score) ||
                    (Track_Num == 1 && Mode == GameMode.Three_Lives && Score > Highscore.Score_PsyFi_3Lives[Highscore.Score_PsyFi_3Lives.Length - 1].Score) ||
                    (Track_Num == 1 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_PsyFi_SuddenDeath[Highscore.Score_PsyFi_SuddenDeath.Length - 1].Score) ||

                    (Track_Num == 2 && Mode == GameMode.Normal && Score > Highscore.Score_TechnikalSupport_Normal[Highscore.Score_TechnikalSupport_Normal.Length - 1].Score) ||
                    (Track_Num == 2 && Mode == GameMode.Three_Lives && Score > Highscore.Score_TechnikalSupport_3Lives[Highscore.Score_TechnikalSupport_3Lives.Length - 1].Score) ||
                    (Track_Num == 2 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_TechnikalSupport_SuddenDeath[Highscore.Score_TechnikalSupport_SuddenDeath.Length - 1].Score) ||

                    (Track_Num == 3 && Mode == GameMode.Normal && Score > Highscore.Score_Pacemaker_Normal[Highscore.Score_Pacemaker_Normal.Length - 1].Score) ||
                    (Track_Num == 3 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Pacemaker_3Lives[Highscore.Score_Pacemaker_3Lives.Length - 1].Score) ||
                    (Track_Num == 3 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Pacemaker_SuddenDeath[Highscore.Score_Pacemaker_SuddenDeath.Length - 1].Score) ||

                    (Track_Num == 4 && Mode == GameMode.Normal && Score > Highscore.Score_Overdrive_Normal[Highscore.Score_Overdrive_Normal.Length - 1].Score) ||
                    (Track_Num == 4 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Overdrive_3Lives[Highscore.Score_Overdrive_3Lives.Length - 1].Score) ||
                    (Track_Num == 4 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Overdrive_SuddenDeath[Highscore.Score_Overdrive_SuddenDeath.Length - 1].Score) ||

                    (Track_Num == 5 && Mode == GameMode.Normal && Score > Highscore.Score_Doomed_Normal[Highscore.Score_Doomed_Normal.Length - 1].Score) ||
                    (Track_Num == 5 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Doomed_3Lives[Highscore.Score_Doomed_3Lives.Length - 1].Score) ||
                    (Track_Num == 5 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Doomed_SuddenDeath[Highscore.Score_Doomed_SuddenDeath.Length - 1].Score))

                    {
                        Highscore.Entered = true;
                        Highscore.New = true;
                    }
                }
            }

            // Medals are compared by their totals over eight slots: the saved row
            // Medals[Track_Num, *] against this run's Man.Medals.
            bool Medals_New = false;
            int Medals_Total_Saved = 0;
            int Medals_Total_Run = 0;

            for (int i = 0; i < 8; i++)
            {
                Medals_Total_Saved += Medals[Track_Num, i];
                Medals_Total_Run += Man.Medals[i];
            }

            // Example: saved {1,1,0,0,0,0,0,0} totals 2 and a run of {0,0,1,1,1,0,0,0} totals 3,
            // so Medals_New is true. The whole saved row is then replaced slot by slot with the
            // run's values, even slots where the run scored lower.
            if (Medals_Total_Run > Medals_Total_Saved) Medals_New = true;

            // Saving happens in two cases. The first is the call right after a name was entered,
            // where New was reset to false and Entered is still true. The second is a run with no
            // highscore but a larger medal total. Entered is cleared so this branch runs only once
            // per entry.
            if ((Highscore.New == false && Highscore.Entered) || (Highscore.New == false && Highscore.Entered == false && Medals_New))
            {
                for (int i = 0; i < 8; i++)
                    Medals[Track_Num, i] = Man.Medals[i];

                Highscore.Entered = false;
                // A non-zero SaveGameRequested holds FadeScreen still, so the fade started below
                // waits until this value is brought back to 0.
                SaveGameRequested = 30;
            }
            
            if (Highscore.New)
            {
                // A null handle here means no dialog has been opened yet for this entry.
                if (Highscore.Keyboard_Result == null)
                {
                    try
                    {
                        // The suggested name is the signed-in gamertag for the primary pad, or
                        // "Player " followed by the pad number, for example "Player 0".
                        if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null)
                            Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", "Player " + Primary_Pad, null, null);
                        else
                            Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag, null, null);
                    }
                    catch
                    {
                        // If the dialog cannot be opened, Entered is cleared while New stays true,
                        // so this call skips the fade. On the next call New is reset, the score
                        // qualifies again and the prompt is retried.
                        Highscore.Entered = false;
                    }
                }
                else
                {
                    // Until the player confirms or cancels, nothing further happens in this branch
                    // and the method is simply called again later.
                    if (Highscore.Keyboard_Result.IsCompleted == true)
                    {
                        string name = Guide.EndShowKeyboardInput(Highscore.Keyboard_Result);

                        // When no text comes back, the same default that was offered in the prompt
                        // is stored instead.
                        if (name == null)
                        {
                            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null)
                                name = "Player " + Primary_Pad;
                            else
                                name = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;
                        }

                        // Names are cut to their first 15 characters, so a 20-character entry
                        // keeps only characters 0 to 14.
                        if (name.Length > 15)
                            name = name.Remove(15, name.Length - 15);

                        // Each block below handles one track and mode pair, and at most one of
                        // them matches. The lowest entry is overwritten with the new name and
                        // score. The table is then copied into a list, sorted and written back, so
                        // it stays in descending order. The test is repeated against the table as
                        // it is now, not as it was when the prompt opened.
                        if (Track_Num == 0 && Mode == GameMode.Normal && Score > Highscore.Score_Perception_Normal[Highscore.Score_Perception_Normal.Length - 1].Score)
                        {
                            Highscore.Score_Perception_Normal[Highscore.Score_Perception_Normal.Length - 1].Name = name;
                            Highscore.Score_Perception_Normal[Highscore.Score_Perception_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_Perception_Normal[i]);

                            // The comparer compares s2 with s1, which gives descending order.
                            // Example: a table 900, 700, 500, 400 whose last slot became 650 sorts
                            // to 900, 700, 650, 500. List.Sort is not stable, so entries with
                            // equal scores may swap their relative order.
                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
                                Highscore.Score_Perception_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 0 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Perception_3Lives[Highscore.Score_Perception_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_Perception_3Lives[Highscore.Score_Perception_3Lives.Length - 1].Name = name;
                            Highscore.Score_Perception_3Lives[Highscore.Score_Perception_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_Perception_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
                                Highscore.Score_Perception_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 0 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Perception_SuddenDeath[Highscore.Score_Perception_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_Perception_SuddenDeath[Highscore.Score_Perception_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_Perception_SuddenDeath[Highscore.Score_Perception_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_Perception_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
                                Highscore.Score_Perception_SuddenDeath[i] = score_compare[i];
                        }

                        if (Track_Num == 1 && Mode == GameMode.Normal && Score > Highscore.Score_PsyFi_Normal[Highscore.Score_PsyFi_Normal.Length - 1].Score)
                        {
                            Highscore.Score_PsyFi_Normal[Highscore.Score_PsyFi_Normal.Length - 1].Name = name;
                            Highscore.Score_PsyFi_Normal[Highscore.Score_PsyFi_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_PsyFi_Normal[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
                                Highscore.Score_PsyFi_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 1 && Mode == GameMode.Three_Lives && Score > Highscore.Score_PsyFi_3Lives[Highscore.Score_PsyFi_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_PsyFi_3Lives[Highscore.Score_PsyFi_3Lives.Length - 1].Name = name;
                            Highscore.Score_PsyFi_3Lives[Highscore.Score_PsyFi_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_PsyFi_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
                                Highscore.Score_PsyFi_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 1 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_PsyFi_SuddenDeath[Highscore.Score_PsyFi_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_PsyFi_SuddenDeath[Highscore.Score_PsyFi_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_PsyFi_SuddenDeath[Highscore.Score_PsyFi_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_PsyFi_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
                                Highscore.Score_PsyFi_SuddenDeath[i] = score_compare[i];
                        }

                        if (Track_Num == 2 && Mode == GameMode.Normal && Score > Highscore.Score_TechnikalSupport_Normal[Highscore.Score_TechnikalSupport_Normal.Length - 1].Score)
                        {
                            Highscore.Score_TechnikalSupport_Normal[Highscore.Score_TechnikalSupport_Normal.Length - 1].Name = name;
                            Highscore.Score_TechnikalSupport_Normal[Highscore.Score_TechnikalSupport_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_TechnikalSupport_Normal[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
                                Highscore.Score_TechnikalSupport_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 2 && Mode == GameMode.Three_Lives && Score > Highscore.Score_TechnikalSupport_3Lives[Highscore.Score_TechnikalSupport_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_TechnikalSupport_3Lives[Highscore.Score_TechnikalSupport_3Lives.Length - 1].Name = name;
                            Highscore.Score_TechnikalSupport_3Lives[Highscore.Score_TechnikalSupport_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_TechnikalSupport_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
                                Highscore.Score_TechnikalSupport_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 2 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_TechnikalSupport_SuddenDeath[Highscore.Score_TechnikalSupport_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_TechnikalSupport_SuddenDeath[Highscore.Score_TechnikalSupport_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_TechnikalSupport_SuddenDeath[Highscore.Score_TechnikalSupport_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_TechnikalSupport_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
                                Highscore.Score_TechnikalSupport_SuddenDeath[i] = score_compare[i];
                        }

                        if (Track_Num == 3 && Mode == GameMode.Normal && Score > Highscore.Score_Pacemaker_Normal[Highscore.Score_Pacemaker_Normal.Length - 1].Score)
                        {
                            Highscore.Score_Pacemaker_Normal[Highscore.Score_Pacemaker_Normal.Length - 1].Name = name;
                            Highscore.Score_Pacemaker_Normal[Highscore.Score_Pacemaker_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_Pacemaker_Normal[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
                                Highscore.Score_Pacemaker_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 3 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Pacemaker_3Lives[Highscore.Score_Pacemaker_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_Pacemaker_3Lives[Highscore.Score_Pacemaker_3Lives.Length - 1].Name = name;
                            Highscore.Score_Pacemaker_3Lives[Highscore.Score_Pacemaker_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_Pacemaker_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
                                Highscore.Score_Pacemaker_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 3 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Pacemaker_SuddenDeath[Highscore.Score_Pacemaker_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_Pacemaker_SuddenDeath[Highscore.Score_Pacemaker_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_Pacemaker_SuddenDeath[Highscore.Score_Pacemaker_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_Pacemaker_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
                                Highscore.Score_Pacemaker_SuddenDeath[i] = score_compare[i];
                        }

                        if (Track_Num == 4 && Mode == GameMode.Normal && Score > Highscore.Score_Overdrive_Normal[Highscore.Score_Overdrive_Normal.Length - 1].Score)
                        {
                            Highscore.Score_Overdrive_Normal[Highscore.Score_Overdrive_Normal.Length - 1].Name = name;
                            Highscore.Score_Overdrive_Normal[Highscore.Score_Overdrive_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_Overdrive_Normal[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
                                Highscore.Score_Overdrive_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 4 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Overdrive_3Lives[Highscore.Score_Overdrive_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_Overdrive_3Lives[Highscore.Score_Overdrive_3Lives.Length - 1].Name = name;
                            Highscore.Score_Overdrive_3Lives[Highscore.Score_Overdrive_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_Overdrive_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
                                Highscore.Score_Overdrive_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 4 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Overdrive_SuddenDeath[Highscore.Score_Overdrive_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_Overdrive_SuddenDeath[Highscore.Score_Overdrive_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_Overdrive_SuddenDeath[Highscore.Score_Overdrive_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_Overdrive_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
                                Highscore.Score_Overdrive_SuddenDeath[i] = score_compare[i];
                        }

                        if (Track_Num == 5 && Mode == GameMode.Normal && Score > Highscore.Score_Doomed_Normal[Highscore.Score_Doomed_Normal.Length - 1].Score)
                        {
                            Highscore.Score_Doomed_Normal[Highscore.Score_Doomed_Normal.Length - 1].Name = name;
                            Highscore.Score_Doomed_Normal[Highscore.Score_Doomed_Normal.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
                                score_compare.Add(Highscore.Score_Doomed_Normal[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
                                Highscore.Score_Doomed_Normal[i] = score_compare[i];
                        }

                        if (Track_Num == 5 && Mode == GameMode.Three_Lives && Score > Highscore.Score_Doomed_3Lives[Highscore.Score_Doomed_3Lives.Length - 1].Score)
                        {
                            Highscore.Score_Doomed_3Lives[Highscore.Score_Doomed_3Lives.Length - 1].Name = name;
                            Highscore.Score_Doomed_3Lives[Highscore.Score_Doomed_3Lives.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
                                score_compare.Add(Highscore.Score_Doomed_3Lives[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
                                Highscore.Score_Doomed_3Lives[i] = score_compare[i];
                        }

                        if (Track_Num == 5 && Mode == GameMode.Sudden_Death && Score > Highscore.Score_Doomed_SuddenDeath[Highscore.Score_Doomed_SuddenDeath.Length - 1].Score)
                        {
                            Highscore.Score_Doomed_SuddenDeath[Highscore.Score_Doomed_SuddenDeath.Length - 1].Name = name;
                            Highscore.Score_Doomed_SuddenDeath[Highscore.Score_Doomed_SuddenDeath.Length - 1].Score = Score;

                            List<score> score_compare = new List<score>();

                            for (int i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
                                score_compare.Add(Highscore.Score_Doomed_SuddenDeath[i]);

                            score_compare.Sort((s1, s2) => s2.Score.CompareTo(s1.Score));

                            for (int i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
                                Highscore.Score_Doomed_SuddenDeath[i] = score_compare[i];
                        }

                        // Clearing the handle sends the next call through the Keyboard_Result ==
                        // null path, which resets New and reaches the save branch.
                        Highscore.Keyboard_Result = null;
                    }
                }
            }

            // Leaves name entry when no new entry is pending or a save was just requested. Title
            // music restarts; the volume is set to 0.2 only when Music_Is_On, and is otherwise
            // left as it was.
            if (Highscore.New == false || SaveGameRequested == 30)
            {
                MediaPlayer.Play(Music_Title);

                if (Music_Is_On == true)
                    MediaPlayer.Volume = 0.2f;

                // After a tutorial run, both voice cues are stopped and replaced with fresh cues
                // from the sound bank, because a stopped XACT cue cannot be played again, and the
                // game fades to the title. Otherwise it fades to Play, which runs Init_Level.
                if (Tutorial.Active)
                {
                    VoiceCue.Stop(AudioStopOptions.Immediate);
                    VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");

                    VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                    VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                    FadeTo(state.Title);
                }
                else
                    FadeTo(state.Play);

                X_Pressed = true;
            }
        }
        /// <summary>
        /// Adds value to Score and refreshes everything derived from it: the leader announcement,
        /// the seven-digit display text, the spoken milestones and the player's best. Nothing
        /// changes while Nemesis is active. In practice mode only a value of 0 gets through, which
        /// refreshes the display without changing the score.
        /// </summary>
        private void Update_Score_Display(int value)
        {
            if (Nemesis.Active == false && (value == 0 || Builder.Practice == false))
            {
                // The leader effect fires only when this addition crosses Leader_Score from below.
                // Example: with a leader of 5000, Score 4800 and value 300 give 5100 and fire the
                // effect. A Score already at 5000 or above, or a total landing exactly on 5000,
                // does not.
                if (Score < Leader_Score && Score + value > Leader_Score)
                {
                    Wow_Init("YOU ARE THE NEW LEADER", 10);

                    // Sixteen lights spaced 22.5 degrees apart cover a full circle around (640,
                    // 360).
                    for (int i = 0; i < 16; i++)
                        Light.Add(new light(new Vector2(640, 360), i * 22.5f, Color.White, 1, 0.01f, 120));

                    // The voice line is skipped, not queued, when another voice cue is still
                    // playing.
                    if (VoiceCue.IsPlaying == false)
                        Play_VOW("39_YouAreThe");
                }

                Score += value;

                // Nemesis_Check runs before the clamp, so it sees the raw sum.
                Nemesis_Check();

                // The clamp keeps Score between 0 and 9999999, so it never needs more than seven
                // digits and never has a minus sign; the padding below depends on both.
                Score = (int)MathHelper.Clamp(Score, 0, 9999999);

                string score_display = Score.ToString();
                int score_length = score_display.Length;

                // Zero-pads to seven characters by cutting as many zeros as the score has digits.
                // Example: 4321 has 4 digits, so "0000000" loses its last 4 to give "000", and
                // appending yields "0004321".
                Man.Score_Display = "0000000";
                Man.Score_Display = Man.Score_Display.Remove(Man.Score_Display.Length - score_length, score_length);
                Man.Score_Display += score_display;

                // Score_Say is the next value to announce. Each call announces it at most once and
                // then raises it by 10000, so a large jump catches up over several calls.
                // Announcements stop once Score_Say reaches 1000000.
                if (Score > Man.Score_Say)
                {
                    if (Man.Score_Say < 1000000)
                    {
                        // Example: Score_Say 120000 gives hundreds 1 and queues "vo100". Thousands
                        // is (120000 - 100000) / 1000 = 20, which queues "vo20", then "vothousand"
                        // is queued and Score_Say becomes 130000. For 50000 no hundreds cue is
                        // added, and for 100000 the thousands cue is skipped because it is 0.
                        int hundreds = Man.Score_Say / 100000;

                        if (Man.Score_Say >= 100000 && Man.Score_Say <= 1000000)
                            Say_Cue.Add("vo" + (hundreds * 100));

                        int thousands = (Man.Score_Say - (hundreds * 100000)) / 1000;

                        if (thousands > 0)
                            Say_Cue.Add("vo" + thousands);

                        Say_Cue.Add("vothousand");

                        Man.Score_Say += 10000;
                    }
                }

                // Score_Best is kept per player and only ever rises here.
                if (Score > Score_Best[Current_Player])
                    Score_Best[Current_Player] = Score;
            }
        }
        /// <summary>
        /// Ends slow motion at once. Builder's slow-motion flags and counters are reset, with
        /// Slo_Skip set back to Slo_Speed, the score target row returns to 91, and the man takes
        /// his slow-motion position. The slow-motion cue is stopped and a fresh one is fetched,
        /// because a stopped cue cannot be started again and the next slow motion needs a playable
        /// cue.
        /// </summary>
        private void Turn_Slo_Mo_Off()
        {
            Builder.Slo_On = false;
            Builder.Slo_Skip = Builder.Slo_Speed;
            Builder.Slo_Wait_Max = 0;
            Builder.Slo_Mo_Buffer = 0;

            Builder.Score_Y_Target = 91;
            Man.Position = Man.Position_Slow;

            Slo_Sound.Stop(AudioStopOptions.Immediate);
            Slo_Sound = MySoundBank.GetCue("slo_mo");
        }
        /// <summary>
        /// Starts a fade toward next_state. Fade_Target is set to Fade_Speed, so Fade_Speed is the
        /// number of FadeScreen calls the fade-out takes at one step each. The state change itself
        /// happens in FadeScreen.
        /// </summary>
        private void FadeTo(state next_state)
        {
            TargetState = next_state;
            Fade_Target = Fade_Speed;
        }
        /// <summary>
        /// Advances the fade by one unit per call. While Fade is below Fade_Target it rises. On
        /// reaching the target, State becomes TargetState, that state's init runs, and Fade_Target
        /// drops to 0 so later calls bring Fade back down. Example with Fade_Speed 30: 30 calls up,
        /// the switch, then 30 calls down. The whole fade is frozen while SaveGameRequested is
        /// non-zero.
        /// </summary>
        private void FadeScreen()
        {
            if (SaveGameRequested == 0)
            {
                if (Fade < Fade_Target)
                {
                    Fade += 1;

                    if (Fade >= Fade_Target)
                    {
                        Fade = Fade_Target;

                        State = TargetState;

                        // Only Title, Select, Play and Highscores have an init here; switching to
                        // any other state changes State alone.
                        if (State == state.Title)
                            Init_Title();

                        if (State == state.Select)
                            Select_Init();

                        if (State == state.Play)
                            Init_Level();

                        if (State == state.Highscores)
                            Highscores_Init();

                        // With Fade_Target now 0, the next call takes the falling branch.
                        Fade_Target = 0;
                    }
                }
                else if (Fade >= Fade_Target)
                {
                    // At rest Fade equals Fade_Target. This step takes it one below and the clamp
                    // puts it back, so Fade stays at 0 between fades.
                    Fade -= 1;

                    if (Fade <= Fade_Target)
                        Fade = Fade_Target;
                }
            }
        }
        /// <summary>
        /// Pauses only the cues that are actually playing, so UnPause_Game resumes only those, and
        /// then sets Pause.
        /// </summary>
        private void Pause_Game()
        {
            if (VoiceCue.IsPlaying)
                VoiceCue.Pause();
            
            if(VoiceOverSecondaryCue.IsPlaying)
                VoiceOverSecondaryCue.Pause();

            player.Pause();

            Pause = true;
        }
        /// <summary>
        /// Resumes the voice cues that were paused and clears both Pause and Guide_Paused.
        /// </summary>
        private void UnPause_Game()
        {
            if (VoiceCue.IsPaused)
                VoiceCue.Resume();
            
            if(VoiceOverSecondaryCue.IsPaused)
                VoiceOverSecondaryCue.Resume();

            // Resuming dismisses whichever of these five tutorial prompts is set, so none of them
            // is still showing after unpausing.
            if (Tutorial.Active && Tutorial.Show_Stunt_Jump) Tutorial.Show_Stunt_Jump = false;
            if (Tutorial.Active && Tutorial.Show_Sky_Bar) Tutorial.Show_Sky_Bar = false;
            if (Tutorial.Active && Tutorial.Show_Hazzard) Tutorial.Show_Hazzard = false;
            if (Tutorial.Active && Tutorial.Show_Roof) Tutorial.Show_Roof = false;
            if (Tutorial.Active && Tutorial.Show_Dive) Tutorial.Show_Dive = false;

            // While slow motion is on, player is left paused, even if it was playing before the
            // pause.
            if (Builder.Slo_On == false)
                if (player.State == MediaState.Paused)
                    player.Resume();

            Pause = false;
            Guide_Paused = false;
        }
        /// <summary>
        /// Queues a message box for Error_Show to open on a later call. Inside this method, the
        /// parameter named player hides the field of the same name.
        /// </summary>
        private void Error_Call(PlayerIndex player, string title, string text, List<string> buttons, MessageBoxIcon alert)
        {
            Error.Player = player;
            Error.Show = true;
            Error.Requested = true;
            Error.Title = title;
            Error.Text = text;
            Error.Buttons = buttons;
            Error.Alert = alert;
        }
        /// <summary>
        /// Drives a queued message box. It opens the box once no Guide is visible and, after the
        /// box completes, acts on the result according to its title, then clears Error.Show.
        /// </summary>
        private void Error_Show()
        {
            if (Error.Show)
            {
                // Only one Guide dialog can be shown at a time, so the box waits while one is
                // visible. If BeginShowMessageBox throws, Requested stays true and the open is
                // retried on the next call.
                if (Guide.IsVisible == false && Error.Requested == true)
                {
                    try
                    {
                        // The box shows Error.Buttons, with button 0 as the default.
                        Error.Result = Guide.BeginShowMessageBox(Error.Player, Error.Title, Error.Text, Error.Buttons, 0, Error.Alert, null, null);
                        Error.Requested = false;
                    }
                    catch { }
                }

                // Error.Result is read only after a successful open, since Requested turns false
                // only at that point.
                if (Error.Requested == false && Error.Result.IsCompleted == true)
                {
                    int? Result;
                    Result = null;

                    // The title string selects how the answer is handled, so changing a title
                    // passed to Error_Call changes its behaviour here.
                    if (Error.Title == "WARNING")
                    {
                        Result = Guide.EndShowMessageBox(Error.Result);

                        if (Result != null)
                        {
                            switch (Result)
                            {
                                // Button 1 on the WARNING box stops all music and voice, replaces
                                // both voice cues with fresh ones, and fades to the title. Any
                                // other button, or a cancelled box, leaves the game as it was.
                                case (1):
                                    {
                                        MediaPlayer.Stop();
                                        player.Stop();

                                        VoiceCue.Stop(AudioStopOptions.Immediate);
                                        VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");

                                        VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                                        VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                                        FadeTo(state.Title);
                                        break;
                                    }
                                default: break;
                            }
                        }
                    }
                    else if (Error.Title == "Select Storage Device" || Error.Title == "Memory Unit Removed")
                    {
                        // For storage boxes the answer is never read. DataLoaded and
                        // StorageDeviceSelected are cleared either way, and a removed memory unit
                        // also sets Error.No_Load.
                        if (Error.Title == "Memory Unit Removed") Error.No_Load = true;
                        DataLoaded = false;
                        StorageDeviceSelected = false;
                    }
                    else
                        Guide.EndShowMessageBox(Error.Result);
                        

                    // Boxes with any other title are ended only to complete the call, and their
                    // answer is ignored. Clearing Show ends handling, so the next Error_Call
                    // starts a new box.
                    Error.Show = false;
                }
            }
        }
    }
}
