/*
 * An empty behaviour: an object that carries it gets no Awake, Update or other handler from it.
 */
using UnityEngine;

public class RenderTextureCamera : MonoBehaviour
{
}
