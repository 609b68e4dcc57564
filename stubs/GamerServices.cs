// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (sign-in, billing and the console's
// system UI), which MonoGame does not have. Nothing is ever bought; dialogs ask on the console.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Imitates XNA gamer services on the console and in memory: sign-ins sit in a dictionary keyed
    /// by player, and the keyboard and message-box dialogs each read one line from standard input
    /// on a thread-pool task, which IsVisible watches until it completes.
    /// </summary>
    public enum MessageBoxIcon { Warning, Alert }

    public enum NotificationPosition { BottomCenter }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent;
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
        public string Gamertag;
    }

    public class SignedInGamer : Gamer
    {
        public bool IsGuest, IsSignedInToLive;
        public GamerPrivileges Privileges = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        readonly Dictionary<PlayerIndex, SignedInGamer> Gamers = new Dictionary<PlayerIndex, SignedInGamer>();

        public SignedInGamer this[PlayerIndex index]
        {
            get { SignedInGamer gamer; return Gamers.TryGetValue(index, out gamer) ? gamer : null; }
            set { if (value == null) Gamers.Remove(index); else Gamers[index] = value; }
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        public static bool SimulateTrialMode = true;
        public static NotificationPosition NotificationPosition;
        static Task Dialog;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return Dialog != null && !Dialog.IsCompleted; } }

        // signs in a local profile (not a guest, not on LIVE) on the first free player
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                if (Gamer.SignedInGamers[i] == null)
                {
                    Gamer.SignedInGamers[i] = new SignedInGamer { Gamertag = Environment.UserName };
                    return;
                }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace: nothing can be bought here.");
        }

        /// <summary>
        /// Here and in BeginShowMessageBox the callback and state are ignored, unlike XNA, which
        /// calls the callback when the dialog closes; callers must poll IsCompleted or block in the
        /// End method.
        /// </summary>
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + Environment.NewLine + description + " [" + defaultText + "]:");
            return Show(() => { string line = Console.In.ReadLine(); return line == null ? null : line.Length == 0 ? defaultText : line; });
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> Buttons = new List<string>(buttons);
            Console.WriteLine(title + Environment.NewLine + text);
            for (int i = 0; i < Buttons.Count; i++)
                Console.WriteLine(i + ": " + Buttons[i]);
            return Show(() =>
            {
                string line = Console.In.ReadLine();
                if (line == null) return (int?)null;
                int pick;
                if (int.TryParse(line, out pick) && pick >= 0 && pick < Buttons.Count) return pick;
                int index = Buttons.FindIndex(b => b.Equals(line.Trim(), StringComparison.OrdinalIgnoreCase));
                return index >= 0 ? index : focusButton;
            });
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        static Task<T> Show<T>(Func<T> ask)
        {
            Task<T> task = Task.Run(ask);
            Dialog = task;
            return task;
        }
    }
}
