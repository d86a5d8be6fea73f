/*
 * In Start, clones the avatar and skill prefabs and passes this robot's GameObject to each clone's
 * script.
 */
using UnityEngine;

public class RobotUICtrl : MonoBehaviour
{
	public GameObject avatarPrefab;
	public GameObject skillPrefab;

	void Start() {
		((GameObject)Instantiate(avatarPrefab)).GetComponent<RobotAvatar>().Init(gameObject);
		((GameObject)Instantiate(skillPrefab)).GetComponent<Skill>().Init(gameObject);
	}
}
