using UnityEngine;

/// <summary>
/// Scrolls the main texture and the bump map offsets by a fixed amount each frame, so the speed
/// depends on frame rate.
/// </summary>
public class MoveTexture : MonoBehaviour {
	
	public bool mainTexture;
	public bool bumpTexture;

	public bool main_xAxis;
	public bool main_yAxis;
	public bool bump_xAxis;
	public bool bump_yAxis;
	
	public float offsetX;
	public float offsetY;
	public float bumpOffsetX;
	public float bumpOffsetY;
	
	public float moveBaseConstant = 0.001f;
	public float moveBumpConstant = 0.001f;

	// Use this for initialization
	void Start () {
	offsetX = 0f;
	offsetY = 0f;
	bumpOffsetX = 0f;
	bumpOffsetY = 0f;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Offsets accumulate even when the matching texture flag is off, and they grow without bound.
	/// </summary>
	void LateUpdate () {
		if(main_xAxis){
			offsetX = offsetX + moveBaseConstant;
		}
		if(main_yAxis){
			offsetY = offsetY + moveBaseConstant;
		}
		if(bump_xAxis){
			bumpOffsetX = bumpOffsetX + moveBumpConstant;
		}
		if(bump_yAxis){
			bumpOffsetY = bumpOffsetY + moveBumpConstant;
		}
		
		// When both axes are enabled, the Y call carries the X offset along, so both scrolls show.
		if(mainTexture && main_xAxis){
			// Reading renderer.material creates a copy of the material for this renderer alone.
			renderer.material.SetTextureOffset("_MainTex",new Vector2(offsetX, 0));
		}
		if(mainTexture && main_yAxis){
			renderer.material.SetTextureOffset("_MainTex",new Vector2(offsetX, offsetY));
		}
		if(bumpTexture && bump_xAxis){
			renderer.material.SetTextureOffset("_BumpMap",new Vector2(bumpOffsetX, 0));
		}
		if(bumpTexture && bump_yAxis){
			renderer.material.SetTextureOffset("_BumpMap",new Vector2(bumpOffsetX, bumpOffsetY));
		}
		
		
	}
}
