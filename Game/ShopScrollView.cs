/*
 * Instantiates one copy of itemObj under this transform for each entry in itemNameList, naming
 * them item0, item1 and so on.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopScrollView : MonoBehaviour 
{
    public GameObject itemObj = null;
    int itemCount = 0;

    List<Transform> itemList;

    public string[] itemNameList;
    public string[] itemImageList;
    public UILabel charNameLabel;
    public UISprite charImageSprite;

    void Start()
    {
        itemList = new List<Transform>();
        itemCount = itemNameList.Length;

        // アイテムの用意
        for (int i = 0; i < itemCount; i++)
        {
            // Sets the shared label and sprite just before cloning, so a clone picks up these
            // values only if these widgets are part of itemObj.
            charNameLabel.text = itemNameList[i];
            // itemImageList must be at least as long as itemNameList.
            charImageSprite.spriteName = itemImageList[i];
            GameObject obj = (GameObject)Instantiate(itemObj);
            obj.transform.parent = transform;
            obj.transform.localScale = Vector3.one;
            obj.name = "item" + i;
            itemList.Add(obj.transform);
        }
    }
}
