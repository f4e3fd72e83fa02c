// Replacement for the community TextureScale script (written here from its caller): resizes a
// texture in place, each new pixel blended bilinearly from the four nearest old ones.
using UnityEngine;

public static class TextureScale {
	public static void Bilinear (Texture2D tex, int newWidth, int newHeight) {
		Color[] old = tex.GetPixels ();
		int width = tex.width, height = tex.height;
		Color[] scaled = new Color[newWidth * newHeight];
		float ratioX = newWidth > 1 ? (width - 1f) / (newWidth - 1) : 0;
		float ratioY = newHeight > 1 ? (height - 1f) / (newHeight - 1) : 0;
		for (int y = 0; y < newHeight; y++) {
			int y0 = (int)(y * ratioY), y1 = System.Math.Min (y0 + 1, height - 1);
			float fy = y * ratioY - y0;
			for (int x = 0; x < newWidth; x++) {
				int x0 = (int)(x * ratioX), x1 = System.Math.Min (x0 + 1, width - 1);
				float fx = x * ratioX - x0;
				Color bottom = Color.Lerp (old [y0 * width + x0], old [y0 * width + x1], fx);
				Color top = Color.Lerp (old [y1 * width + x0], old [y1 * width + x1], fx);
				scaled [y * newWidth + x] = Color.Lerp (bottom, top, fy);
			}
		}
		tex.Resize (newWidth, newHeight);
		tex.SetPixels (scaled);
		tex.Apply ();
	}
}
