/*
 * Hands out string URLs for textures and resolves them back to the textures, keeping every
 * registered texture in the dictionary of a lazily created singleton.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelrero
{
    public class ResourceManager
    {
        private static ResourceManager m_inst;

        public static ResourceManager Inst => m_inst ??= new ResourceManager();

        private Dictionary<string, Texture2D> m_textureDict = new();

        public const string URL_PREFIX = "id://";

        public string GetTextureUrl(Texture2D texture)
        {
            if (texture == null) return null;

            var texUrl = URL_PREFIX + texture.GetInstanceID().ToString("x8");
            m_textureDict[texUrl] = texture;
            return texUrl;
        }

        public Texture2D GetTexture(string url)
        {
            // Returns null for an unregistered URL.
            m_textureDict.TryGetValue(url, out var texture);
            return texture;
        }
    }
}
