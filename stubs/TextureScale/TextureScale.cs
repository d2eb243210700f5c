// Replacement for the TextureScale add-on: a bilinear resample of a texture's pixels, in place.
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] source = tex.GetPixels();
		int w = tex.width, h = tex.height;
		Color[] result = new Color[newWidth * newHeight];
		float ratioX = newWidth > 1 ? (w - 1f) / (newWidth - 1f) : 0;
		float ratioY = newHeight > 1 ? (h - 1f) / (newHeight - 1f) : 0;
		for (int y = 0; y < newHeight; y++)
		{
			float sy = y * ratioY;
			int y0 = (int)sy, y1 = Mathf.Min(y0 + 1, h - 1);
			for (int x = 0; x < newWidth; x++)
			{
				float sx = x * ratioX;
				int x0 = (int)sx, x1 = Mathf.Min(x0 + 1, w - 1);
				Color bottom = Color.Lerp(source[y0 * w + x0], source[y0 * w + x1], sx - x0);
				Color top = Color.Lerp(source[y1 * w + x0], source[y1 * w + x1], sx - x0);
				result[y * newWidth + x] = Color.Lerp(bottom, top, sy - y0);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(result);
		tex.Apply();
	}
}
