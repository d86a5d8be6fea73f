/*
 * Replaces the material of this object's Renderer with the one passed to SetMaterial.
 */
using UnityEngine;

public class RobotMaterialManager : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void SetMaterial(Material m)
    {
       gameObject.GetComponent<Renderer>().material = m;
    }
}
