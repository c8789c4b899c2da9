/*
 * Lets the player scratch off (clear) or paint in (fill) a sprite by dragging a brush. Awake makes
 * an editable copy of the sprite's texture. setCanClear or setCanFill turns on a mode and seeds
 * the stroke start. Each frame, Update then paints along the segment from the previous to the
 * current brush position and samples the texture to detect completion. On completion the texture
 * is fully cleared or filled and ClearFinish or FillFinish runs. World offsets become pixels at
 * 100 per unit, measured from the texture center.
 */
using UnityEngine;

public abstract class CanEraseable : MonoBehaviour {

	public Texture2D coverTex;
	public bool canClear;
	public bool canFill;
	private Vector3 adjust;
	public Transform posclear;
	public int R = 30;
	private SpriteRenderer render;
	private Texture2D eraseTex;
	private Texture2D currentTex;
	private bool isClear;
	private bool isFill;
	private Vector3 from;
	private Vector3 to;
	public abstract void ClearFinish();
	public abstract void FillFinish();


	void Awake(){
		render = GetComponent<SpriteRenderer>();
		// With no sprite, a blank texture the size of coverTex, filled with nearly transparent
		// black, becomes the starting image.
		if (render.sprite == null && coverTex != null) {
			Color whiteTrans = new Color(0f, 0, 0f, 0.002f);
			currentTex = new Texture2D (coverTex.width, coverTex.height);
			for (int y = 0; y < currentTex.height; ++y) {
				for (int x = 0; x < currentTex.width; ++x) {
					currentTex.SetPixel (x, y, whiteTrans);
				}
			}
			currentTex.Apply ();
		}
		else
			currentTex = render.sprite.texture;
		// Painting edits this copy, which then replaces the sprite with a centered pivot.
		eraseTex = new Texture2D(currentTex.width, currentTex.height);
		eraseTex.SetPixels (currentTex.GetPixels());
		eraseTex.Apply ();
		render.sprite = Sprite.Create(eraseTex, new Rect(0, 0, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));
	}


	public void setAdjust(Vector3 v){
		adjust = v;
	}
	public void clearEraseTex() {
		Color whiteTrans = new Color(0f, 0, 0f, 0.002f);
		for (int y = 0; y < eraseTex.height; ++y) {
			for (int x = 0; x < eraseTex.width; ++x) {
				eraseTex.SetPixel (x, y, whiteTrans);
			}
		}
		eraseTex.Apply ();
	}
	public void fillEraseTex() {
		for (int y = 0; y < eraseTex.height; ++y) {
			for (int x = 0; x < eraseTex.width; ++x) {
				eraseTex.SetPixel (x, y, coverTex.GetPixel(x,y));
			}
		}
		eraseTex.Apply ();
	}

	public void setCanClear(bool bo){
		canClear = bo;
		if (bo) {
			isClear = false;
		}
		Vector3 p = posclear.position;
		p -= transform.position;
		// Brush pixel = offset times 100 plus half the texture size minus R/2; e.g. 0.5 units
		// right on a 400-wide texture with R 30 gives 50 + 200 - 15 = 235.
		int fx = (int)((p.x) * 100) + eraseTex.width / 2 - R / 2;
		int fy = (int)((p.y) * 100) + eraseTex.height / 2 - R / 2;
		from.x = fx;
		from.y = fy;
	}
	public void setCanFill(bool bo){
		canFill = bo;
		if (bo) {
			isFill = false;
		}
		// Fill strokes are seeded from the mouse position rather than from posclear.
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		p -= transform.position;
		int fx = (int)((p.x) * 100) + eraseTex.width / 2 - R / 2;
		int fy = (int)((p.y) * 100) + eraseTex.height / 2 - R / 2;
		from.x = fx;
		from.y = fy;
	}
	public void setFrom(Vector3 v){
		from = v;
	}


	void Update(){
		// Paints only while a mode is on and its completion has not yet been detected.
		if (canClear && !isClear ||  canFill && !isFill) {
			Vector3 p = posclear.position;
			p = p - transform.position + adjust;
			int fx = (int)((p.x) * 100) + eraseTex.width / 2 - R / 2;
			int fy = (int)((p.y) * 100) + eraseTex.height / 2 - R / 2;
			to.x = fx;
			to.y = fy;
			float range = R;
			// The box spans both endpoints plus R on every side, clamped to the texture; e.g.
			// from.x 10, to.x 40, R 30 gives x from 0 to 70.
			var startY = (int)Mathf.Clamp( Mathf.Min(from.y, to.y) - range  , 0f, eraseTex.height);
			var startX = (int)Mathf.Clamp( Mathf.Min(from.x, to.x) - range, 0f, eraseTex.width);
			var endY = Mathf.Clamp( Mathf.Max(from.y, to.y) + range , 0f, eraseTex.height);
			var endX = Mathf.Clamp( Mathf.Max(from.x, to.x) + range , 0f, eraseTex.width);
			int width = (int)(endX - startX);
			int height = (int)(endY - startY);

			float radius = 30f;
			float outerRadius = radius + 1f;
			float outerRadiusSq = outerRadius * outerRadius;

			Color[] c = eraseTex.GetPixels(startX, startY, width, height);
			Color[] data = c;

			// In fill mode the source pixels come from coverTex over the same box; both arrays are
			// row-major, index y*width+x.
			if (canFill) {
				data = coverTex.GetPixels (startX, startY, width, height);
			}
			var clear = new Color(0.0f, 0.0f, 0.0f, 0.002f);

			var start = new Vector2(startX, startY);

			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					var pixel = new Vector2(x, y) + start;
					var pixelCenter = pixel + new Vector2(0.5f, 0.5f);
					var distSq = (pixelCenter - NearestPointStrict(from , to ,pixelCenter )).sqrMagnitude;

					// Pixels farther than 31 from the segment are skipped, so each frame paints a
					// capsule joining the last and current positions.
					if (distSq > outerRadiusSq) continue;
					if (canFill) {
						// Only cover pixels with nonzero alpha are copied, so transparent parts of
						// coverTex leave the existing pixels as they are.
						if (data [y * width + x].a != 0) {
							c [y * width + x] = data [y * width + x];
						}
					} else if (canClear) {
						c [y * width + x] = clear;	
					}
				}
			}

			eraseTex.SetPixels (startX, startY, width, height, c, 0);
			eraseTex.Apply ();
			// The next frame's stroke begins where this one ended.
			from = to;
			if (!isClear && canClear)
				checkClear ();
			else if (!isFill && canFill) {
				checkFill ();
			}
		}
	}
	public bool checkClear(){
		// Samples a 5x5 grid of cell centers; width 500 gives x = 50, 150, ..., 450. Any sample
		// with alpha above 0.01 means the texture is not yet cleared.
		int w = eraseTex.width/5;
		int h = eraseTex.height / 5;
		isClear = true;
		for (int x = w / 2 ; x < eraseTex.width; x += w) {
			for (int y = h /2 ; y < eraseTex.height; y += h) {
				if (eraseTex.GetPixel (x, y).a > 0.01f) {
					isClear = false;
					return false;
				}
			}
		}
		// On success every pixel becomes nearly transparent and isClear stays true, so Update
		// stops painting.
		clearEraseTex ();
		ClearFinish ();
		return true;
	}

	public bool checkFill(){
		int w = eraseTex.width/5;
		int h = eraseTex.height / 5;
		isFill = true;
		for (int x = w / 2 ; x < eraseTex.width; x += w) {
			// Samples where the cover is nearly transparent are skipped. Every other sample must
			// equal coverTex exactly.
			for (int y = h /2 ; y < eraseTex.height; y += h) {
				if (coverTex.GetPixel (x, y).a > 0.01f) {
					if (eraseTex.GetPixel(x,y) != coverTex.GetPixel(x,y)) {
						isFill = false;
						return false;
					}
				}
			}
		}
		// On success the whole texture takes coverTex's pixels and isFill stays true, which ends
		// fill painting.
		fillEraseTex ();
		FillFinish ();
		return true;
	}

	static Vector2 Normalize(Vector2 p) {
		var magnitude = p.magnitude;
		return p / magnitude;
	}

	/// <summary>
	/// Projects point onto the segment; t is the distance along it, clamped to 0..length. A
	/// zero-length segment returns its start, so the stroke paints a disc.
	/// </summary>
	static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		Vector2 dir = lineEnd - lineStart;
		Vector2 d = Normalize(dir);
		float lineLength = dir.magnitude;
		if (lineLength == 0f) return lineStart;
		float t = Vector2.Dot(point - lineStart, d) / Vector2.Dot(d, d);
		return lineStart + Mathf.Clamp(t, 0.0f, lineLength) * d;
	}
}
