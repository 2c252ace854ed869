/*
 * Coordinates beatbox sources and slots. At Awake it registers itself as Instance, collects its
 * child sources and slots, and gives each a back-reference. Playing a free source puts it in the
 * first free slot. When no slot is free, it stops the playing slot with the smallest id and reuses
 * it; since ids come from the increasing currentId counter, that is the slot started earliest.
 * Stopping goes through the slot, which stops both the slot and its source.
 */
using UnityEngine;

/// <summary>
/// Beatbox controller.
/// singleton
/// </summary>
public class BeatboxController : MonoBehaviour
{
	private static BeatboxController singleton;
	public static BeatboxController Instance {
		get {
			return singleton;
		}
		set {
			singleton = value;
		}
	}
	
	public BeatboxSource[] beatboxSource;
	public BeatboxSlot[] beatboxSlot;
	public BeatboxContainer  beatboxContainer;
	public AudioFXController  audioFXController;
	/// <summary>
	/// Next id to hand out; it is incremented on each slot play, so lower ids mean older plays.
	/// </summary>
	public int currentId;
	
	void Awake()
	{
		Instance = this;
		beatboxSource = GetComponentsInChildren<BeatboxSource>();
		beatboxSlot = GetComponentsInChildren<BeatboxSlot>();
		for(int i =0; i <beatboxSource.Length; ++i){
			beatboxSource[i].beatboxController = this;
		}
		for(int i =0; i <beatboxSlot.Length; ++i){
			beatboxSlot[i].beatboxController = this;
		}
	}
	
	
	public void onPlaySource(BeatboxSource source){
		if(source.isFree){
			BeatboxSlot slot = getFreeSlot();
			if(slot != null){
				source.play();
				slot.play(source, currentId++);
			}
			else{
				slot = getOlderPlayingSlot();
				if(slot != null){
					onStopSlot(slot);
					source.play();
					slot.play(source, currentId++);
				}
			}
		}
	}
	
	public void onStopSlot(BeatboxSlot slot){
		if(!slot.isFree){
			slot.source.stop();
			slot.stop();
		}
	}
	
	public void onStopSource(BeatboxSource source){
		if(!source.isFree){
			BeatboxSlot slot= getSlotBySource(source);
			if(slot != null){
				onStopSlot(slot);	
			}
		}
	}
	
	private BeatboxSlot getFreeSlot(){
		for(int i = 0; i<beatboxSlot.Length; ++i){
			BeatboxSlot slot = beatboxSlot[i];
			if(slot.isFree){
				return slot;
			}
		}
		return null;
	}
	
	private BeatboxSlot getSlotBySource(BeatboxSource source){
		for(int i = 0; i<beatboxSlot.Length; ++i){
			BeatboxSlot slot = beatboxSlot[i];
			if((!slot.isFree) && (slot.source == source)){
				return slot;
			}
		}
		return null;
	}
	
	private BeatboxSlot getOlderPlayingSlot(){
		int minId = int.MaxValue;
		BeatboxSlot olderPlayingSlot = null;
		for(int i = 0; i<beatboxSlot.Length; ++i){
			BeatboxSlot slot = beatboxSlot[i];
			// The strict < keeps the first slot on ties; the method returns null when no slot is
			// playing.
			if((!slot.isFree) && (slot.id < minId)){
				minId = slot.id;
				olderPlayingSlot = slot;
			}
		}
		return olderPlayingSlot;
	}
	
	
	
}
