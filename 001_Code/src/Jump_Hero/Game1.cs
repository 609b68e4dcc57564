using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        //Storage
        private GamePadState Control;
        private state State = state.Load; private state TargetState;
        private error Error = new error();
        SpriteFont Font;
        SpriteFont Font_Wow;
        SpriteFont Font_Num;
        private bool DataLoaded;
        private StorageDevice Storage_Device;
        private StorageContainer Storage_Container;
        private IAsyncResult Selector_Result;
        private IAsyncResult Container_Result;
        private bool StorageDeviceSelected;
        private int SaveGameRequested;
        private string File_Name = "Jump_Hero_Save";
        private highscore Highscore = new highscore(false);
        private SaveGameData savegamedata = new SaveGameData();

        //Video
        private AudioCategory Volume;

        //Audio
        private AudioEngine MyAudioEngine;
        private WaveBank MyWaveBank;
        private SoundBank MySoundBank;
        private Cue Slo_Sound;

        
        //Textures
        private Texture2D image_title;
        private Texture2D image_box;
        private Texture2D image_sdg_bar;
        private Texture2D image_mirovia_logo;
        private Texture2D image_mirovia_coin;
        private Texture2D image_control_a;
        private Texture2D image_control_b;
        private Texture2D image_control_x;
        private Texture2D image_control_y;
        private Texture2D image_control_back;
        private Texture2D image_menu_pointer;
        private Texture2D videoTexture;
        private Texture2D image_upsell;

        //Booleans
        private bool Back_Pressed;
        private bool Start_Pressed;
        private bool A_Pressed;
        private bool B_Pressed;
        private bool X_Pressed;
        private bool Y_Pressed;
        private bool Move_Pressed;
        private bool I_Bought_The_Game;

        //Integers
        private int Primary_Pad;
        private int Secondary_Pad;
        private int Fade;
        private int Fade_Target;
        private int Splash_Counter;
        private int Menu_Selection;

        //Float
        private float Pulse;
        private float Coin;

        //Sound
        private Cue CurrentSayCue;
        private Cue VoiceCue;
        private Cue VoiceOverSecondaryCue;

        // title
        private bool Press_Start = true;
        private int Load_Wait = 3;
        private int Fade_Speed = 15;
        private string[] Menu_Items = { "Play", "How To Play", "Music", "AldaTia", "Unlock Full Game" };
        private Color Text_Color = Color.White;

        // video
        private Microsoft.Xna.Framework.Media.Video video;
        private VideoPlayer player = new VideoPlayer();
        private bool Music_Is_On = true;
        private bool LOCKED;

        // game
        private bool Uses_Data = true;
        private bool Pause;
        private bool Guide_Paused;
        private bool Lose;
        private bool Free_Run;
        private bool Right_Stick_Pressed;
        private bool Speed_Alternate;
        private bool Title_Boom;
        private bool Enter_Highscores;
        private bool Song_Complete;
        private bool Reset_Speed;
        private bool Tag_Failed;
        private bool A_Pressed_2;
        private bool A_Override;
        private GameMode Mode;

        private float Back;
        private float ForegroundOffset;
        private float Shake_Y;
        private float Help_Fade_Max = 10;
        private float Sel_Y;
        private float Sel_Target_Y;
        private float Speed;
        private float Help_Fade;
        private float Danger;
        public float Lose_Fade;

        private int Score;
        private int Screen_Shake;
        private int Shake_Amount;
        private int Leader_Score;
        private int Players;
        private int Current_Player;
        private int Practice_Rot;
        private int Sel_Offset = 50;
        private int Sel_Num;
        private int Track_Num;
        private int Menu_Delay;
        private int Hazzard_Level;
        private int Title_Firecracker;
        private int Speed_Min;
        private int Speed_Max;
        private int Tag_Show;
        private int Tag_Delay;
        private int Long_Jump_Counter;
        //Vectors
        private Vector2[] Sel_Pos;

        //Textures
        private Texture2D image_tile;
        private Texture2D image_ball;
        private Texture2D image_ball_on;
        private Texture2D image_glow_big;
        private Texture2D image_star;
        private Texture2D image_star_small;
        private Texture2D image_renderTarget;
        private Texture2D image_renderTarget2;
        private Texture2D image_leader;
        private Texture2D image_go;
        private Texture2D image_hazzard;
        private Texture2D image_score_back;
        private Texture2D image_score_front;
        private Texture2D image_spike;
        private Texture2D image_spike_on;
        private Texture2D image_boom;
        private Texture2D image_light;
        private Texture2D image_stunt_help;
        private Texture2D image_sun;
        private Texture2D image_fly_top;
        private Texture2D image_glow_red;
        private Texture2D image_glow_white;
        private Texture2D image_glow_blue;
        private Texture2D image_glow_green;
        private Texture2D image_glow_purple;
        private Texture2D image_glow_yellow;
        private Texture2D image_laser;
        private Texture2D image_life;
        private Texture2D image_man_slide;
        private Texture2D image_defeat_nemesis;
        private Texture2D image_menu_play;
        private Texture2D image_menu_leaders;
        private Texture2D image_menu_musicon;
        private Texture2D image_menu_musicoff;
        private Texture2D image_menu_hardcore;
        private Texture2D image_menu_buygame;
        private Texture2D image_menu_mirovia;
        private Texture2D image_title2;
        private Texture2D image_collect;

        private Texture2D image_select;
        private Texture2D image_sel_back;
        private Texture2D image_juke_top;
        private Texture2D image_tile_white;
        private Texture2D image_dot;
        private Texture2D image_wing;
        private Texture2D image_fire;
        private Texture2D image_glass;
        private Texture2D image_sun_help;
        private Texture2D image_dive_move;
        private Texture2D image_tutorial_on_off;
        private Texture2D image_select_top;
        private Texture2D image_glow_angel;
        private Texture2D image_foreground_white;
        private Texture2D image_man_punch;
        private Texture2D image_man_upper;
        private Texture2D image_man_kick;
        private Texture2D image_boss_life;
        private Texture2D image_pane;
        private Texture2D image_check;
        private Texture2D image_epic;
        private Texture2D image_epic_jump;
        private Texture2D image_boss_stand;
        private Texture2D image_boss_hit_upper;
        private Texture2D image_boss_jump_up;
        private Texture2D image_boss_jump_down;
        private Texture2D image_boss_kneel;
        private Texture2D image_boss_hit_punch;
        private Texture2D image_life_star;
        private Texture2D image_jump_line;
        private Texture2D image_foreground_white_3;
        private Texture2D image_foreground_white_4;
        private Texture2D image_speed_back;
        private Texture2D image_speed_arrow;
        private Texture2D image_speed_front;
        private Texture2D image_hazzard_level;
        private Texture2D image_hazzard_name;
        private Texture2D image_remove_locks;
        private Texture2D image_right_stick;
        private Texture2D image_free_controls;
        private Texture2D image_leaders;
        private Texture2D image_roof_jump;
        private Texture2D image_rain;
        private Texture2D image_lightning;
        private Texture2D image_ship;
        private Texture2D image_bubble;
        private Texture2D image_smog;
        private Texture2D image_leaf;
        private Texture2D image_unlock_music;
        private Texture2D image_long;
        private Texture2D image_num_back;
        private Texture2D image_long_jump;
        private Texture2D image_tutorial3_up_solid;
        private Texture2D image_tutorial3_up_trans;
        private Texture2D image_tutorial3_all;
        private Texture2D image_hold_a;
        private Texture2D image_jump;
        private Texture2D image_lock;
        private Texture2D image_double_jump;
        private Texture2D image_tutorial_glass;
        private Texture2D image_glide;
        private Texture2D image_man_roll;
        private Texture2D image_dive;
        private Texture2D image_hazzard_help;
        private Texture2D image_roof_help;
        private Texture2D image_dive_help;
        private Texture2D image_danger;
        private Texture2D image_unlock;
        private Texture2D image_unlock_2;
        private Texture2D[] image_covers = new Texture2D[36];
        RenderTarget2D renderTarget;
        RenderTarget2D renderTarget2;

        //integers
        private int Pause_Counter;

        // Varaiables
        private Song Music_Title;
        private string[] Titles = { "A Killer's Dream",
                                    "Crisis Nuclear Holocaust",
                                    "Mirror",
                                    "Advanced Rock Paper Scissors",
                                    "Arrow Run",
                                    "Bed Time Nursery Rhymes",
                                    "Blow",
                                    "Cassie's Corner",
                                    "Drop Zone",
                                    "Head Shot",
                                    "Head Shot 2",
                                    "Head Shot Z",
                                    "The Secret To The Perfect Pickup Line",
                                    "Reef Rave",
                                    "The Drinking Game",
                                    "The Headsman",
                                    "Wacky Water Fun",
                                    "War: The Card Game Advanced",
                                    "Who Did I Date Last Night?",
                                    "Don't Be Nervous Talking To Girls",
                                    "Hotel Danger",
                                    "Boom Chick Chick",
                                    "Mind Warp",
                                    "Murder On Snake Road",
                                    "Asylum",
                                    "Hockey Fights",
                                    "Toad Man's Bizarre Quest",
                                    "Catch Me If You Can",
                                    "Johnny's Minefield",
                                    "Johnny's Skydiving Lessons",
                                    "Ranger",
                                    "Try Not To Fart",
                                    "RAID",
                                    "So Many Girls So Little Time",
                                    "Game 35",
                                    "Outbreak On Uranus"};


        //Lists
        private List<GroundTile> Tile = new List<GroundTile>();
        private List<StarParticle> Star = new List<StarParticle>();
        private List<Banner> Wow = new List<Banner>();
        private List<FloatingText> Text = new List<FloatingText>();
        private List<laser> Laser = new List<laser>();
        private List<laserset> Laserset = new List<laserset>();
        private List<firecracker> Firecracker = new List<firecracker>();
        private List<Burst> Boom = new List<Burst>();
        private List<light> Light = new List<light>();
        private List<LifeIcon> Life = new List<LifeIcon>();
        private List<menuitem> MenuItem = new List<menuitem>();
        private List<DotSprite> Dot = new List<DotSprite>();
        private List<FireSprite> Fire = new List<FireSprite>();
        private List<PaneSprite> Pane = new List<PaneSprite>();
        private List<glass> Glass = new List<glass>();
        private List<string> Say_Cue = new List<string>();
        private List<life_chain> Life_Chain = new List<life_chain>();
        private List<RainDrop> Rain = new List<RainDrop>();
        private List<bubble> Bubble = new List<bubble>();
        private List<SmogCloud> Smog = new List<SmogCloud>();
        private List<LeafSprite> Leaf = new List<LeafSprite>();
        private List<death> Death = new List<death>();
        //Objects
        private Player Man = new Player();
        private laser_control Laser_Control = new laser_control();
        private xtra_life Xtra_Life = new xtra_life();
        private xtra_life L_Add = new xtra_life();
        private nemesis Nemesis = new nemesis();
        private builder Builder = new builder();
        private JukeboxMenu Juke = new JukeboxMenu();
        private tutorial Tutorial = new tutorial();
        private AmbientEffects VisualEffects = new AmbientEffects();
        private trophy Trophy = new trophy();
        private LetterSlot CurrentLetter = new LetterSlot();
        private l_stream L_Stream = new l_stream();

        //arrays
        private Texture2D[] image_man_run = new Texture2D[15];
        private Texture2D[] image_man_jump = new Texture2D[20];
        private Texture2D[] image_man_fly = new Texture2D[15];
        private Texture2D[] image_background = new Texture2D[8];
        private Texture2D[] image_foreground = new Texture2D[8];
        private Texture2D[] image_sel = new Texture2D[3];
        private Texture2D[] image_num = new Texture2D[9];
        private Texture2D[] image_juke = new Texture2D[6];
        private Texture2D[] image_tutorial = new Texture2D[3];
        private Texture2D[] image_trophy = new Texture2D[5];
        private Texture2D[] image_trophy_small = new Texture2D[5];
        private Texture2D[] image_letters = new Texture2D[8];
        private Texture2D[] image_lettersb = new Texture2D[8];
        private Song[] Music = new Song[6];
        private Color[] Player_Colour = new Color[9] { Color.LightCoral, Color.Yellow, Color.SkyBlue, Color.LightGreen, Color.Violet, Color.Orange, Color.Cyan, Color.Pink, Color.White };
        private track[] Track = new track[6];
        private int[] Score_Best = new int[9];
        private bool[] Nemesis_Fight = new bool[9];
        private bool[] Wow_Spot = new bool[10];
        private Color[] Fire_Color = new Color[5] { Color.White, Color.Yellow, Color.Orange, Color.Red, Color.Transparent };
        private VisualizationData Visualization = new VisualizationData();
        private int[,] Medals = new int[6, 8];
        private help_float Help_Float = new help_float();
        private float[] Wow_Y;
        private List<Barrier> Obstacles = new List<Barrier>();
        private lax_stream Lax_Stream = new lax_stream();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            MyAudioEngine = new AudioEngine(@"Content\audio.xgs");
            MyWaveBank = new WaveBank(MyAudioEngine, @"Content\Wave Bank.xwb");
            MySoundBank = new SoundBank(MyAudioEngine, @"Content\Sound Bank.xsb");
            Volume = MyAudioEngine.GetCategory("Music");
            Slo_Sound = MySoundBank.GetCue("slo_mo");
            CurrentSayCue = MySoundBank.GetCue("vothousand");
            VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");
            VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Content.Load<SpriteFont>("Font");
            Font_Wow = Content.Load<SpriteFont>("Font_Wow");
            Font_Num = Content.Load<SpriteFont>("Font_Num");
            image_upsell = Content.Load<Texture2D>("upsell");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            if (Error.Show) Error_Show();
            if (!Error.Show && !Guide.IsVisible)
            {
                if (SaveGameRequested > 0)
                {
                    if (SaveGameRequested == 1) SaveData();
                    --SaveGameRequested;
                }
                else
                {

                    if (Fade == 0 && Fade_Target == 0)
                    {
                        if (State == state.Load) Load(); else
                        if (State == state.Splash) Splash_Nav(); else
                        if (State == state.Title) Title_Nav(); else
                        if (State == state.Select) Select_Nav(); else
                        if (State == state.Highscores) Highscores_Nav(); else
                            Play_Nav();
                        Check_Profile();
                        Check_Trial_Mode();
                    }
                }
            }
            if (State == state.Splash)
            {
                ++Coin;
                if (Coin == 360) Coin = 0;
            }
            // check for guide
            if (Guide.IsVisible && State == state.Play && !Pause)
            {
                Guide_Paused = true;
                Pause_Game();
            }

            // check for guide exit
            if (!Guide.IsVisible && State == state.Play && Pause && Guide_Paused)
                UnPause_Game();
            if (Pause || Guide_Paused)
            {
                if (MediaPlayer.State == MediaState.Playing) MediaPlayer.Pause();
            }
            else
            {
                if (MediaPlayer.State == MediaState.Paused) MediaPlayer.Resume();
            }
            MyAudioEngine.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();
            if(State == state.Load)
            {
                spriteBatch.Draw(image_upsell, Vector2.Zero, Color.White);
                spriteBatch.DrawString(Font, "LOADING", new Vector2(640, 485), Color.White, 0,
                             new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), .75f, SpriteEffects.None, 0);
            }
            else if (State == state.Title) Title_Draw(); else
                if (State == state.Select) Select_Draw(); else
                    if (State == state.Splash) Splash_Draw(); else
                        if (State == state.Highscores) Highscores_Draw(); else
                            Play_Draw();
            if (Uses_Data)
            {
                if (SaveGameRequested > 0)
                {
                    spriteBatch.Draw(image_sdg_bar, new Vector2(640, 360), null, Color.White, 0,
                                new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "SAVING", new Vector2(640, 360), Color.White, 0,
                         new Vector2(Font.MeasureString("SAVING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);

                }
                if (!Press_Start && !DataLoaded && !Error.No_Load)
                {
                    spriteBatch.Draw(image_sdg_bar, new Vector2(640, 360), null, Color.White, 0,
                                new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "LOADING", new Vector2(640, 360), Color.White, 0,
                                 new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                }
            }
            FadeScreen();
            if (Fade > 0) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black * MathHelper.Lerp(0, 1, (float)Fade / Fade_Speed));
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
