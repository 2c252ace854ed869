/*
 * Plays named character animations through an assigned Unity Animation component, or else through
 * AnimatedSprite children that Start gathers and keys by GameObject name. Start must run before
 * play, because it picks the mode and builds that lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationController : MonoBehaviour {

	public Animation charAnimation;
	
	public AnimatedSprite idle;
	public AnimatedSprite run;
	public AnimatedSprite jump;
	public AnimatedSprite fall;
	public AnimatedSprite land;
	private Dictionary<string, AnimatedSprite> atlases;
	
	enum AnimationType{ ANIMATION, SPRITES };
	
	
	AnimationType animationType;
	
	string curAnimation = "run";
	
	void Start(){
		if(charAnimation != null){
			animationType = AnimationType.ANIMATION;
		}else{
			animationType = AnimationType.SPRITES;
			
			atlases = new Dictionary<string, AnimatedSprite>();
			AnimatedSprite[] aSprites = this.GetComponentsInChildren<AnimatedSprite>();
			for(int i=0; i<aSprites.Length; i++){
				// Dictionary.Add throws if two child sprites share a name.
				atlases.Add(aSprites[i].name, aSprites[i]);
			}
		}
	}
	
	public void play(string animName){
		
		curAnimation = animName;
		
		// In Animation mode a jump stops the current clip before Play starts the new one.
		if(animName == "jump" && charAnimation != null){
			charAnimation.Stop();
		}
		
		if(animationType == AnimationType.SPRITES){
			playSprites();
		}else{
			charAnimation.Play(curAnimation);
		}
		
	}
	
	void playSprites(){
		atlases[curAnimation].OnFXStart();
	}
	
}
