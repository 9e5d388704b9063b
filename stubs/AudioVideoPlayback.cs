// Stand-in for Microsoft.DirectX.AudioVideoPlayback (Managed DirectX), which no registry serves.
// Sound is a device: this Audio plays nothing; it holds only the member the game calls (Pause).
namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Audio
    {
        public void Pause()
        {
        }
    }
}
