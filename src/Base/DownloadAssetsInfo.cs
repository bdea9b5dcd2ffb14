/*
 * Reports overall download progress: finished assets count fully, and the active WWW request adds
 * its fractional share.
 */
using System;
using UnityEngine;

public class DownloadAssetsInfo
{
	public WWW www;
	public int loadedCount;
	public int maxCount;

	public float Progress
	{
		get
		{
			var p = (float)loadedCount / maxCount;

			if (www != null)
				p += 1.0f / maxCount * www.progress;

			return Mathf.Clamp01(p);
		}
	}
}
