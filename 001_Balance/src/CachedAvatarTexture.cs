/*
 * Saves Texture2D objects as files under the app's temporary cache folder, in one subfolder per
 * category, and loads them back through a coroutine started on a caller-supplied MonoBehaviour.
 * Each cache key goes through GetMD5AsHex to form the file name, so any string works as a key.
 * CacheTexture writes a header of format, mipmap flag, width and height, then the raw pixel bytes.
 * The reader reads them back in that same order, so the two methods must change together. Results
 * arrive by callback, either as a Texture2D or as a sprite set on a UI Image.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class CachedAvatarTexture
{
    private string cacheCategory;

    public CachedAvatarTexture(string category)
    {
        cacheCategory = category;
        // A null or empty category falls back to the shared "common" folder.
        if(string.IsNullOrEmpty(cacheCategory))
        {
            cacheCategory = "common";
        }
    }
    
    public void ResetCache(string fileName)
    {
        string filePath = GetFileName(fileName);
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }
	
    private string GetFileName(string fileName)
    {
        string cacheCategoryDirectory = Path.Combine(UnityEngine.Application.temporaryCachePath, cacheCategory);
        // CreateDirectory does nothing when the folder exists, and it runs on every lookup, so
        // even HasCachedTexture and ResetCache create the category folder.
        Directory.CreateDirectory(cacheCategoryDirectory);

        // The hashed key is the whole file name, with no extension.
        return Path.Combine(cacheCategoryDirectory, fileName.GetMD5AsHex());
    }
	
    public bool HasCachedTexture(string fileName)
    {
        string file = GetFileName(fileName);
        return File.Exists(file);
    }
	
    public void CacheTexture(Texture2D texture, string fileName)
    {
        string file = GetFileName(fileName);
        // FileMode.Create overwrites an existing entry for the same key.
        using (FileStream writeStream = new FileStream(file, FileMode.Create))
        {
            using (BinaryWriter writer = new BinaryWriter(writeStream))
            {
                writer.Write((int)texture.format);
                writer.Write(texture.mipmapCount > 1);
                writer.Write(texture.width);
                writer.Write(texture.height);
                writer.Write(texture.GetRawTextureData());
            }
        }
    }
    
    private IEnumerator GetCachedTextureRoutine(string fileName, Action<bool, Texture2D> callback)
    {
        string file = GetFileName(fileName);
        if(!File.Exists(file))
        {
            // A missing file reports failure before the first yield, so the callback runs during
            // StartCoroutine itself.
            callback(false, null);
            yield break;
        }
        
        Texture2D texture = null;

        using (FileStream readStream = new FileStream(file, FileMode.Open))
        {
            using (BinaryReader reader = new BinaryReader(readStream))
            {
                int format = reader.ReadInt32();
                bool mipmap = reader.ReadBoolean();
                int width = reader.ReadInt32();
                int height = reader.ReadInt32();

                // The header takes 13 bytes (4 + 1 + 4 + 4), so this asks for more than remains.
                // ReadBytes stops at end of stream and returns just the pixel data.
                byte[] rawData = reader.ReadBytes((int)readStream.Length);
                
                texture = new Texture2D(width, height, (TextureFormat)format, mipmap);
                
                texture.LoadRawTextureData(rawData);
                texture.Apply();
            }
        }
        
        callback(texture != null, texture);
    }

    public void UpdateImageFromCachedTexture(MonoBehaviour behaviour, Image render, string fileName)
    {
        behaviour.StartCoroutine(GetCachedTextureRoutine(fileName, delegate(bool success, Texture2D t)
        {
            if(success)
            {
                // The sprite covers the whole texture with a centred pivot. On failure the Image
                // keeps its current sprite.
                render.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            }
        }));
    }
    
    public void GetCachedTexture(MonoBehaviour behaviour, string fileName, Action<bool, Texture2D> callback)
    {
        behaviour.StartCoroutine(GetCachedTextureRoutine(fileName, callback));
    }
}
