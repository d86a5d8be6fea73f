/*
 * Each time it is enabled, shows the star sprite for GlobalManager.curSmallLevelScore, so a score
 * of 3 picks "stars_3".
 */
using UnityEngine;

public class SprLevelStarInfo : MonoBehaviour {

    private UISprite self;

    const string sprNameHead = "stars_";

    void OnEnable() {
        // The UISprite is looked up once and cached for later enables.
        if (self == null) {
            self = GetComponent<UISprite>();
        }
        if (self) {
            int count = GlobalManager.curSmallLevelScore;
            self.spriteName = sprNameHead + count; 
        }
    }
}
