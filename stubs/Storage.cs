// Stand-in for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have: a working
// replacement where the storage device is a folder under LocalApplicationData (XDG_DATA_HOME on Linux)
// and a container is a subfolder of it.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SavedGames");

        public bool IsConnected { get { return true; } }

        // the selector completes at once: there is one device
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageDevice());
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageContainer(Directory.CreateDirectory(Path.Combine(Root, displayName)).FullName));
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }
    }

    public class StorageContainer : IDisposable
    {
        readonly string Folder;

        public StorageContainer(string folder)
        {
            Folder = folder;
        }

        public bool FileExists(string file) { return File.Exists(Path.Combine(Folder, file)); }

        public void DeleteFile(string file) { File.Delete(Path.Combine(Folder, file)); }

        public Stream CreateFile(string file) { return File.Create(Path.Combine(Folder, file)); }

        public Stream OpenFile(string file, FileMode mode) { return File.Open(Path.Combine(Folder, file), mode); }

        public void Dispose() { }
    }
}
