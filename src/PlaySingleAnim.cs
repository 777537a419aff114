/*
 * Toggles one named animation between playing forward and playing backward each time this object
 * is touched, and ignores taps while a play is still running.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class PlaySingleAnim : MonoBehaviour {
 Animation anim;
 private bool isOn;	
 public String ImeAnimacije;
 private float animLength = 0;
 bool delay = true;

	public PlaySingleAnim (){
   	}
	
	public virtual void Start (){
      anim = GetComponent<Animation>();
      animLength = anim[ImeAnimacije].clip.length;
	}

	public virtual void Update (){
        // A touch counts only when its phase is Began and the nearest collider its ray hits within
        // 1000 units belongs to this object.
        for (int i=0, len = Input.touches.Length; (i < len); i++) {
            var touch = Input.touches[i];
			
			var ray =  Camera.main.ScreenPointToRay(touch.position);	
			
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit, 1000)){
			  switch(touch.phase){
			    	  	 case TouchPhase.Began:
			    	  	    if(delay && hit.collider.gameObject == gameObject)
			       	      myPlayAnimtion();
			    	 break;
			    	 } //switch
			    } //if hit
			}//for loop
		 }

	public virtual void myPlayAnimtion(){
       if(!isOn){
       	isOn = true;
       	// Clearing delay blocks further taps, including later touches in the same frame, until
       	// myWait has waited one clip length.
       	delay = false;
       	anim[ImeAnimacije].time = 0;
        anim[ImeAnimacije].speed = 1;
       	anim.Play(ImeAnimacije);
       	StartCoroutine(myWait());
       }else{
       isOn=false;
       delay = false;
       // Reversing starts at the clip's end with speed -1, so the animation runs back to its first
       // frame.
       anim[ImeAnimacije].time = animLength;
       anim[ImeAnimacije].speed = -1;
       anim.Play(ImeAnimacije);
       StartCoroutine(myWait());
       }

	}

	public virtual IEnumerator myWait (){
       yield return new WaitForSeconds(animLength);
       delay = true;
	}
	
}
