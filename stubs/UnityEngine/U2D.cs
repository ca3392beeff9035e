// Stand-in for UnityEngine.U2D.SpriteAtlas: a named set of sprites the start fills.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        // Host side: the sprites packed in this atlas.
        public List<Sprite> packed = new List<Sprite>();

        // The packed sprite with that name, or null.
        public Sprite GetSprite(string name)
        {
            foreach (Sprite sprite in packed)
                if (sprite != null && sprite.name == name) return sprite;
            return null;
        }
    }
}
