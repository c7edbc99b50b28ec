// Stand-in for VoxelBusters' share sheet (VoxelBusters.NativePlugins; the plugin is not here):
// showing a sheet prints its text, link and image size, and on the next frame calls back with
// CLOSED, as a sheet the player closes.
using StandIns;
using UnityEngine;
using VoxelBusters.NativePlugins.Internal;

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED
    }

    public delegate void SharingCompletion(eShareResult result);

    public class ShareSheet : ShareView
    {
    }

    public class Sharing
    {
        public void ShowView(ShareSheet sheet, SharingCompletion onCompletion)
        {
            string image = sheet.Image != null ? sheet.Image.width + "x" + sheet.Image.height : "none";
            Debug.Log("[NativePlugins] share sheet: text \"" + sheet.Text + "\", url " + (sheet.URL ?? "none") + ", image " + image);
            StandInRunner.Frames(() =>
            {
                if (onCompletion != null)
                {
                    onCompletion(eShareResult.CLOSED);
                }
            });
        }
    }

    public class UI
    {
        /// <summary>
        /// Where a popover would point on a tablet; nothing to do here.
        /// </summary>
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }
}

namespace VoxelBusters.NativePlugins.Internal
{
    public abstract class ShareView
    {
        public string Text { get; set; }
        public string URL { get; set; }
        public Texture2D Image { get; private set; }

        public void AttachImage(Texture2D texture)
        {
            Image = texture;
        }
    }
}
