/*
 * Grows the object with iTween from its current scale to (3, 1, 6) over one second as soon as it
 * starts.
 */
using UnityEngine;
 
 public class IceBlockEffect : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        ScaleEffect();
    }
	
    void OnEffectUpdate(float f)
    {
        // Scale 
        gameObject.transform.localScale = new Vector3(f, 1, 0.2f);
    }





    //特效播放
    void ScaleEffect()
    {
        iTween.ScaleTo(gameObject, new Vector3(3, 1, 6), 1f);
    }

 }
