/*
 * Loads every texture, song and the video in one pass once a frame countdown runs out, then sets
 * up the game's shared fields: score tables, render targets, title music and per-track settings.
 * Load finishes by calling Init_Game and then asking for a fade to the splash state, so Init_Game
 * and later code can rely on the content already being loaded. Init_Title and Init_Level rebuild
 * the title menu and each level from the textures Load filled in, so neither may run before Load
 * has finished. Play_VO is the single path for starting a voice line, so at most one voice cue
 * plays through VoiceCue at a time.
 */
#region Using Statements
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace Jump_Hero
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>


    public partial class Game1 : Microsoft.Xna.Framework.Game
    {






        #region Textures





        /// <summary>
        /// Each call either counts Load_Wait down or does the whole load, so the loading work
        /// happens in the one call that finds Load_Wait at zero or below; for example, a Load_Wait
        /// of 3 gives three waiting calls, and the fourth call loads.
        /// </summary>
        private void Load()
        {
            // While the countdown is above zero nothing is loaded, so no texture field can be used
            // yet.
            if (Load_Wait > 0)
            {
                Load_Wait -= 1;
            }
            else
            {
                // A missing asset makes Content.Load throw, and the load stops at that point,
                // leaving every later field unassigned and Init_Game not called.
                video = Content.Load<Video>("video");

                Music_Title = Content.Load<Song>("music/annihilation");

                image_epic = Content.Load<Texture2D>("epic");
                image_epic_jump = Content.Load<Texture2D>("epic_jump");
                image_defeat_nemesis = Content.Load<Texture2D>("defeat_nemesis");
                image_collect = Content.Load<Texture2D>("collect");
                image_unlock_music = Content.Load<Texture2D>("unlock_music");
                image_unlock = Content.Load<Texture2D>("unlock");
                image_unlock_2 = Content.Load<Texture2D>("unlock_2");
                image_remove_locks = Content.Load<Texture2D>("remove_locks");
                image_tutorial_on_off = Content.Load<Texture2D>("tutorial_on_off");
                image_lock = Content.Load<Texture2D>("lock");
                image_danger = Content.Load<Texture2D>("danger");
                image_jump = Content.Load<Texture2D>("jump");
                image_hold_a = Content.Load<Texture2D>("hold_a");
                image_roof_help = Content.Load<Texture2D>("roof_help");
                image_dive_help = Content.Load<Texture2D>("dive_help");
                image_dive_move = Content.Load<Texture2D>("dive_move");
                image_hazzard_help = Content.Load<Texture2D>("hazzard_help");
                image_dive = Content.Load<Texture2D>("dive");
                image_man_roll = Content.Load<Texture2D>("man/roll");
                image_glide = Content.Load<Texture2D>("glide");
                image_tutorial_glass = Content.Load<Texture2D>("tutorial_glass");
                image_double_jump = Content.Load<Texture2D>("double_jump");
                image_sun_help = Content.Load<Texture2D>("sun_help");
                image_fly_top = Content.Load<Texture2D>("fly_top");
                image_sun = Content.Load<Texture2D>("sun");
                image_stunt_help = Content.Load<Texture2D>("stunt_help");
                image_tutorial3_up_solid = Content.Load<Texture2D>("tutorial3_up_solid");
                image_tutorial3_up_trans = Content.Load<Texture2D>("tutorial3_up_trans");
                image_tutorial3_all = Content.Load<Texture2D>("tutorial3_all");
                image_long_jump = Content.Load<Texture2D>("long_jump");
                image_num_back = Content.Load<Texture2D>("num_back");
                image_long = Content.Load<Texture2D>("long");
                image_leaf = Content.Load<Texture2D>("leaf");
                image_smog = Content.Load<Texture2D>("smog");
                image_bubble = Content.Load<Texture2D>("bubble");
                image_ship = Content.Load<Texture2D>("ship");
                image_lightning = Content.Load<Texture2D>("lightning");
                image_rain = Content.Load<Texture2D>("rain");
                image_roof_jump = Content.Load<Texture2D>("roof_jump");
                image_leaders = Content.Load<Texture2D>("leaders");
                image_free_controls = Content.Load<Texture2D>("free_controls");
                image_right_stick = Content.Load<Texture2D>("right_stick");
                image_hazzard_name = Content.Load<Texture2D>("hazzard_name");
                image_hazzard_level = Content.Load<Texture2D>("hazzard_level");
                image_speed_back = Content.Load<Texture2D>("speed_back");
                image_speed_arrow = Content.Load<Texture2D>("speed_arrow");
                image_speed_front = Content.Load<Texture2D>("speed_front");
                image_jump_line = Content.Load<Texture2D>("jump_line");
                image_check = Content.Load<Texture2D>("check");
                image_glass = Content.Load<Texture2D>("glass");
                image_pane = Content.Load<Texture2D>("pane");
                image_fire = Content.Load<Texture2D>("fire");
                image_life_star = Content.Load<Texture2D>("life_star");
                image_boss_life = Content.Load<Texture2D>("boss_life");
                image_wing = Content.Load<Texture2D>("wing");
                image_dot = Content.Load<Texture2D>("dot");
                image_tile_white = Content.Load<Texture2D>("tile_white");
                image_juke_top = Content.Load<Texture2D>("juke_top");
                image_sel_back = Content.Load<Texture2D>("sel_back");
                image_select_top = Content.Load<Texture2D>("select_top");
                image_select = Content.Load<Texture2D>("select");
                image_title2 = Content.Load<Texture2D>("title2");
                image_go = Content.Load<Texture2D>("go");
                image_menu_hardcore = Content.Load<Texture2D>("menu_hardcore");
                image_menu_buygame = Content.Load<Texture2D>("menu_buygame");
                image_menu_play = Content.Load<Texture2D>("menu_play");
                image_menu_leaders = Content.Load<Texture2D>("menu_leaders");
                image_menu_musicon = Content.Load<Texture2D>("menu_musicon");
                image_menu_musicoff = Content.Load<Texture2D>("menu_musicoff");
                image_menu_mirovia = Content.Load<Texture2D>("menu_mirovia");
                image_man_punch = Content.Load<Texture2D>("man/punch");
                image_man_kick = Content.Load<Texture2D>("man/kick");
                image_boss_jump_down = Content.Load<Texture2D>("man/boss_jump_down");
                image_boss_jump_up = Content.Load<Texture2D>("man/boss_jump_up");
                image_boss_kneel = Content.Load<Texture2D>("man/boss_kneel");
                image_boss_hit_punch = Content.Load<Texture2D>("man/boss_hit_punch");
                image_boss_hit_upper = Content.Load<Texture2D>("man/boss_hit_upper");
                image_boss_stand = Content.Load<Texture2D>("man/boss_stand");
                image_man_upper = Content.Load<Texture2D>("man/upper");
                image_man_slide = Content.Load<Texture2D>("man/slide");
                image_life = Content.Load<Texture2D>("life");
                image_light = Content.Load<Texture2D>("light");
                image_boom = Content.Load<Texture2D>("boom");
                image_laser = Content.Load<Texture2D>("laser");
                image_spike_on = Content.Load<Texture2D>("spike_on");
                image_spike = Content.Load<Texture2D>("spike");
                image_glow_white = Content.Load<Texture2D>("glow_white");
                image_score_back = Content.Load<Texture2D>("score_back");
                image_score_front = Content.Load<Texture2D>("score_front");
                image_hazzard = Content.Load<Texture2D>("hazzard");
                image_leader = Content.Load<Texture2D>("leader");
                image_star_small = Content.Load<Texture2D>("star_small");
                image_star = Content.Load<Texture2D>("star");
                image_glow_angel = Content.Load<Texture2D>("glow_angel");
                image_glow_big = Content.Load<Texture2D>("glow_big");
                image_glow_yellow = Content.Load<Texture2D>("glow_yellow");
                image_glow_purple = Content.Load<Texture2D>("glow_purple");
                image_glow_blue = Content.Load<Texture2D>("glow_blue");
                image_glow_green = Content.Load<Texture2D>("glow_green");
                image_glow_red = Content.Load<Texture2D>("glow_red");
                image_ball_on = Content.Load<Texture2D>("ball_on");
                image_ball = Content.Load<Texture2D>("ball");
                image_tile = Content.Load<Texture2D>("tile");
                image_title = Content.Load<Texture2D>("title");
                image_box = Content.Load<Texture2D>("box");
                image_control_a = Content.Load<Texture2D>("control_a");
                image_control_b = Content.Load<Texture2D>("control_b");
                image_control_x = Content.Load<Texture2D>("control_x");
                image_control_y = Content.Load<Texture2D>("control_y");
                image_control_back = Content.Load<Texture2D>("back");
                image_menu_pointer = Content.Load<Texture2D>("menu_pointer");
                image_sdg_bar = Content.Load<Texture2D>("mirovia_bar");
                image_mirovia_coin = Content.Load<Texture2D>("mirovia_coin");
                image_mirovia_logo = Content.Load<Texture2D>("mirovia_logo");
                image_foreground_white = Content.Load<Texture2D>("backgrounds/foreground_white");
                image_foreground_white_3 = Content.Load<Texture2D>("backgrounds/foreground_white_3");
                image_foreground_white_4 = Content.Load<Texture2D>("backgrounds/foreground_white_4");

                // Each array's existing length decides how many numbered assets are read; an
                // image_man_run of length 4 loads man/run0 to man/run3. The arrays must be created
                // before this runs, because reading Length on a null array throws.
                for (int i = 0; i < image_man_run.Length; i++) image_man_run[i] = Content.Load<Texture2D>("man/run" + i);
                for (int i = 0; i < image_man_jump.Length; i++) image_man_jump[i] = Content.Load<Texture2D>("man/jump" + i);
                for (int i = 0; i < image_man_fly.Length; i++) image_man_fly[i] = Content.Load<Texture2D>("man/fly" + i);
                for (int i = 0; i < image_background.Length; i++) image_background[i] = Content.Load<Texture2D>("backgrounds/background" + i);
                for (int i = 0; i < image_foreground.Length; i++) image_foreground[i] = Content.Load<Texture2D>("backgrounds/foreground" + i);
                for (int i = 0; i < image_sel.Length; i++) image_sel[i] = Content.Load<Texture2D>("sel" + i);
                for (int i = 0; i < image_num.Length; i++) image_num[i] = Content.Load<Texture2D>("n" + i);
                for (int i = 0; i < image_juke.Length; i++) image_juke[i] = Content.Load<Texture2D>("juke" + i);
                for (int i = 0; i < image_tutorial.Length; i++) image_tutorial[i] = Content.Load<Texture2D>("tutorial" + i);
                for (int i = 0; i < image_trophy.Length; i++) image_trophy[i] = Content.Load<Texture2D>("trophy" + i);
                for (int i = 0; i < image_trophy_small.Length; i++) image_trophy_small[i] = Content.Load<Texture2D>("trophy_small" + i);
                for (int i = 0; i < image_letters.Length; i++) image_letters[i] = Content.Load<Texture2D>("l" + i);
                for (int i = 0; i < image_lettersb.Length; i++) image_lettersb[i] = Content.Load<Texture2D>("lb" + i);


                // Six songs fill Music indices 0 to 5, the same six indices Init_Game gives Track
                // entries.
                Music[0] = Content.Load<Song>("music/perception");
                Music[1] = Content.Load<Song>("music/psyfi");
                Music[2] = Content.Load<Song>("music/technikalsupport");
                Music[3] = Content.Load<Song>("music/pacemaker");
                Music[4] = Content.Load<Song>("music/overdrive");
                Music[5] = Content.Load<Song>("music/doomed");

                // Init_Game starts Music_Title, so it has to come after the songs are loaded.
                Init_Game();

                // The fade to the splash state is asked for only after all content is in place and
                // Init_Game has run.
                FadeTo(state.Splash);

                
            }

         
        }

        #endregion

        #region Initialization


        /// <summary>
        /// Called once, from Load, after all content is loaded. It prepares the score tables,
        /// render targets, title music and the Track table used by later code.
        /// </summary>
        private void Init_Game()
        {
          

          

            // Only trial mode changes I_Bought_The_Game here; outside trial mode it keeps whatever
            // value it already has.
            if (Guide.IsTrialMode)
                I_Bought_The_Game = false;


            // Each of the 18 tables (six songs times Normal, 3Lives and SuddenDeath) gets a
            // separate new score object for every slot in both Highscore and savegamedata, so
            // changing one table never changes the other. The loops run to the Highscore array's
            // length, so each savegamedata array must be at least that long or indexing throws.
            for (int i = 0; i < Highscore.Score_Perception_Normal.Length; i++)
            {
            Highscore.Score_Perception_Normal[i] = new score();
            savegamedata.Score_Perception_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Perception_3Lives.Length; i++)
            {
            Highscore.Score_Perception_3Lives[i] = new score();
            savegamedata.Score_Perception_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Perception_SuddenDeath.Length; i++)
            {
            Highscore.Score_Perception_SuddenDeath[i] = new score();
            savegamedata.Score_Perception_SuddenDeath[i] = new score();
            }


            for (int i = 0; i < Highscore.Score_PsyFi_Normal.Length; i++)
            {
            Highscore.Score_PsyFi_Normal[i] = new score();
            savegamedata.Score_PsyFi_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_PsyFi_3Lives.Length; i++)
            {
            Highscore.Score_PsyFi_3Lives[i] = new score();
            savegamedata.Score_PsyFi_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_PsyFi_SuddenDeath.Length; i++)
            {
            Highscore.Score_PsyFi_SuddenDeath[i] = new score();
            savegamedata.Score_PsyFi_SuddenDeath[i] = new score();
            }


            for (int i = 0; i < Highscore.Score_TechnikalSupport_Normal.Length; i++)
            {
            Highscore.Score_TechnikalSupport_Normal[i] = new score();
            savegamedata.Score_TechnikalSupport_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_TechnikalSupport_3Lives.Length; i++)
            {
            Highscore.Score_TechnikalSupport_3Lives[i] = new score();
            savegamedata.Score_TechnikalSupport_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_TechnikalSupport_SuddenDeath.Length; i++)
            {
            Highscore.Score_TechnikalSupport_SuddenDeath[i] = new score();
            savegamedata.Score_TechnikalSupport_SuddenDeath[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Pacemaker_Normal.Length; i++)
            {
            Highscore.Score_Pacemaker_Normal[i] = new score();
            savegamedata.Score_Pacemaker_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Pacemaker_3Lives.Length; i++)
            {
            Highscore.Score_Pacemaker_3Lives[i] = new score();
            savegamedata.Score_Pacemaker_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Pacemaker_SuddenDeath.Length; i++)
            {
            Highscore.Score_Pacemaker_SuddenDeath[i] = new score();
            savegamedata.Score_Pacemaker_SuddenDeath[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Overdrive_Normal.Length; i++)
            {
            Highscore.Score_Overdrive_Normal[i] = new score();
            savegamedata.Score_Overdrive_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Overdrive_3Lives.Length; i++)
            {
            Highscore.Score_Overdrive_3Lives[i] = new score();
            savegamedata.Score_Overdrive_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Overdrive_SuddenDeath.Length; i++)
            {
            Highscore.Score_Overdrive_SuddenDeath[i] = new score();
            savegamedata.Score_Overdrive_SuddenDeath[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Doomed_Normal.Length; i++)
            {
            Highscore.Score_Doomed_Normal[i] = new score();
            savegamedata.Score_Doomed_Normal[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Doomed_3Lives.Length; i++)
            {
            Highscore.Score_Doomed_3Lives[i] = new score();
            savegamedata.Score_Doomed_3Lives[i] = new score();
            }

            for (int i = 0; i < Highscore.Score_Doomed_SuddenDeath.Length; i++)
            {
            Highscore.Score_Doomed_SuddenDeath[i] = new score();
            savegamedata.Score_Doomed_SuddenDeath[i] = new score();
            }








            Guide.NotificationPosition = NotificationPosition.BottomCenter;

            // Both render targets are fixed at 1280 by 720, the same coordinate space the layout
            // numbers in Init_Title and Init_Level assume.
            renderTarget = new RenderTarget2D(GraphicsDevice, 1280, 720);
            renderTarget2 = new RenderTarget2D(GraphicsDevice, 1280, 720);

            // The title song starts only when nothing is playing, so a song that is already
            // playing keeps going.
            if (MediaPlayer.State != MediaState.Playing)
                MediaPlayer.Play(Music_Title);

            // Turning music off sets the volume to 0 instead of stopping playback, so switching it
            // back on only needs a volume change.
            if (Music_Is_On == false) MediaPlayer.Volume = 0f;
            else MediaPlayer.Volume = 0.2f;


            // Tracks 1 to 5 get evenly spaced Hazzard values from Lerp(62, 16, t), cut down to
            // int: t = 0.2 gives 62 - 9.2 = 52.8, stored as 52; then 43, 34, 25 and finally 16 at
            // t = 1.
            int lowest = 16;
            int highest = 62;

            // Track 0 gets a fixed Hazzard of 80, which lies outside the 16 to 62 range used by
            // the others.
            Track[0] = new track();
            Track[0].Volume = 0.5f;
            Track[0].Hazzard = 80;


            Track[1] = new track();
            Track[1].Volume = 0.5f;
            Track[1].Hazzard = (int)MathHelper.Lerp(highest, lowest, 0.2f);

            Track[2] = new track();
            Track[2].Volume = 0.8f;
            Track[2].Hazzard = (int)MathHelper.Lerp(highest, lowest, 0.4f);

            Track[3] = new track();
            Track[3].Volume = 1f;
            Track[3].Hazzard = (int)MathHelper.Lerp(highest, lowest, 0.6f);

            Track[4] = new track();
            Track[4].Volume = 0.5f;
            Track[4].Hazzard = (int)MathHelper.Lerp(highest, lowest, 0.8f);

            Track[5] = new track();
            Track[5].Volume = 1f;
            Track[5].Hazzard = (int)MathHelper.Lerp(highest, lowest, 1f);






           
        }


        /// <summary>
        /// Resets the title screen: it builds the menu for the current trial and music state, sets
        /// up the slide-in animation, clears effects and switches State to title last.
        /// </summary>
        private void Init_Title()
        {

            // After Start has been pressed, the storage device, container and pending result are
            // dropped and StorageDeviceSelected is cleared, so a storage device has to be selected
            // again.
            if (Press_Start)
            {
                StorageDeviceSelected = false;

                Storage_Device = null;
                Storage_Container = null;
                Container_Result = null;
            }

            // The cursor goes back to the first item because the menu list below is rebuilt and
            // may have a different length.
            Menu_Selection = 0;

            // Four menu layouts exist; trial mode adds the buy entry as a sixth item at the end,
            // and the music flag picks the on or off image for the fourth item, index 3, in every
            // layout.
            if (Guide.IsTrialMode)
            {
             

                if (Music_Is_On)
                {
                    MenuItem = new List<menuitem>() 
                        {
                            new menuitem(image_menu_play),
                            new menuitem(image_menu_hardcore),
                            new menuitem(image_menu_leaders),
                            new menuitem(image_menu_musicon),
                            new menuitem(image_menu_mirovia),
                            new menuitem(image_menu_buygame),
                      
                        };
                }
                else
                {
                    MenuItem = new List<menuitem>() 
                        {
                            new menuitem(image_menu_play),
                            new menuitem(image_menu_hardcore),
                            new menuitem(image_menu_leaders),
                            new menuitem(image_menu_musicoff),
                            new menuitem(image_menu_mirovia),
                            new menuitem(image_menu_buygame),
                          
                        };
                }
            }
            else
            {
                if (Music_Is_On)
                {
                    MenuItem = new List<menuitem>() 
                        {
                            new menuitem(image_menu_play),
                            new menuitem(image_menu_hardcore),
                            new menuitem(image_menu_leaders),
                            new menuitem(image_menu_musicon),
                            new menuitem(image_menu_mirovia),
                      
                        };
                }
                else
                {
                    MenuItem = new List<menuitem>() 
                        {
                            new menuitem(image_menu_play),
                            new menuitem(image_menu_hardcore),
                            new menuitem(image_menu_leaders),
                            new menuitem(image_menu_musicoff),
                            new menuitem(image_menu_mirovia),
                          
                        };
                }
            }

            // Every item starts below the screen at 720 plus half its image height (a
            // 40-pixel-high image starts at 740). Each item then targets 350 + 50·i, so item 0
            // sits at 350 and item 4 at 550, and its Delay is 10·i + 1 (1, 11, 21 and so on), so
            // the items arrive one after another.
            for (int i = 0; i < MenuItem.Count; i++)
            {
               
                MenuItem[i].Y = 720 + MenuItem[i].Image.Height/2;

                MenuItem[i].Target_Y = 350 + i * 50;

               

                MenuItem[i].Delay = (i*10)+1;

                
            }



            // The extra 30-step menu delay applies only when coming from the Start press.
            if (Press_Start)
            Menu_Delay = 30;


            // The builder and the title effect lists are replaced, so nothing from a previous
            // level or title visit carries over.
            Builder = new builder();

            Star = new List<StarParticle>();

            Firecracker = new List<firecracker>();

            Fire = new List<FireSprite>();

            Track_Num = 0;

            // An XACT cue cannot be played again after it has played, so the old slow-motion cue
            // is stopped and a new one is fetched. Slo_Sound must already exist before this runs.
            Slo_Sound.Stop(AudioStopOptions.Immediate);
            Slo_Sound = MySoundBank.GetCue("slo_mo");

            if (MediaPlayer.State != MediaState.Playing)
                MediaPlayer.Play(Music_Title);

            // Only the music-on case raises the volume here; with music off it stays at whatever
            // Init_Game or the toggle set.
            if (Music_Is_On) MediaPlayer.Volume = 0.2f;

            // Reset_Speed is set back to true so the next Init_Level puts Speed back to its
            // starting value.
            Hazzard_Level = 1;
            Title_Boom = true;
            Title_Firecracker = 60;
            Reset_Speed = true;
            State = state.Title;
            Pause = false;
            Guide_Paused = false;
        }

        /// <summary>
        /// Starts a level for the next player in turn: it rebuilds the level, replaces every
        /// per-level collection and helper, places the letter slots, sets lives by game mode, and
        /// resets speed and level flags.
        /// </summary>
        private void Init_Level()
        {

            // The current player wraps around: with Players = 3 it goes 0, 1, 2, 0.
            Current_Player++;
            if (Current_Player >= Players)
            {
                Current_Player = 0;
            }

           

                // The player's voice line plays only in multiplayer and only when no voice is
                // already playing. Indices 0 to 8 each have their own cue, and index 9 or higher
                // gets none.
                if (Players > 1 && VoiceCue.IsPlaying == false)
                {
                    if (Current_Player == 0)
                        Play_VO("61_Player1");

                    if (Current_Player == 1)
                        Play_VO("53_Player2");

                    if (Current_Player == 2)
                        Play_VO("54_Player3");

                    if (Current_Player == 3)
                        Play_VO("55_Player4");

                    if (Current_Player == 4)
                        Play_VO("56_Player5");

                    if (Current_Player == 5)
                        Play_VO("57_Player6");

                    if (Current_Player == 6)
                        Play_VO("58_Player7");

                    if (Current_Player == 7)
                        Play_VO("59_Player8");


                    if (Current_Player == 8)
                        Play_VO("60_Player9");
                
                }
            

            Level_Build();

            Lose = false;

            Lose_Fade = 0;

            Back = 0;

            // Every effect list and level helper below is replaced with an empty one, so no
            // sprites, lasers or obstacles left from the previous level stay live.
            Star = new List<StarParticle>();

            Wow = new List<Banner>();

            Text = new List<FloatingText>();

            Laser = new List<laser>();

            Laserset = new List<laserset>();

            Firecracker = new List<firecracker>();

            Boom = new List<Burst>();

            Light = new List<light>();

            Life = new List<LifeIcon>();

            Dot = new List<DotSprite>();

            Pane = new List<PaneSprite>();

            Glass = new List<glass>();

            Say_Cue = new List<string>();

            Life_Chain = new List<life_chain>();

            Rain = new List<RainDrop>();

            Bubble = new List<bubble>();

            Fire = new List<FireSprite>();

            Smog = new List<SmogCloud>();

            Leaf = new List<LeafSprite>();

            Death = new List<death>();

            Obstacles = new List<Barrier>();

            Laser_Control = new laser_control();

            Xtra_Life = new xtra_life();

            VisualEffects = new AmbientEffects();

            Trophy = new trophy();

            Help_Float = new help_float();

            Lax_Stream = new lax_stream();


            Nemesis = new nemesis();

            // Nine new nemesis-fight flags, all false.
            Nemesis_Fight = new bool[9];

            Juke = new JukeboxMenu();

            // Juke is set before the Player, because the lives choice below reads Juke.Num.
            Juke.Num = Track_Num;
            Juke.Old_Num = Track_Num;

            CurrentLetter = new LetterSlot();

            L_Add = new xtra_life();

            L_Stream = new l_stream();

            // Letters 0 to 3 are placed right to left so they end at x = 930, and letters 4 to 7
            // left to right from x = 950, with 5-pixel gaps; each X is a letter's center. With
            // every letter 40 wide, X[3] = 910, X[2] = 865, X[4] = 970 and X[5] = 1015.
            // image_letters needs at least eight loaded entries.
            L_Stream.X[0] = 930 - image_letters[3].Width - 5 - image_letters[2].Width - 5 - image_letters[1].Width - 5 - (image_letters[0].Width / 2);
            L_Stream.X[1] = 930 - image_letters[3].Width - 5 - image_letters[2].Width - 5 - (image_letters[1].Width / 2);
            L_Stream.X[2] = 930 - image_letters[3].Width - 5 - (image_letters[2].Width / 2);
            L_Stream.X[3] = 930 - (image_letters[3].Width / 2);
            L_Stream.X[4] = 950 + (image_letters[4].Width / 2);
            L_Stream.X[5] = 950 + image_letters[4].Width + 5 + (image_letters[5].Width / 2);
            L_Stream.X[6] = 950 + image_letters[4].Width + 5 + image_letters[5].Width + 5 + (image_letters[6].Width / 2);
            L_Stream.X[7] = 950 + image_letters[4].Width + 5 + image_letters[5].Width + 5 + image_letters[6].Width + 5 + (image_letters[7].Width / 2);


            Man = new Player();

            Man.Glow = image_glow_green;
            // Lives depend on the mode: Normal gives 7, or 9 when the tutorial is active on track
            // 0; Sudden_Death gives 0; every other mode gives 2.
            if (Mode == GameMode.Normal)
            {
                if (Tutorial.Active && Juke.Num==0) Man.Lives = 9;
                else Man.Lives = 7;
            }
            else if (Mode == GameMode.Sudden_Death) Man.Lives = 0;
            else Man.Lives = 2;
            // Collect starts full, and the score and its display start from zero.
            Man.Collect = Man.Collect_Max;
            Score = 0;
            Update_Score_Display(0);

            image_renderTarget = new Texture2D(GraphicsDevice, 1280, 720);



            player.Play(video);

            // Speed goes back to 8 only when Reset_Speed is set. Free_Run clears the flag, so
            // later levels keep the current speed until Init_Title sets the flag again.
            if (Reset_Speed) { Speed = 8f; }
            if (Free_Run == true)
            {
                Reset_Speed = false;

            }

            
            // Ten banner slots start free at Y = 255, 285, …, 525: the base values 30 to 300
            // shifted down by 225.
            Wow_Spot = new bool[10];
            Wow_Y = new float[] { 30, 60, 90, 120, 150, 180, 210, 240, 270, 300 };


            for (int i = 0; i < Wow_Y.Length; i++)
            {
                Wow_Y[i] += 225;
            }




            // The end-of-level and pause flags are cleared so a new level never starts paused or
            // in score entry.
            Enter_Highscores = false;

            Song_Complete = false;

            Pause = false;
            Guide_Paused = false;

        }

        /// <summary>
        /// Stops any voice line at once and starts a newly fetched cue, because a played cue cannot
        /// be restarted. VoiceCue must already hold a cue before the first call.
        /// </summary>
        private void Play_VO(string vo)
        {
            VoiceCue.Stop(AudioStopOptions.Immediate);
            VoiceCue = MySoundBank.GetCue(vo);
            VoiceCue.Play();

        }


        #endregion




    }
}
