// Stand-in for the NGUI UI kit's widgets (not the real kit; nothing is drawn): UIWidget, UILabel, UISprite,
// UISlicedSprite, UITexture and UIAtlas hold the state the game sets and reads (text, sprite name, texture,
// colour and alpha, size, depth). There are no fonts and no atlas art: sizes are what was set, not measured.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>One side of a widget's anchor: the target it follows and the offset in pixels from it.</summary>
	public class AnchorPoint
	{
		public Transform target;
		public int absolute;
	}

	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;
	[SerializeField] int mDepth = 0;

	/// <summary>When set, NGUI keeps the object's BoxCollider the widget's size (the collider is not sized here).</summary>
	public bool autoResizeBoxCollider = false;

	// Not serialized: a copied widget starts unanchored.
	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(0, value); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(0, value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Anchors all four sides to the target's edges. A camera target is the whole screen, so the
	/// widget takes the screen's size in UI units.</summary>
	public void SetAnchor(Transform t)
	{
		leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = t;
		leftAnchor.absolute = rightAnchor.absolute = bottomAnchor.absolute = topAnchor.absolute = 0;
		if (t != null && t.GetComponent<Camera>() != null)
		{
			float adjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
			width = Mathf.RoundToInt(Screen.width * adjustment);
			height = Mathf.RoundToInt(Screen.height * adjustment);
		}
	}

	/// <summary>NGUI sizes the widget to its art here; there is no art, so the widget keeps its size.</summary>
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = string.Empty;
	[SerializeField] int mFontSize = 16;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}
}

public class UISprite : UIWidget
{
	// Kept as a plain Object so that the engine's scene fill does not invent a child object for an unset
	// atlas (an atlas is an asset, not a child).
	[SerializeField] UnityEngine.Object mAtlas;
	[SerializeField] string mSpriteName = string.Empty;

	public UIAtlas atlas
	{
		get { return mAtlas as UIAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	[SerializeField] float mFillAmount = 1f;

	/// <summary>How much of a filled sprite is drawn, 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

/// <summary>NGUI's older nine-sliced sprite: a sprite.</summary>
public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}

/// <summary>A sprite sheet asset; only its material is kept (there are no sprites in it).</summary>
public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material mMaterial;

	public Material spriteMaterial
	{
		get { return mMaterial; }
		set { mMaterial = value; }
	}
}
