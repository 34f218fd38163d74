/*
 * Builds a name-to-sprite lookup. InitSpriteInfoList picks the source by isRereshSprite: every
 * asset in each listed asset bundle, or the sprite list of a SpriteCollection loaded from
 * resources. Both append to spriteInfoList, including any sprites set in the inspector, then
 * rebuild the dictionary that GetSpriteByName reads. Awake sets the static Instance;
 * initialization must precede lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using BundleHotFix;

public class SpriteManager : MonoBehaviour {

	public List<Sprite> spriteInfoList = new List<Sprite>();

    /// <summary>
    /// On duplicate names the first sprite in list order wins; later ones are logged and skipped.
    /// </summary>
    Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

    public string[] imagePath;

	public string[] imageAssetBundles;

    /// <summary>
    /// True loads from asset bundles; false loads from the resources prefab.
    /// </summary>
    public bool isRereshSprite;
    private void Awake()
    {
        Instance = this;
    }

    public void InitSpriteInfoList()
    {
        if (isRereshSprite)
        {
            LoadSpriteInAssetBundle();
        }
        else
        {
            LoadSpriteInResources();
        }
    }

	void LoadSpriteInAssetBundle()
	{
        Debug.Log("LoadSpriteInAssetBundle");
		for(int i = 0;i< imageAssetBundles.Length;i++)
		{
				string bundleName = imageAssetBundles [i];
				// Each bundle must already be loaded by LoadAssetsManager under this name.
				var ab = LoadAssetsManager.Instance.GetAssetBundleByName (bundleName);
				string[] names = ab.GetAllAssetNames ();
			    if (names == null || names.Length < 1) 
				{
					Debug.Log("No sprite in this bundle");
				} 
				else 
				{
					for (int j = 0; j < names.Length; j++) 
					{
                        // Every asset in the bundle is loaded as a Sprite and appended in bundle
                        // order.
                        var sprite = ab.LoadAsset<Sprite> (names[j]);
					    spriteInfoList.Add (sprite);
					}
				}
		}

        // The dictionary is rebuilt from the whole list, so sprites appended by an earlier call
        // are indexed again and any repeats are logged as duplicates.
        spriteDic.Clear();
        for (int i = 0; i < spriteInfoList.Count; i++)
        {
            if (spriteDic.ContainsKey(spriteInfoList[i].name))
            {
                Debug.Log(spriteInfoList[i].name + " 图片重复添加了。");
            }
            else
            {
                spriteDic.Add(spriteInfoList[i].name, spriteInfoList[i]);
            }
        }
	}

	void LoadSpriteInResources()
	{
        GameObject spriteCollection = ResourcesLoadManager.Instance.Load("SpriteCollection", "SpriteCollection");
        // Parents the loaded collection under this manager.
        spriteCollection.transform.parent = this.transform;
        SpriteCollection spriteArray = spriteCollection.GetComponent<SpriteCollection>();

        spriteInfoList.AddRange(spriteArray.spriteInfoList);

        spriteDic.Clear();
        for (int i = 0; i < spriteInfoList.Count; i++)
        {
            if (spriteDic.ContainsKey(spriteInfoList[i].name))
            {
                Debug.Log(spriteInfoList[i].name + " 图片重复添加了。");
            }
            else
            {
                spriteDic.Add(spriteInfoList[i].name, spriteInfoList[i]);
            }
        }
    }

   public Sprite GetSpriteByName(string spriteName)
    {
        // Unknown names log an error and return null, so callers such as icon setup receive no
        // sprite.
        if (!spriteDic.ContainsKey(spriteName))
        {
            Debug.LogError("spriteDic is not Contains "+ spriteName);
            return null;
        }
        else
        {
            return spriteDic[spriteName];

        }
    }


    public static SpriteManager Instance = null;//单例
}
