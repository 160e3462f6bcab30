/*
 * Gathers the id of every focus scene in scenarios that have a focus sequence, asks BundleResource
 * for a matching asset bundle per id, then yields each frame until every completion callback has
 * counted down. Run DownloadNeedScene as a coroutine and poll IsFinishDownload.
 */
using System.Collections;
using System.Collections.Generic;
using FOX3api;
using Torravan;


public class JuegoSceneDownloader
{
	private int downloadRemains;
	private bool isFinishDownload;
	public JuegoSceneDownloader(){
	}
	
	public IEnumerator DownloadNeedScene(List<SimulationScenario> scenarios)
	{
		isFinishDownload = false;
		
		List<string> sceneList = new List<string>();
		for( int i = 0; i < scenarios.Count; i++)
		{
			var ss = scenarios[ i ];
			if (ss.focusSequence != null) 
			{
				for( int j = 0; j < ss.focusSequence.focusScenes.Count; j++)
				{
					var fs = ss.focusSequence.focusScenes[ j ];
					sceneList.Add (fs.id.ToString ());
				}
			}
		}
		
		// Set before any request starts so each callback counts down from the full total; with no
		// scenes it is zero and the wait loop is skipped.
		downloadRemains = sceneList.Count;
		for( int i = 0; i < sceneList.Count; i++)
		{
			var id = sceneList[i];
			string assetBundleName = "init/matchbundles/juegoanimations/" + id;
			
			BundleResource.EnsureAssetBundleExistsAsync( assetBundleName, () => { 
				// APIの返却
				downloadRemains --;
			});
		}

		// Repeated ids each get their own request and callback, so the count still reaches zero.
		while (0 < downloadRemains)
		{
			yield return null;
		}
		isFinishDownload = true;
		yield return null;
	}
	
	public bool IsFinishDownload()
	{
		return isFinishDownload;
	}
}
