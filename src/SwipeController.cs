/*
 * An empty MonoBehaviour component that declares no fields, methods or behavior.
 */
using UnityEngine;


public class SwipeController:MonoBehaviour
{

}
