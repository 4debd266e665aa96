/*
 * Picks one of eight cells of an eye texture from the object's height. Awake gives every renderer
 * under searchGroup that shares eyeDefSource a single hidden copy of that material. This lets
 * Update shift the copy's texture offset without touching the asset. OnDestroy frees the copy.
 */
using UnityEngine;

public class UVAnimationEyeDef : MonoBehaviour {
    public Material eyeDefSource;
    public GameObject searchGroup;
    private Material mEyeDef;
    private Material GetEyeDef()
    {
        if(mEyeDef==null)
        {
            mEyeDef = new Material(eyeDefSource);
            // Hidden, unsaved objects are not freed automatically, hence the DestroyImmediate in
            // OnDestroy.
            mEyeDef.hideFlags = HideFlags.HideAndDontSave;
            mEyeDef.name = eyeDefSource.name+ "(Clone)";
        }
        return mEyeDef;
    }
    void OnDestroy()
    {
        if(mEyeDef!=null)
        {
            DestroyImmediate(mEyeDef);
        }
    }
    void Awake() {
        Renderer[] renderers= searchGroup.GetComponentsInChildren<Renderer>();
        Material material = GetEyeDef();
        foreach(Renderer render in renderers)
        {
            if(render.sharedMaterial == eyeDefSource)
            {
                render.material  = material;
            }
        }
    }
	void Update () {
        // Bands are 0.1 wide and shifted down by epsilon, so y 0.35 is below 0.39 and selects (0,
        // -0.75). Column 0 holds the first four cells and column -0.5 the next four. A y of 0.69
        // or more selects the last cell.
        float epsilon = 0.01f;
        if (transform.position.y < 0.1f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(0f, 0f);
        } else if (transform.position.y < 0.2f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(0f, -0.25f);
        } else if (transform.position.y < 0.3f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(0f, -0.5f);
        } else if (transform.position.y < 0.4f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(0f, -0.75f);
        } else if (transform.position.y < 0.5f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(-0.5f, 0f);
        } else if (transform.position.y < 0.6f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(-0.5f, -0.25f);
        } else if (transform.position.y < 0.7f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(-0.5f, -0.5f);
        } else if (transform.position.y >= 0.7f - epsilon) {
            GetEyeDef().mainTextureOffset = new Vector2(-0.5f, -0.75f);
        }
	}
}
