/*
 * Cycles this object's GUITexture through a texture array at a fixed delay per frame. It builds a
 * delay-then-callback sequence, wrapped in a repeat action, on a separate host GameObject. Start
 * sets the item type, caches the GUITexture and starts the chain. Pause and resume are passed to
 * the stored repeat action, and destroying this component also destroys the host object.
 */
using UnityEngine;

public class GUIFrameAnimation : GUIItem {
	
	public Texture2D[] _AnimationTextures;
	public float _DelayBWFrames = 0.02f;
	
	GameObject tAnimationObj;
	
	CAction mAction = null;
	GameObject mAnimationObject = null;
	GUITexture mTexture;
	int mIndex;

	// Use this for initialization
	void Start () {
		meGUIItemType = eGUI_ITEM_TYPE.AnimatingImage;
		mTexture = (GUITexture) this.GetComponent(typeof(GUITexture));
		this.DoAnimation();
	}
	
	void DoAnimation()
	{
		// Destroying any earlier host object first keeps a second call from leaving two chains
		// advancing the same frames.
		StopAllActions();
		
		mAnimationObject = new GameObject();
		mAnimationObject.name = "FrameAnimation";
		CDelayTime delay = (CDelayTime) mAnimationObject.AddComponent(typeof(CDelayTime));
		delay.actionWithDuration(_DelayBWFrames);
		
		CCallFunc callback = (CCallFunc) mAnimationObject.AddComponent(typeof(CCallFunc));
		callback.actionWithCallBack(LoadNextFrame);
		
		CSequence seq = (CSequence) mAnimationObject.AddComponent(typeof(CSequence));
		seq.actionWithActions(delay, callback);
		
		CRepeat repeat = (CRepeat) mAnimationObject.AddComponent(typeof(CRepeat));
		repeat.actionWithAction(seq, -1);
		repeat.runAction();
		
		// The repeat action is kept because it wraps the whole chain, so OnPause and OnResume can
		// act on it.
		mAction = repeat;
	}
	
	void OnPause()
	{
		if(mAction != null)
			mAction.pauseAction();
	}
	
	void OnResume()
	{
		if(mAction != null)
			mAction.resumeAction();
	}
	
	
	void LoadNextFrame()
	{
		// An empty array leaves the texture untouched. With three textures the index goes 0, 1, 2,
		// then 3 % 3 = 0.
		if(_AnimationTextures.Length > 0 && mIndex < _AnimationTextures.Length)
		{
			mTexture.texture = _AnimationTextures[mIndex];
			mIndex++;
			mIndex %= _AnimationTextures.Length;
		}
	}
	
	void StopAllActions()
	{
		if(mAnimationObject != null) {
			
			Destroy(mAnimationObject);
			mAnimationObject = null;
		}
	}
	
	void OnDestroy()
	{
		StopAllActions();
	}
	
	
	
}
