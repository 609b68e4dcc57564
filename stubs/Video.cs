// Stand-in for the video renderer: MonoGame's Video and VideoPlayer throw on DesktopGL, so these
// source types (in XNA's namespace) take their place; the player keeps its state and gives no frames.
// Also VisualizationData and MediaPlayer.GetVisualizationData, which MonoGame lacks: the spectrum stays 0.
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        public System.TimeSpan Duration { get; }
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            return new Video();
        }
    }

    public class VideoPlayer
    {
        public MediaState State { get; private set; }
        public System.TimeSpan PlayPosition { get { return System.TimeSpan.Zero; } }

        public void Play(Video video) { State = MediaState.Playing; }

        public void Pause() { if (State == MediaState.Playing) State = MediaState.Paused; }

        public void Resume() { if (State == MediaState.Paused) State = MediaState.Playing; }

        public void Stop() { State = MediaState.Stopped; }

        public Texture2D GetTexture() { return null; }
    }

    public class VisualizationData
    {
        public float[] Frequencies { get; } = new float[256];
    }

    public static class MediaPlayerVisualization
    {
        extension(MediaPlayer)
        {
            public static void GetVisualizationData(VisualizationData data) { }
        }
    }
}
