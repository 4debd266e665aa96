/*
 * Builds a horizontal strip of selectable banners, either dancers or stages depending on this
 * object's name, and tracks which one is selected. Start calls CreateTable, which picks SetDancer
 * or SetStage. Each of those fetches a key list, clones the hidden bannerObj template once per
 * key, then calls SetPage. SetPage is where a selection takes effect: it wraps the index, toggles
 * the prev/next buttons, fills labels from resource data, publishes the choice to UIManager,
 * raises the selected banner's depth and centres it. Button clicks and UICenterOnChild's onCenter
 * callback both lead into SetPage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScrollBanner : MonoBehaviour 
{
    public UIRoot uiRoot;
    public GameObject bannerObj = null;
    /// <summary>
    /// Equals bannerList.Count after a rebuild; SetPage wraps indices against it.
    /// </summary>
    int bannerCount = 0;
    /// <summary>
    /// Indexes both mKeyArray and bannerList. Its current value is kept as the start page when no
    /// key matches selectKey.
    /// </summary>
    public int nowBanner = 0;

    List<Transform> bannerList;
	/// <summary>
	/// Key list for the current mode, cast to string on each read; its order matches the banner
	/// order.
	/// </summary>
	System.Collections.ArrayList mKeyArray = null;
    UICenterOnChild center;
    int bannerNo;
    // ステージセレクト用
    public GameObject stageImageSprite;

    // オブジェクトの関連付け
    public string[] dancerNameList;
    public string[] genreNameList;
    public string[] stageNameList;
    public UILabel dancerNameTxt;
    public UILabel genreNameTxt;
    public UILabel stageNameTxt;
    public GameObject dancerNextButton;
    public GameObject dancerPrevButton;
    public GameObject stageNextButton;
    public GameObject stagePrevButton;

    /// <summary>
    /// Stays false until Update has run more than 10 times since start or the last init(), and
    /// DragBanner ignores callbacks until then.
    /// </summary>
    public bool flg;
    int frameCount;
	/// <summary>
	/// Language code passed to Resource00Define.TEXT for every label lookup.
	/// </summary>
	private string mStrLang = "ja-jp";

    void Awake()
    {
        bannerList = new List<Transform>();
        // Needs a UICenterOnChild on the same object; SetPage centres through it.
        center = GetComponent<UICenterOnChild>();
        bannerCount = 0;
        center.onCenter = DragBanner;
        // The template stays inactive; the builders activate it only while cloning, so the copies
        // start active.
        bannerObj.SetActive(false);
    }
    
    void Start()
    {
		CreateTable(null);
    }

    /// <summary>
    /// Restarts the 10-frame window during which drag callbacks are ignored.
    /// </summary>
    public void init()
    {
        flg = false;
        frameCount = 0;
    }

    public void Update()
    {
        frameCount++;
        // From the 11th call on, flg stays true while frameCount keeps counting.
        if (frameCount > 10)
        {
            flg = true;
            return;
        }
    }

    
    public void OnClickNext()
    {
        // The prefix increment changes nowBanner before SetPage wraps it, e.g. with 4 banners 3
        // becomes 4, then 0.
        SetPage(++nowBanner);
    }

    public void OnClickPrev()
    {
        SetPage(--nowBanner);
    }

    public void DragBanner(GameObject obj)
    {
        if(!flg)
        {
            return;
        }

        // Index comes from the clone name, "Banner3" giving 3; int.Parse throws if the name is in
        // another form.
        bannerNo = int.Parse(obj.name.Replace("Banner", string.Empty));
        // Centring on the banner that is already selected does nothing, so no sound or UI update
        // repeats.
        if (bannerNo == nowBanner)
        {
            return;
        }

        SetPage(bannerNo);
    }

    /// <summary>
    /// Out-of-range pages wrap: past the end goes to 0, below 0 goes to the last banner.
    /// </summary>
    public void SetPage(int no)
    {
        if (no >= bannerCount)
        {
            nowBanner = 0;
        }
        else if (no < 0)
        {
            nowBanner = bannerCount - 1;
        }
        else
        {
            nowBanner = no;
        }

        
        // A set stageImageSprite means stage mode; otherwise the dancer widgets are used.
        if (stageImageSprite)  /* ステージ選択 */
        {
            // ボタン表示管理
            if (nowBanner == 0)
            {
                stagePrevButton.SetActive(false);
            }
            else
            {
                stagePrevButton.SetActive(true);
            }
            // Prev is hidden on the first page and next on the last; with a single banner both are
            // hidden.
            if (nowBanner == bannerCount - 1)
            {
                stageNextButton.SetActive(false);
            }
            else
            {
                stageNextButton.SetActive(true);
            }

			// name取得
			var namedatastage = Resource00.sharedInstance.getResourceDictionary(Resource00Define.RESOURCE_STAGE, (string)mKeyArray[nowBanner]);

            // ステージ画像
			stageImageSprite.GetComponent<UISprite>().spriteName = (string)JsonUtility.GetProperty(namedatastage, Resource00Define.STAGE_SELECT_IMAGE_SUB) + "@2x";
            // テキスト
			stageNameTxt.text = (string)JsonUtility.GetProperty(namedatastage, Resource00Define.TEXT(mStrLang));

			// Key goes into a static field, while the index goes onto the UIManager found on
			// uiRoot.
			UIManager.stageName = (string)mKeyArray[nowBanner];
            uiRoot.GetComponent<UIManager>().stageBannerNum = nowBanner;
        }


        else  /* キャラクター選択 */
        {
            // ボタン表示管理
            if (nowBanner == 0)
            {
                dancerPrevButton.SetActive(false);
            }
            else
            {
                dancerPrevButton.SetActive(true);
            }
            if (nowBanner == bannerCount - 1)
            {
                dancerNextButton.SetActive(false);
            }
            else
            {
                dancerNextButton.SetActive(true);
            }
			
			// name取得
			var namedata = Resource00.sharedInstance.getResourceDictionary(Resource00Define.RESOURCE_CHARACTER, (string)mKeyArray[nowBanner]);
            // Genre text comes from the dance resource whose key is the character's dance-name
            // property.
            var namedatadance = Resource00.sharedInstance.getResourceDictionary(Resource00Define.RESOURCE_DANCE, (string)JsonUtility.GetProperty(namedata, Resource00Define.CHARACTER_DANCE_NAME));
            // テキスト
			dancerNameTxt.text = (string)JsonUtility.GetProperty(namedata, Resource00Define.TEXT(mStrLang));
			genreNameTxt.text = (string)JsonUtility.GetProperty(namedatadance, Resource00Define.TEXT(mStrLang));

			uiRoot.GetComponent<UIManager>().dancerBannerNum = nowBanner;
			UIManager.dancerName = (string)mKeyArray[nowBanner];

			// The selected banner object itself is also published through a static field.
			UIManager.dancerBanner = bannerList[nowBanner].transform.gameObject;
        }


        // Selected banner gets depth 10 and all others 2, so it draws above any overlapping
        // neighbour.
        for (int i = 0; i < bannerList.Count; i++)
        {
            if (nowBanner == i)
            {
                bannerList[i].GetComponent<UIWidget>().depth = 10;
            }
            else
            {
                bannerList[i].GetComponent<UIWidget>().depth = 2;
            }
        }

		// SEを鳴らす
		UIManager.sharedInstance.PlaySelectSE();

		// Centres only after the depths are set, so the centred banner is already on top.
		center.CenterOn(bannerList[nowBanner].transform);


    }

	public string GetSelectedKey ()
	{
		// Valid only after CreateTable has filled mKeyArray.
		return (string)mKeyArray[nowBanner];
	}
        
	public void CreateTable(string selectKey)
    {
        // Mode depends on the exact GameObject name; any other name builds stages.
        if(this.name == "Dancer_ScrollView")
        {
			SetDancer(selectKey);
        }
        else
        {
			SetStage(selectKey);
        }
    }

	public void SetDancer(string selectKey )
	{
		// The list and children are cleared before rebuilding, so banner indices restart at 0.
		bannerList.Clear();
		gameObject.DeleteAllChild();

		mKeyArray = Resource00Util.CreateCharacterSelectArray();
		
		
		bannerObj.SetActive(true);
		for( int i=0; i<mKeyArray.Count; i++ )
		{
            string key = (string)mKeyArray[i];

			// A null selectKey, as passed from Start, matches nothing and leaves nowBanner as it
			// was; with duplicate keys the last match wins.
			if( key == selectKey ){
				nowBanner = i;
				Debug.Log(
					"nowbanner = " + selectKey +
					" index = " + i
					);
			}

			GameObject bnrObj = (GameObject)Instantiate( bannerObj );

			var data = Resource00.sharedInstance.getResourceDictionary(Resource00Define.RESOURCE_CHARACTER, key);

	
			bnrObj.transform.parent = transform;
			bnrObj.transform.localScale = Vector3.one;
			
			UIWidget widget = bnrObj.GetComponent("UISprite") as UIWidget;
			// All four anchors point at the scroll view so each banner lays out relative to it.
			widget.topAnchor.target = transform;
			widget.bottomAnchor.target = transform;
			widget.leftAnchor.target = transform;
			widget.rightAnchor.target = transform;
			
			// Image name from the resource gets the "@2x" suffix.
			bnrObj.GetComponent<UISprite>().spriteName = (string)JsonUtility.GetProperty(data, Resource00Define.CHARACTER_SELECT_IMAGE) + "@2x";
			// DragBanner parses this name back into the index.
			bnrObj.name = "Banner" + i;
			bannerList.Add(bnrObj.transform);
			
			
		}
		bannerCount = bannerList.Count;
		
		for (int i = 0; i < bannerList.Count; i++)
		{
			if (nowBanner == i)
			{
				bannerList[i].GetComponent<UIWidget>().depth = 10;
			}
			else
			{
				bannerList[i].GetComponent<UIWidget>().depth = 2;
			}
		}
		
		
		// After the grid lays out its children, the view is shifted so the selected cell sits at
		// the origin: cellWidth 200, nowBanner 2 gives x = -400.
		GetComponent<UIGrid>().Reposition();
		Vector3 pos = transform.localPosition;
		UIGrid grid = GetComponent<UIGrid>();
		pos.x = -grid.cellWidth * nowBanner;
		transform.localPosition = pos;
		
		// If nowBanner is outside the new count, SetPage wraps it.
		SetPage(nowBanner);
		
		// Template returns to inactive once every clone exists.
		bannerObj.SetActive(false);
	}

	public void SetStage (string selectKey)
	{
		bannerList.Clear();
		gameObject.DeleteAllChild();

		// Same build as SetDancer but with stage keys, and without the grid reposition or offset.
		mKeyArray = Resource00Util.CreateStageSelectArray();

		bannerObj.SetActive(true);
		for( int i=0; i<mKeyArray.Count; i++ )
		{
			string key = (string)mKeyArray[i];
			
			if(key == selectKey)
			{
				nowBanner = i;
			}
			
			GameObject bnrObj = (GameObject)Instantiate( bannerObj );
			
			var data = Resource00.sharedInstance.getResourceDictionary(Resource00Define.RESOURCE_STAGE, key);
			
			bnrObj.transform.parent = transform;
			bnrObj.transform.localScale = Vector3.one;
			
			UIWidget widget = bnrObj.GetComponent("UISprite") as UIWidget;
			widget.topAnchor.target = transform;
			widget.bottomAnchor.target = transform;
			widget.leftAnchor.target = transform;
			widget.rightAnchor.target = transform;
			
			// ステージ画像セット
			bnrObj.GetComponent<UISprite>().spriteName = (string)JsonUtility.GetProperty(data, Resource00Define.STAGE_SELECT_IMAGE) + "@2x";
			bnrObj.name = "Banner" + i;
			bannerList.Add(bnrObj.transform);
		}
		bannerCount = bannerList.Count;
		
		for (int i = 0; i < bannerList.Count; i++)
		{
			if (nowBanner == i)
			{
				bannerList[i].GetComponent<UIWidget>().depth = 10;
			}
			else
			{
				bannerList[i].GetComponent<UIWidget>().depth = 2;
			}
		}

		// Placement here rests on SetPage's CenterOn alone.
		SetPage(nowBanner);
		
		bannerObj.SetActive(false);
	}

	
}
