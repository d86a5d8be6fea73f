/*
 * Tags a gui collider as the left, right or jump pad, which UIInputListener reads on touch.
 */
using UnityEngine;

public class UIInputMove : MonoBehaviour {

    public InputType inputType;
}
