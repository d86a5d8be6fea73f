/*
 * Decides which tutorial tips to show for the current level, but only when the scene was entered
 * from the menu. Start matches the level indices and the advanced-level flag against a fixed set
 * of levels. It stores up to three tip prefabs in tipPrefab1 to tipPrefab3 and schedules ShowTips,
 * ShowTips02 and ShowTips03 with delayed Invoke calls. Each of those passes its stored prefab to
 * GUICtrl.instance.CreateTip and pauses game time, even when no prefab was assigned. The PC hint
 * is scheduled separately and does not pause.
 */
using UnityEngine;

public class TipsController : MonoBehaviour {
	
	public GameObject prefabTips_1_1;
	public GameObject prefabTips_1_1_PC;
    public GameObject prefabTipsAdv1_1_Badge;
	public GameObject prefabTips_1_5;
	public GameObject prefabTips_1_6;
	public GameObject prefabTips_2_1;
	public GameObject prefabTips_3_1;
	public GameObject prefabTips_4_1;
	public GameObject prefabTips_5_1;
	public GameObject prefabTips5_1_Electic;
	public GameObject prefabTips5_1_Emitters;
	public GameObject prefabTips_6_1;
	
	private GameObject tipPrefab1;
	private GameObject tipPrefab2;
	private GameObject tipPrefab3;
	
	void Start() {
		
		if(!GlobalManager.isRunFromMenu)
			return;
		
		// The indices are compared after adding one, so level 1-1 means both curBigLevel and
		// curSmallLevel are 0.
		if(GlobalManager.curBigLevel+1==1 && GlobalManager.curSmallLevel+1==1 && !GlobalManager.isLoadAdvanceLevel) {	
            tipPrefab1 = prefabTips_1_1;
		    Invoke("ShowTips", 4.0f);
			
			if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
				// On any platform other than Android or iPhone, the PC hint appears at 2 seconds,
				// before the main tip at 4 seconds.
				Invoke("ShowPCTips", 2.0f);
			}
			
		}
		
		else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==1 && GlobalManager.curSmallLevel+1==3) {	
            tipPrefab1 = prefabTips_1_5;
            Invoke("ShowTips", 4.0f);
		}
		
		else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==1 && GlobalManager.curSmallLevel+1==4) {	
            tipPrefab1 = prefabTips_1_6;
            Invoke("ShowTips", 4.0f);
		}
		
		//advanced level 1 tips
		else if(GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==1 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTipsAdv1_1_Badge;
            Invoke("ShowTips", 4.0f);
		}
		
		else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==2 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTips_2_1;
            Invoke("ShowTips", 4.0f);
		}

        else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==3 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTips_3_1;
            Invoke("ShowTips", 4.0f);
		}

        else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==4 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTips_4_1;
            Invoke("ShowTips", 4.0f);
		}

        else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==5 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTips_5_1;
            Invoke("ShowTips", 4.0f);
		
			// Level 5-1 shows three tips, at 4, 6 and 7 seconds, and each one pauses game time
			// again.
			tipPrefab2 = prefabTips5_1_Electic;
			Invoke("ShowTips02", 6.0f);
			
			tipPrefab3 = prefabTips5_1_Emitters;
			Invoke("ShowTips03", 7.0f);
			
		}

        else if(!GlobalManager.isLoadAdvanceLevel && GlobalManager.curBigLevel+1==6 && GlobalManager.curSmallLevel+1==1) {	
            tipPrefab1 = prefabTips_6_1;
            Invoke("ShowTips", 4.0f);
		}
	}
		
	/// <summary>
	/// Invoke finds these methods by their string names, so renaming a method without updating its
	/// Invoke string stops that tip from appearing.
	/// </summary>
	void ShowTips() {
		if (tipPrefab1) {
			GUICtrl.instance.CreateTip(tipPrefab1);
		}
        GlobalManager.PauseGameTime();
	}
	
	void ShowTips02() {
		if (tipPrefab2) {
			GUICtrl.instance.CreateTip(tipPrefab2);
		}
        GlobalManager.PauseGameTime();
	}
	
	void ShowTips03() {
		if (tipPrefab3) {
			GUICtrl.instance.CreateTip(tipPrefab3);
		}
        GlobalManager.PauseGameTime();
	}
	
	void ShowPCTips() {
		GUICtrl.instance.CreateTip(prefabTips_1_1_PC);
	}
}
