// Stand-in for Spine's Skeleton (namespace Spine): slot attachments and horizontal flip.
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        public bool FlipX;
        // Slot name -> attachment name (string), Unity sprite, or null when cleared.
        public readonly Dictionary<string, object> attachments = new Dictionary<string, object>();

        public void SetAttachment(string slotName, string attachmentName)
        {
            attachments[slotName] = attachmentName;
        }

        public void AttachUnitySprite(string slotName, UnityEngine.Sprite sprite)
        {
            attachments[slotName] = sprite;
        }
    }
}
