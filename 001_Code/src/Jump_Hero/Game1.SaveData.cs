/*
 * Saves and loads the high-score tables, the medal grid and the LOCKED flag as XML in an XNA
 * storage container. Check_Profile polls LoadData. The first call starts the device selector. A
 * later call, made once the selector is done, opens the container and does one of two things. It
 * either deserializes the file and copies it into the live Highscore, Medals and LOCKED through
 * Load_Set, or it creates an empty file, fills defaults with Create_Set and sets
 * SaveGameRequested. SaveData copies the other way with Save_Set and rewrites the file. Failures
 * show a message through Error_Call, and load failures also return to the title.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;



namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Save_Data_Support

        /// <summary>
        /// This is the snapshot written to XML. It holds eighteen score tables, one for each of six
        /// names times three modes (Normal, 3Lives, SuddenDeath), and six medal rows.
        /// </summary>
        public class SaveGameData
        {
            /// <summary>
            /// Save_Set and Load_Set copy this to and from the game's own LOCKED field.
            /// </summary>
            public bool LOCKED;
            /// <summary>
            /// Each table starts with 10 slots. Load_Set and Save_Set loop up to the length of the
            /// matching Highscore array and index these arrays with the same index, so these arrays
            /// must be at least that long.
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
            /// Medals0 to Medals5 hold rows 0 to 5 of the Medals grid, 8 entries each. This matches
            /// the fixed loop bounds of 6 and 8 used in Create_Set, Load_Set and Save_Set.
            /// </summary>
            public int[] Medals0 = new int[8];
            public int[] Medals1 = new int[8];
            public int[] Medals2 = new int[8];
            public int[] Medals3 = new int[8];
            public int[] Medals4 = new int[8];
            public int[] Medals5 = new int[8];
        }

        #endregion


        /// <summary>
        /// Writes the current state to the save file. It opens the container synchronously, deletes
        /// any old file, fills savegamedata with Save_Set and serializes it. It needs
        /// Storage_Device to have been set by LoadData first. A null device throws on the first
        /// call and ends up in the catch as Save Failed.
        /// </summary>
        void SaveData()
        {
            try
            {
                // Waiting on the handle turns the async open into a blocking call, so the game
                // waits here until the container is available.
                IAsyncResult Device_Result = Storage_Device.BeginOpenContainer(File_Name, null, null);
                Device_Result.AsyncWaitHandle.WaitOne();

                using StorageContainer Device_Container = Storage_Device.EndOpenContainer(Device_Result);
                // The wait handle is closed only after EndOpenContainer has returned the
                // container.
                Device_Result.AsyncWaitHandle.Close();
                // The container is opened under File_Name, and the file inside it is File_Name
                // plus ".sav".
                string Filename = File_Name + ".sav";

                // The old file is deleted before CreateFile, so the new XML fully replaces it and
                // no old bytes are left behind.
                if (Device_Container.FileExists(Filename))
                {
                    Device_Container.DeleteFile(Filename);
                }

                using Stream SS_Stream = Device_Container.CreateFile(Filename);

                XmlSerializer Serialiser = new XmlSerializer(typeof(SaveGameData));
                // Save_Set must run before Serialize so that savegamedata holds the current
                // Highscore tables, Medals and LOCKED rather than the last loaded values.
                Save_Set();

                Serialiser.Serialize(SS_Stream, savegamedata);

                SS_Stream.Close();

                Device_Container.Dispose();
            }
            catch
            {
                // Any exception from opening, deleting, creating or serializing ends here with one
                // Save Failed message for the primary pad. No retry is made.
                Error_Call((PlayerIndex)Primary_Pad, "Save Failed", "Your SAVE file could not be written to your Storage Device", new List<string>() { "Ok" }, Microsoft.Xna.Framework.GamerServices.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Check_Profile calls this once per call until DataLoaded is true. The first call only
        /// starts the device selector. Later calls do nothing until the selector has completed.
        /// Then one call opens the container, loads or creates the save, and sets DataLoaded on
        /// either path, which stops further calls.
        /// </summary>
        void LoadData()
        {
            try
            {
                // StorageDeviceSelected records that the selector has been started, not that the
                // user has picked a device.
                if (!StorageDeviceSelected)
                {
                    // BeginShowSelector returns at once. Its result is collected with
                    // EndShowSelector on a later call.
                    Selector_Result = StorageDevice.BeginShowSelector((PlayerIndex)Primary_Pad, null, null);
                    StorageDeviceSelected = true;
                }
                else
                {
                    // While the selector is still showing, this call returns without doing
                    // anything.
                    if (Selector_Result.IsCompleted)
                    {
                        // EndShowSelector is called only while no device is held, so a device that
                        // was already obtained is reused.
                        if (Storage_Device == null)
                        {
                            // If this gives null, the next line throws while Container_Result is
                            // still null, and the catch reports it as Load Cancelled.
                            Storage_Device = StorageDevice.EndShowSelector(Selector_Result);
                        }

                        // Container_Result and Storage_Container are fields. The catch tests which
                        // of them is still null to choose its message, so they must be assigned in
                        // this order.
                        Container_Result = Storage_Device.BeginOpenContainer(File_Name, null, null);
                        // This blocks until the container has opened.
                        Container_Result.AsyncWaitHandle.WaitOne();
                        Storage_Container = Storage_Device.EndOpenContainer(Container_Result);
                        Container_Result.AsyncWaitHandle.Close();

                        string Filename = File_Name + ".sav";

                        // There is no save yet. The code creates the file, fills defaults with
                        // Create_Set, and sets SaveGameRequested instead of writing the data now.
                        if (!Storage_Container.FileExists(Filename))
                        {
                            // The file is created and closed straight away, so it stays empty
                            // after this call.
                            Stream Stream = Storage_Container.CreateFile(Filename);
                            Stream.Close();

                            Create_Set();
                            // The data is not written in this call. SaveGameRequested is set to
                            // 30, and SaveData opens its own container when it runs.
                            SaveGameRequested = 30;

                            // The container is disposed on both paths once loading is finished.
                            Storage_Container.Dispose();
                            DataLoaded = true;
                        }
                        else
                        {
                            using Stream Stream = Storage_Container.OpenFile(Filename, FileMode.Open);

                            XmlSerializer Deserialiser = new XmlSerializer(typeof(SaveGameData));
                            // Deserialize replaces savegamedata as a whole, arrays included, with
                            // whatever the file holds. Malformed XML throws here and is reported
                            // as Save Corrupt.
                            savegamedata = (SaveGameData)Deserialiser.Deserialize(Stream);

                            // Load_Set copies the loaded data into the live state. If the file's
                            // score arrays are shorter than the Highscore arrays, or a medal row
                            // has fewer than 8 entries, indexing throws. Storage_Container is
                            // already set at that point, so the catch reports it as Save Corrupt.
                            Load_Set();

                            Stream.Close();

                            Storage_Container.Dispose();
                            DataLoaded = true;
                        }
                    }
                }
            }
            catch
            {
                // The message depends on how far loading got. A null Container_Result means the
                // failure came before the container open began. A null Storage_Container means the
                // open itself failed. Anything else means the failure came after opening, while
                // reading, deserializing or copying.
                if (Container_Result == null)
                {
                    Error_Call((PlayerIndex)Primary_Pad, "Load Cancelled", "A Storage Device is required to play this game", new List<string>() { "Ok" }, Microsoft.Xna.Framework.GamerServices.MessageBoxIcon.Warning);
                }
                else
                {
                    if (Storage_Container == null)
                    {
                        Error_Call((PlayerIndex)Primary_Pad, "Load Interrupted", "The Storage Device was removed while loading", new List<string>() { "Ok" }, Microsoft.Xna.Framework.GamerServices.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Error_Call((PlayerIndex)Primary_Pad, "Save Corrupt", "Your SAVE file may have become corrupted.  Return to the Dashboard and delete " + File_Name + " from your Storage Device", new List<string>() { "Ok" }, Microsoft.Xna.Framework.GamerServices.MessageBoxIcon.Warning);
                    }
                }
                // The container is disposed only if one was actually opened.
                if (Storage_Container != null) Storage_Container.Dispose();

                // Setting Press_Start stops Check_Profile from calling LoadData again, because
                // Check_Profile runs only while Press_Start is false.
                Press_Start = true;
                FadeTo(state.Title);
            }
        }

        /// <summary>
        /// Sets the live defaults for a new save. Every slot of all eighteen Highscore tables gets
        /// the name "........" and a score of 0, all 6 by 8 medal entries become 0, and LOCKED
        /// becomes true. It writes only to the live state. savegamedata is filled later, when
        /// SaveData calls Save_Set. Unlike Load_Set, it does not call Highscores_Init.
        /// </summary>
        void Create_Set()
        {
            int i = 0;

            for (i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
            {
                Highscore.Score_Perception_Normal[i].Name = "........";
                Highscore.Score_Perception_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
            {
                Highscore.Score_Perception_3Lives[i].Name = "........";
                Highscore.Score_Perception_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
            {
                Highscore.Score_Perception_SuddenDeath[i].Name = "........";
                Highscore.Score_Perception_SuddenDeath[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
            {
                Highscore.Score_PsyFi_Normal[i].Name = "........";
                Highscore.Score_PsyFi_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
            {
                Highscore.Score_PsyFi_3Lives[i].Name = "........";
                Highscore.Score_PsyFi_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
            {
                Highscore.Score_PsyFi_SuddenDeath[i].Name = "........";
                Highscore.Score_PsyFi_SuddenDeath[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
            {
                Highscore.Score_TechnikalSupport_Normal[i].Name = "........";
                Highscore.Score_TechnikalSupport_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
            {
                Highscore.Score_TechnikalSupport_3Lives[i].Name = "........";
                Highscore.Score_TechnikalSupport_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
            {
                Highscore.Score_TechnikalSupport_SuddenDeath[i].Name = "........";
                Highscore.Score_TechnikalSupport_SuddenDeath[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
            {
                Highscore.Score_Pacemaker_Normal[i].Name = "........";
                Highscore.Score_Pacemaker_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
            {
                Highscore.Score_Pacemaker_3Lives[i].Name = "........";
                Highscore.Score_Pacemaker_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
            {
                Highscore.Score_Pacemaker_SuddenDeath[i].Name = "........";
                Highscore.Score_Pacemaker_SuddenDeath[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
            {
                Highscore.Score_Overdrive_Normal[i].Name = "........";
                Highscore.Score_Overdrive_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
            {
                Highscore.Score_Overdrive_3Lives[i].Name = "........";
                Highscore.Score_Overdrive_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
            {
                Highscore.Score_Overdrive_SuddenDeath[i].Name = "........";
                Highscore.Score_Overdrive_SuddenDeath[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
            {
                Highscore.Score_Doomed_Normal[i].Name = "........";
                Highscore.Score_Doomed_Normal[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
            {
                Highscore.Score_Doomed_3Lives[i].Name = "........";
                Highscore.Score_Doomed_3Lives[i].Score = 0;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
            {
                Highscore.Score_Doomed_SuddenDeath[i].Name = "........";
                Highscore.Score_Doomed_SuddenDeath[i].Score = 0;
            }

            // The bounds of 6 rows and 8 columns match the ones Load_Set and Save_Set use for
            // Medals0 to Medals5.
            for (int x = 0; x < 6; x++)
            {
                for (int y = 0; y < 8; y++)
                {
                    Medals[x, y] = 0;
                }
            }

            // A freshly created save starts with LOCKED set to true.
            LOCKED = true;
        }

        /// <summary>
        /// Copies savegamedata into the live state. It copies each Highscore slot's Name and Score,
        /// then medal rows 0 to 5 into Medals, then LOCKED. The loops are bounded by each Highscore
        /// array's length, so every savegamedata array must be at least that long.
        /// </summary>
        void Load_Set()
        {
            int i = 0;

            for (i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
            {
                Highscore.Score_Perception_Normal[i].Name = savegamedata.Score_Perception_Normal[i].Name;
                Highscore.Score_Perception_Normal[i].Score = savegamedata.Score_Perception_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
            {
                Highscore.Score_Perception_3Lives[i].Name = savegamedata.Score_Perception_3Lives[i].Name;
                Highscore.Score_Perception_3Lives[i].Score = savegamedata.Score_Perception_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
            {
                Highscore.Score_Perception_SuddenDeath[i].Name = savegamedata.Score_Perception_SuddenDeath[i].Name;
                Highscore.Score_Perception_SuddenDeath[i].Score = savegamedata.Score_Perception_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
            {
                Highscore.Score_PsyFi_Normal[i].Name = savegamedata.Score_PsyFi_Normal[i].Name;
                Highscore.Score_PsyFi_Normal[i].Score = savegamedata.Score_PsyFi_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
            {
                Highscore.Score_PsyFi_3Lives[i].Name = savegamedata.Score_PsyFi_3Lives[i].Name;
                Highscore.Score_PsyFi_3Lives[i].Score = savegamedata.Score_PsyFi_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
            {
                Highscore.Score_PsyFi_SuddenDeath[i].Name = savegamedata.Score_PsyFi_SuddenDeath[i].Name;
                Highscore.Score_PsyFi_SuddenDeath[i].Score = savegamedata.Score_PsyFi_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
            {
                Highscore.Score_TechnikalSupport_Normal[i].Name = savegamedata.Score_TechnikalSupport_Normal[i].Name;
                Highscore.Score_TechnikalSupport_Normal[i].Score = savegamedata.Score_TechnikalSupport_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
            {
                Highscore.Score_TechnikalSupport_3Lives[i].Name = savegamedata.Score_TechnikalSupport_3Lives[i].Name;
                Highscore.Score_TechnikalSupport_3Lives[i].Score = savegamedata.Score_TechnikalSupport_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
            {
                Highscore.Score_TechnikalSupport_SuddenDeath[i].Name = savegamedata.Score_TechnikalSupport_SuddenDeath[i].Name;
                Highscore.Score_TechnikalSupport_SuddenDeath[i].Score = savegamedata.Score_TechnikalSupport_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
            {
                Highscore.Score_Pacemaker_Normal[i].Name = savegamedata.Score_Pacemaker_Normal[i].Name;
                Highscore.Score_Pacemaker_Normal[i].Score = savegamedata.Score_Pacemaker_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
            {
                Highscore.Score_Pacemaker_3Lives[i].Name = savegamedata.Score_Pacemaker_3Lives[i].Name;
                Highscore.Score_Pacemaker_3Lives[i].Score = savegamedata.Score_Pacemaker_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
            {
                Highscore.Score_Pacemaker_SuddenDeath[i].Name = savegamedata.Score_Pacemaker_SuddenDeath[i].Name;
                Highscore.Score_Pacemaker_SuddenDeath[i].Score = savegamedata.Score_Pacemaker_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
            {
                Highscore.Score_Overdrive_Normal[i].Name = savegamedata.Score_Overdrive_Normal[i].Name;
                Highscore.Score_Overdrive_Normal[i].Score = savegamedata.Score_Overdrive_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
            {
                Highscore.Score_Overdrive_3Lives[i].Name = savegamedata.Score_Overdrive_3Lives[i].Name;
                Highscore.Score_Overdrive_3Lives[i].Score = savegamedata.Score_Overdrive_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
            {
                Highscore.Score_Overdrive_SuddenDeath[i].Name = savegamedata.Score_Overdrive_SuddenDeath[i].Name;
                Highscore.Score_Overdrive_SuddenDeath[i].Score = savegamedata.Score_Overdrive_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
            {
                Highscore.Score_Doomed_Normal[i].Name = savegamedata.Score_Doomed_Normal[i].Name;
                Highscore.Score_Doomed_Normal[i].Score = savegamedata.Score_Doomed_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
            {
                Highscore.Score_Doomed_3Lives[i].Name = savegamedata.Score_Doomed_3Lives[i].Name;
                Highscore.Score_Doomed_3Lives[i].Score = savegamedata.Score_Doomed_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
            {
                Highscore.Score_Doomed_SuddenDeath[i].Name = savegamedata.Score_Doomed_SuddenDeath[i].Name;
                Highscore.Score_Doomed_SuddenDeath[i].Score = savegamedata.Score_Doomed_SuddenDeath[i].Score;
            }

            // Medals0 goes to row 0 of Medals, and so on through Medals5 to row 5. Each row copies
            // 8 columns.
            int j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[0, j] = savegamedata.Medals0[j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[1, j] = savegamedata.Medals1[j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[2, j] = savegamedata.Medals2[j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[3, j] = savegamedata.Medals3[j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[4, j] = savegamedata.Medals4[j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                Medals[5, j] = savegamedata.Medals5[j];
            }

            // LOCKED is restored from the file once all the tables and medals are in place.
            LOCKED = savegamedata.LOCKED;

            // Highscores_Init runs last, after the tables, medals and LOCKED have been copied, so
            // it sees the loaded values.
            Highscores_Init();
        }

        /// <summary>
        /// This is the reverse of Load_Set, and SaveData calls it right before serializing. It
        /// writes into the existing elements of the savegamedata arrays rather than replacing the
        /// arrays. Each array must therefore be at least as long as its Highscore array: 10 from
        /// the field initializers, or whatever length the last Deserialize produced.
        /// </summary>
        void Save_Set()
        {
            int i = 0;

            for (i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
            {
                savegamedata.Score_Perception_Normal[i].Name = Highscore.Score_Perception_Normal[i].Name;
                savegamedata.Score_Perception_Normal[i].Score = Highscore.Score_Perception_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
            {
                savegamedata.Score_Perception_3Lives[i].Name = Highscore.Score_Perception_3Lives[i].Name;
                savegamedata.Score_Perception_3Lives[i].Score = Highscore.Score_Perception_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
            {
                savegamedata.Score_Perception_SuddenDeath[i].Name = Highscore.Score_Perception_SuddenDeath[i].Name;
                savegamedata.Score_Perception_SuddenDeath[i].Score = Highscore.Score_Perception_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
            {
                savegamedata.Score_PsyFi_Normal[i].Name = Highscore.Score_PsyFi_Normal[i].Name;
                savegamedata.Score_PsyFi_Normal[i].Score = Highscore.Score_PsyFi_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
            {
                savegamedata.Score_PsyFi_3Lives[i].Name = Highscore.Score_PsyFi_3Lives[i].Name;
                savegamedata.Score_PsyFi_3Lives[i].Score = Highscore.Score_PsyFi_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
            {
                savegamedata.Score_PsyFi_SuddenDeath[i].Name = Highscore.Score_PsyFi_SuddenDeath[i].Name;
                savegamedata.Score_PsyFi_SuddenDeath[i].Score = Highscore.Score_PsyFi_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
            {
                savegamedata.Score_TechnikalSupport_Normal[i].Name = Highscore.Score_TechnikalSupport_Normal[i].Name;
                savegamedata.Score_TechnikalSupport_Normal[i].Score = Highscore.Score_TechnikalSupport_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
            {
                savegamedata.Score_TechnikalSupport_3Lives[i].Name = Highscore.Score_TechnikalSupport_3Lives[i].Name;
                savegamedata.Score_TechnikalSupport_3Lives[i].Score = Highscore.Score_TechnikalSupport_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
            {
                savegamedata.Score_TechnikalSupport_SuddenDeath[i].Name = Highscore.Score_TechnikalSupport_SuddenDeath[i].Name;
                savegamedata.Score_TechnikalSupport_SuddenDeath[i].Score = Highscore.Score_TechnikalSupport_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
            {
                savegamedata.Score_Pacemaker_Normal[i].Name = Highscore.Score_Pacemaker_Normal[i].Name;
                savegamedata.Score_Pacemaker_Normal[i].Score = Highscore.Score_Pacemaker_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
            {
                savegamedata.Score_Pacemaker_3Lives[i].Name = Highscore.Score_Pacemaker_3Lives[i].Name;
                savegamedata.Score_Pacemaker_3Lives[i].Score = Highscore.Score_Pacemaker_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
            {
                savegamedata.Score_Pacemaker_SuddenDeath[i].Name = Highscore.Score_Pacemaker_SuddenDeath[i].Name;
                savegamedata.Score_Pacemaker_SuddenDeath[i].Score = Highscore.Score_Pacemaker_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
            {
                savegamedata.Score_Overdrive_Normal[i].Name = Highscore.Score_Overdrive_Normal[i].Name;
                savegamedata.Score_Overdrive_Normal[i].Score = Highscore.Score_Overdrive_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
            {
                savegamedata.Score_Overdrive_3Lives[i].Name = Highscore.Score_Overdrive_3Lives[i].Name;
                savegamedata.Score_Overdrive_3Lives[i].Score = Highscore.Score_Overdrive_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
            {
                savegamedata.Score_Overdrive_SuddenDeath[i].Name = Highscore.Score_Overdrive_SuddenDeath[i].Name;
                savegamedata.Score_Overdrive_SuddenDeath[i].Score = Highscore.Score_Overdrive_SuddenDeath[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
            {
                savegamedata.Score_Doomed_Normal[i].Name = Highscore.Score_Doomed_Normal[i].Name;
                savegamedata.Score_Doomed_Normal[i].Score = Highscore.Score_Doomed_Normal[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
            {
                savegamedata.Score_Doomed_3Lives[i].Name = Highscore.Score_Doomed_3Lives[i].Name;
                savegamedata.Score_Doomed_3Lives[i].Score = Highscore.Score_Doomed_3Lives[i].Score;
            }

            i = 0;

            for (i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
            {
                savegamedata.Score_Doomed_SuddenDeath[i].Name = Highscore.Score_Doomed_SuddenDeath[i].Name;
                savegamedata.Score_Doomed_SuddenDeath[i].Score = Highscore.Score_Doomed_SuddenDeath[i].Score;
            }

            // The two-dimensional Medals grid is split back into the six row arrays, 8 entries per
            // row.
            int j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals0[j] = Medals[0, j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals1[j] = Medals[1, j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals2[j] = Medals[2, j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals3[j] = Medals[3, j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals4[j] = Medals[4, j];
            }

            j = 0;

            for (j = 0; j < 8; j++)
            {
                savegamedata.Medals5[j] = Medals[5, j];
            }

            // LOCKED is copied last. Nothing in the live state changes here, so Highscores_Init is
            // not called.
            savegamedata.LOCKED = LOCKED;
        }

        /// <summary>
        /// This is the per-call gate for profile and storage. It runs only when Uses_Data is true,
        /// Press_Start is false and the state is not Load. If no profile, or a guest profile, is on
        /// Primary_Pad, the game goes back to the title. Otherwise, each call moves LoadData on by
        /// one step until DataLoaded is true. After that, a disconnected storage device also sends
        /// the game back to the title.
        /// </summary>
        void Check_Profile()
        {
            if (Uses_Data && !Press_Start && State != state.Load)
            {
                // A null entry means no profile is signed in on Primary_Pad.
                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null || Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest)
                {
                    // Press_Start is set together with FadeTo, so later calls skip this method
                    // entirely until something clears Press_Start.
                    Press_Start = true;
                    FadeTo(state.Title);

                    // The guest case gets a warning. The signed-out case opens the sign-in guide
                    // instead.
                    if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest)
                    {
                        Error_Call((PlayerIndex)Primary_Pad, "Guest Profile", "This game cannot be played using a GUEST profile.", new List<string>() { "Ok" }, Microsoft.Xna.Framework.GamerServices.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The sign-in guide opens with one pane and does not require an online
                        // profile.
                        Guide.ShowSignIn(1, false);
                    }
                }
                else
                {
                    if (!DataLoaded)
                    {
                        // Each call moves LoadData's polling on by one step: starting the
                        // selector, waiting, then loading or creating the save.
                        LoadData();
                    }
                    else
                    {
                        // DataLoaded is not reset here. Only the device's connection is checked.
                        if (!Storage_Device.IsConnected)
                        {
                            Press_Start = true;
                            FadeTo(state.Title);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the change from trial to full game once. The first call made while
        /// Guide.IsTrialMode is false resets Menu_Selection to 0 and sets I_Bought_The_Game. Later
        /// calls change nothing, because that flag is already set.
        /// </summary>
        void Check_Trial_Mode()
        {
            if (!Guide.IsTrialMode)
            {
                if (!I_Bought_The_Game)
                {
                    Menu_Selection = 0;
                    I_Bought_The_Game = true;
                }
            }
        }



    }
}
